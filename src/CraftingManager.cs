using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The crafting panel: one CraftedItemUi row per owned item, each with a Drop button.
/// </summary>
public class CraftingManager : MonoBehaviour
{
    public static CraftingManager instance;

    public GameObject craftingPanelGO;
    public GameObject craftedItemsParentGO;
    public GameObject craftedItemPrefab;

    // The rows built by the last FillCraftedItems. A dropped row destroys itself, so it compares
    // equal to null afterwards.
    private List<CraftedItemUi> craftedItemUis = new List<CraftedItemUi>();

    void Awake()
    {
        instance = this;
    }

    public void OpenCraftingPanel()
    {
        AudioManager.instance.Click();
        GameManager.instance.menuCraftingButtonGONotification.SetActive(false);
        FillCraftedItems();
        UpdateButtons();
        GameManager.instance.ShowTransformWithAnimation(craftingPanelGO);
    }

    public void ClosePanel()
    {
        AudioManager.instance.Click();
        GameManager.instance.HideTransformWithAnimation(craftingPanelGO);
    }

    public void FillCraftedItems()
    {
        // Destroy is deferred to the end of the frame, so the old rows stay under the parent
        // until then; UpdateButtons only looks at the rows in craftedItemUis.
        craftedItemUis.Clear();
        foreach (Transform child in craftedItemsParentGO.transform)
        {
            Destroy(child.gameObject);
        }

        int i = 0;
        foreach (Item item in GameManager.instance.itemManager.ownedItems)
        {
            CraftedItemUi row = Instantiate(craftedItemPrefab, craftedItemsParentGO.transform).GetComponent<CraftedItemUi>();
            row.item = item;
            row.index = i;
            row.Init();
            craftedItemUis.Add(row);
            i++;
        }
    }

    /// <summary>
    /// An item worn by a companion cannot be dropped.
    /// </summary>
    public void UpdateButtons()
    {
        foreach (CraftedItemUi row in craftedItemUis)
        {
            if (row == null)
                continue;

            row.dropButton.interactable = GameManager.instance.GetCompanionWithItemEquipped(row.item) == null;
        }
    }
}
