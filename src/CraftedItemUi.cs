/*
 * Shows one crafted item with its name, description, rarity and picture, and lets the player drop
 * it unless a companion has it equipped.
 */
using UnityEngine;
using UnityEngine.UI;

public class CraftedItemUi : MonoBehaviour {

  public Item item;
  public int index;
  public bool isDestroyed;

  //UI references
  public Text nameText;
  public Text descriptionText;
  public Image image;
  public Text rarityText;
  public Button dropButton;

  public void Init() {
    nameText.text = item.GetColoredName();
    descriptionText.text = item.GetDescription();
    rarityText.text = item.GetColoredRarity();
    image.sprite = GameManager.instance.atlasItems.GetSprite(item.image);
    Companion companion = GameManager.instance.GetCompanionWithItemEquipped(item);
    if (companion != null) {
      dropButton.interactable = false;
    } else {
      dropButton.interactable = true;
    }
  }

  public void Drop() {
    // Once the item is dropped, this row's GameObject is destroyed, which removes it from the
    // list.
    GameManager.instance.itemManager.DropItem(item);
    Destroy(gameObject);
  }
}
