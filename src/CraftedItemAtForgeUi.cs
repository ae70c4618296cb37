/*
 * Shows one crafted item in the forge list and lets it be added to a forge slot; an item a
 * companion already has equipped shows "(equipped)" with the button disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class CraftedItemAtForgeUi : MonoBehaviour {

  public Item item;
  public int index;
  public bool isDestroyed;

  //UI references
  public Text nameText;
  public Text descriptionText;
  public Image image;
  public Text rarityText;
  public Text addButtonText;
  public Button addButton;

  public void Init() {
    nameText.text = item.GetColoredName();
    descriptionText.text = item.GetDescription();
    rarityText.text = item.GetColoredRarity();
    image.sprite = GameManager.instance.atlasItems.GetSprite(item.image);
    Companion companion = GameManager.instance.GetCompanionWithItemEquipped(item);
    if (companion != null) {
      addButton.interactable = false;
      addButtonText.text = "(equipped)";
    } else {
      addButton.interactable = true;
      addButtonText.text = "Add";
    }
  }

  public void AddItem() {
    // The button is disabled only when the forge manager accepts the item, so a rejected add can
    // be tried again.
    if (GameManager.instance.magicForgeManager.AddItemToSlot(item)) {
      addButton.interactable = false;
    }
  }
}
