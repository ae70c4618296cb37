/*
 * Binds one GemShopElement to a shop row. UpdateTexts copies the offer's name, description, image
 * and price onto the UI and decides whether the buy button works, and BuyButtonPress routes the
 * purchase. GEM packs go to the store through iapManager, and IAPManager grants the gems when the
 * store confirms. All other offers are checked with CanBuy and completed at once through
 * HandleBuy.
 */
using UnityEngine;
using UnityEngine.UI;

public class GemShopItemUI : MonoBehaviour
{
    public GemShopElement element;

    public Text nameText;
    public Text descriptionText;
    public Image image;
    public Button buyButton;
    public Text price;
    public Image buyCurrencyImage;

    public GameObject promoGO;
    public Text promoText;

    /// <summary>
    /// element must be assigned before Init, because UpdateTexts reads it straight away.
    /// </summary>
    public void Init() {
        UpdateTexts();
    }

    public void UpdateTexts() {
        nameText.text = element.GetName();
        descriptionText.text = element.GetDescription();
        image.sprite = element.GetImageSprite();
        price.text = element.GetPrice();

        if (element.type == GemShopElement.Type.GEM) {
            // GEM packs become buyable only after the store has initialized; before that the row
            // shows a not-available label instead of a price.
            if (GameManager.instance.iapManager.isInitializeSuccess) {
                buyButton.interactable = true;
                price.text = element.GetPrice();
            } else {
                buyButton.interactable = false;
                price.text = "Not available";
            }

            buyCurrencyImage.enabled = false;
            // promoGO is only ever switched on here; rows other than 505 and 503 keep the prefab's
            // state.
            if (element.id == 505) {
                promoGO.SetActive(true);
                promoText.text = "BEST VALUE: SAVE 50%";
            } else if (element.id == 503) {
                promoGO.SetActive(true);
                promoText.text = "MOST POPULAR";
            }
        }

        if (element.type == GemShopElement.Type.GOLD) {
            // A GOLD offer worth 0 gold is disabled. For ITEM, KEY, DPS and TAP the button is not
            // changed here, and affordability is checked on press.
            if (element.amount == 0) {
                buyButton.interactable = false;
            }
            else {
                buyButton.interactable = true;
            }
        }
    }

    public void BuyButtonPress() {
        AudioManager.instance.Click();

        if (element.type == GemShopElement.Type.GEM) {
            // Ids 500–505 must match the GEM entries built in GemShopManager; any other GEM id
            // does nothing.
            if (element.id == 500) GameManager.instance.iapManager.Buy50Gem();
            else if (element.id == 501) GameManager.instance.iapManager.Buy300Gem();
            else if (element.id == 502) GameManager.instance.iapManager.Buy700Gem();
            else if (element.id == 503) GameManager.instance.iapManager.Buy1500Gem();
            else if (element.id == 504) GameManager.instance.iapManager.Buy4000Gem();
            else if (element.id == 505) GameManager.instance.iapManager.Buy10000Gem();
        } else if (element.CanBuy()) {
            element.HandleBuy();
        } else {
            GameManager.instance.OpenCommonAlertPopup(
                "Sorry, you don't have enough gems.", null
            );
        }
    }

    void TransactionSuccess() {
        element.HandleBuy();
    }
}
