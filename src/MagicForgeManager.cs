/*
 * Runs the magic forge panel, where the player puts four owned items into slots, can commit runes,
 * and trades the four items for one random item whose rarity depends on the inputs. Opening the
 * panel resets the forge and rebuilds the list of owned items. AddItemToSlot fills the slots in
 * order and enables the forge button only when all four are filled. StartForge flies the slot
 * images together, then scores the inputs, spends the runes, removes the four items from
 * ownership, adds the result and rebuilds the list. The slot fields, placed count, rune count and
 * completion flag are shared state that ResetFoge returns to empty.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class MagicForgeManager : MonoBehaviour
{
    public GameObject magicForgePanelGO;
    public Image slot1Image;
    public Image slot2Image;
    public Image slot3Image;
    public Image slot4Image;

    public GameObject slot1Go;
    public GameObject slot2Go;
    public GameObject slot3Go;
    public GameObject slot4Go;

    public Image forgedItemImage;
    public Text forgedItemNameText;
    public Text forgedItemDescriptionText;

    public Button forgeButton;
    public Button addRunesButton;
    public GameObject itemsParentGo;
    public GameObject craftedItemPrefab;
    /// <summary>
    /// Number of filled slots, from 0 to 4; reaching 4 enables the forge button and blocks further
    /// additions.
    /// </summary>
    public int placedItemsCount;
    /// <summary>
    /// A null field means an empty slot; StartForge reads the rarity of all four, so it expects
    /// every slot to be filled.
    /// </summary>
    Item itemInSlot1, itemInSlot2, itemInSlot3, itemInSlot4;
    public Text addedRunesText;

    /// <summary>
    /// Runes committed for the next forge; they are only deducted from the player's balance when
    /// the forge animation finishes.
    /// </summary>
    int addedRunes;
    /// <summary>
    /// Set once a forge finishes, so the result stays on screen until the next AddItemToSlot or
    /// ResetFoge clears it.
    /// </summary>
    bool isForgingCompleted;

    void Start()
    {
        itemInSlot1 = itemInSlot2 = itemInSlot3 = itemInSlot4 = null;

        forgeButton.interactable = false;
        forgedItemNameText.text = string.Empty;
        forgedItemDescriptionText.text = string.Empty;
    }

    public void OpenMagicForgePanel()
    {
        AudioManager.instance.Click();
        // Resetting first means slots, runes and any result left from an earlier visit do not
        // carry over into this one.
        ResetFoge();
        FillCraftedItems();
        // The scale is set to zero before activation so the panel grows from nothing, overshooting
        // slightly with OutBack over 0.3 seconds.
        magicForgePanelGO.GetComponent<RectTransform>().localScale = Vector2.zero;
        this.magicForgePanelGO.SetActive(true);
        magicForgePanelGO.GetComponent<RectTransform>().DOScale(1, 0.3f)
            .SetEase(Ease.OutBack);
    }
    public void CloseMagicForgePanel()
    {
        AudioManager.instance.Click();
        // The crafting screen's lists are refreshed on close because a forge may have removed and
        // added owned items.
        CraftingManager.instance.FillCraftedItems();
        CraftingManager.instance.UpdateButtons();
        magicForgePanelGO.GetComponent<RectTransform>().DOScale(0, 0.2f).SetEase(Ease.InBack)
            .OnComplete(() =>
            {
                // Deactivating only in OnComplete lets the 0.2 second shrink play before the panel
                // disappears.
                magicForgePanelGO.SetActive(false);
            });
    }

    /// <summary>
    /// Returns false and shows an alert when four items are already placed; otherwise fills the
    /// next slot and returns true.
    /// </summary>
    public bool AddItemToSlot(Item item)
    {
        // Adding the first item after a finished forge clears the old result and starts a fresh
        // forge automatically.
        if (isForgingCompleted)
            ResetFoge();

        if (placedItemsCount >= 4)
        {
            GameManager.instance.OpenCommonAlertPopup("Only 4 items allowed");
            return false;
        }

        // Only ResetFoge empties slots, and it empties all of them, so they always fill in order
        // from slot 1 to slot 4.
        if (itemInSlot1 == null)
        {
            itemInSlot1 = item;
            slot1Image.sprite = GameManager.instance.atlasItems.GetSprite(item.image);
            slot1Image.enabled = true;
        }
        else if (itemInSlot2 == null)
        {
            itemInSlot2 = item;
            slot2Image.sprite = GameManager.instance.atlasItems.GetSprite(item.image);
            slot2Image.enabled = true;
        }
        else if (itemInSlot3 == null)
        {
            itemInSlot3 = item;
            slot3Image.sprite = GameManager.instance.atlasItems.GetSprite(item.image);
            slot3Image.enabled = true;
        }
        else if (itemInSlot4 == null)
        {
            itemInSlot4 = item;
            slot4Image.sprite = GameManager.instance.atlasItems.GetSprite(item.image);
            slot4Image.enabled = true;
        }

        placedItemsCount++;

        if (placedItemsCount == 4)
            forgeButton.interactable = true;

        return true;
    }

    /// <summary>
    /// Plays the forge animation, then turns the four inputs plus the committed runes into one new
    /// owned item.
    /// </summary>
    public void StartForge()
    {
        // Both buttons are disabled so the inputs and rune count cannot change mid-animation; the
        // rune button stays off until ResetFoge.
        forgeButton.interactable = false;
        addRunesButton.interactable = false;

        // Moving the images out of their slot containers lets all four travel to one shared point
        // in the panel's own space.
        slot1Image.transform.SetParent(magicForgePanelGO.transform);
        slot2Image.transform.SetParent(magicForgePanelGO.transform);
        slot3Image.transform.SetParent(magicForgePanelGO.transform);
        slot4Image.transform.SetParent(magicForgePanelGO.transform);

        slot1Image.gameObject.GetComponent<RectTransform>().DOAnchorPos(new Vector2(526, 251), 1).SetEase(Ease.InOutQuad);
        slot2Image.gameObject.GetComponent<RectTransform>().DOAnchorPos(new Vector2(526, 251), 1).SetEase(Ease.InOutQuad);
        slot3Image.gameObject.GetComponent<RectTransform>().DOAnchorPos(new Vector2(526, 251), 1).SetEase(Ease.InOutQuad);
        // All four tweens last one second, so the fourth tween's completion stands for all of
        // them.
        slot4Image.gameObject.GetComponent<RectTransform>().DOAnchorPos(new Vector2(526, 251), 1).SetEase(Ease.InOutQuad)
            .OnComplete(() =>
            {
                GameManager.instance.SpendRune(addedRunes);


                slot1Image.enabled = false;
                slot2Image.enabled = false;
                slot3Image.enabled = false;
                slot4Image.enabled = false;

                //Forge power

                int forgePower = 0;
                // Each input adds power by rarity: 1 for common, 2 for rare, 4 for epic and 8 for
                // legendary.
                if (itemInSlot1.rarity == Item.Rarity.COMMON)
                    forgePower += 1;
                if (itemInSlot2.rarity == Item.Rarity.COMMON)
                    forgePower += 1;
                if (itemInSlot3.rarity == Item.Rarity.COMMON)
                    forgePower += 1;
                if (itemInSlot4.rarity == Item.Rarity.COMMON)
                    forgePower += 1;

                if (itemInSlot1.rarity == Item.Rarity.RARE)
                    forgePower += 2;
                if (itemInSlot2.rarity == Item.Rarity.RARE)
                    forgePower += 2;
                if (itemInSlot3.rarity == Item.Rarity.RARE)
                    forgePower += 2;
                if (itemInSlot4.rarity == Item.Rarity.RARE)
                    forgePower += 2;

                if (itemInSlot1.rarity == Item.Rarity.EPIC)
                    forgePower += 4;
                if (itemInSlot2.rarity == Item.Rarity.EPIC)
                    forgePower += 4;
                if (itemInSlot3.rarity == Item.Rarity.EPIC)
                    forgePower += 4;
                if (itemInSlot4.rarity == Item.Rarity.EPIC)
                    forgePower += 4;

                if (itemInSlot1.rarity == Item.Rarity.LEGENDARY)
                    forgePower += 8;
                if (itemInSlot2.rarity == Item.Rarity.LEGENDARY)
                    forgePower += 8;
                if (itemInSlot3.rarity == Item.Rarity.LEGENDARY)
                    forgePower += 8;
                if (itemInSlot4.rarity == Item.Rarity.LEGENDARY)
                    forgePower += 8;

                // Integer division, so every two runes add one point: 5 runes add 2, and 1 rune
                // adds nothing.
                forgePower += addedRunes / 2;

                Item.Rarity rarity = Item.Rarity.COMMON;

                // Tiers: 22 or more is legendary, 12 to 21 is mostly epic, 8 to 11 is mostly rare,
                // 4 to 7 is rare. For example, two legendaries, one epic and one common give 21,
                // which lands in the epic-or-rare roll, and adding 2 runes raises it to 22 for a
                // certain legendary.
                if (forgePower >= 22)
                    rarity = Item.Rarity.LEGENDARY;
                else if (forgePower >= 12)
                {
                    // Random.Range with ints excludes the maximum, giving 0 to 99, so values below
                    // 70 are a 70 percent chance of epic.
                    if (Random.Range(0, 100) < 70)
                        rarity = Item.Rarity.EPIC;
                    else
                        rarity = Item.Rarity.RARE;
                }
                else if (forgePower >= 8)
                {
                    // Values 0 to 39 out of 0 to 99 give a 40 percent chance of epic, otherwise
                    // rare.
                    if (Random.Range(0, 100) < 40)
                        rarity = Item.Rarity.EPIC;
                    else
                        rarity = Item.Rarity.RARE;
                }
                else if (forgePower >= 4)
                {
                    rarity = Item.Rarity.RARE;
                }

                var newItem = GameManager.instance.itemManager.GetRandomItemWithRarity(rarity);


                forgedItemImage.sprite = GameManager.instance.atlasItems.GetSprite(newItem.image);
                forgedItemImage.enabled = true;
                forgedItemNameText.text = newItem.GetColoredName();
                forgedItemDescriptionText.text = newItem.GetDescription();

                // All four inputs are consumed before the forged item is added to the owned items.
                GameManager.instance.itemManager.DropItem(itemInSlot1);
                GameManager.instance.itemManager.DropItem(itemInSlot2);
                GameManager.instance.itemManager.DropItem(itemInSlot3);
                GameManager.instance.itemManager.DropItem(itemInSlot4);
                GameManager.instance.itemManager.AddItemToOwned(newItem);
                GameManager.instance.statsManager.IncreaseStat("statItemCrafted", 1);


                // Rebuilding the list drops the consumed items from view and shows the new one.
                FillCraftedItems();
                isForgingCompleted = true;

            });
    }

    /// <summary>
    /// Empties all slots, clears the result and rune count, re-enables the rune button and undoes
    /// StartForge's moves.
    /// </summary>
    public void ResetFoge()
    {
        forgeButton.interactable = false;
        addRunesButton.interactable = true;

        placedItemsCount = 0;
        addedRunes = 0;
        addedRunesText.text = "0 rune(s) used.";

        forgedItemImage.enabled = false;
        forgedItemNameText.text = string.Empty;
        forgedItemDescriptionText.text = string.Empty;

        itemInSlot1 = null;
        slot1Image.enabled = false;

        itemInSlot2 = null;
        slot2Image.enabled = false;

        itemInSlot3 = null;
        slot3Image.enabled = false;

        itemInSlot4 = null;
        slot4Image.enabled = false;

        // StartForge moved the images under the panel and toward a shared point; this puts them
        // back in their slots at zero offset.
        slot1Image.transform.SetParent(slot1Go.transform);
        slot2Image.transform.SetParent(slot2Go.transform);
        slot3Image.transform.SetParent(slot3Go.transform);
        slot4Image.transform.SetParent(slot4Go.transform);

        slot1Image.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        slot2Image.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        slot3Image.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        slot4Image.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;

        // Each existing list entry is told to re-initialise, since items shown as placed are no
        // longer in any slot.
        foreach (Transform child in itemsParentGo.transform)
        {
            child.GetComponent<CraftedItemAtForgeUi>().Init();
        }

        isForgingCompleted = false;
    }

    /// <summary>
    /// Commits one more rune only if the balance minus the runes already committed is at least one.
    /// With 3 runes owned and 3 committed, the alert is shown instead.
    /// </summary>
    public void AddRunes()
    {
        if (GameManager.instance.GetRuneAmount() - addedRunes >= 1)
        {
            addedRunes++;
            addedRunesText.text = addedRunes + " rune(s) used.";
        }
        else
        {
            GameManager.instance.OpenCommonAlertPopup("Not enough runes.");
        }
    }

    /// <summary>
    /// Rebuilds the owned-items list from scratch, giving each entry its item and its position in
    /// ownedItems as its index.
    /// </summary>
    public void FillCraftedItems()
    {
        foreach (Transform child in itemsParentGo.transform)
        {
            // Unity's Destroy takes effect at the end of the frame, so the old entries are still
            // children while the new ones are added.
            Destroy(child.gameObject);
        }

        int i = 0;

        foreach (var item in GameManager.instance.itemManager.ownedItems)
        {
            GameObject itemGO = Instantiate(craftedItemPrefab, craftedItemPrefab.transform.position, craftedItemPrefab.transform.rotation);
            // Passing false keeps the prefab's local layout values under the new parent instead of
            // preserving its world position.
            itemGO.transform.SetParent(itemsParentGo.transform, false);
            itemGO.GetComponent<CraftedItemAtForgeUi>().item = item;
            itemGO.GetComponent<CraftedItemAtForgeUi>().index = i;
            itemGO.GetComponent<CraftedItemAtForgeUi>().Init();
            i++;
        }
    }
}
