/*
 * Connects the game's gem packs to Unity IAP. Start registers six consumable products and starts
 * asynchronous initialization. OnInitialized stores the controller, copies each product's
 * localized price into the matching GEM offer (ids 500–505) and refreshes the shop so those
 * buttons become active. A buy button calls one BuyNGem method, and BuyProductID starts the store
 * purchase. The store then answers through ProcessPurchase, which grants the gems, or
 * OnPurchaseFailed, which shows the reason. Product keys, offer ids and the gem counts granted
 * here must stay matched with GemShopManager.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class IAPManager : MonoBehaviour, IStoreListener
{

    /// <summary>
    /// Static, so the controller outlives this component and is shared by every instance; Start
    /// skips setup when it is already set.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;

    public static string keyGem50 = "gem50";
    public static string keyGem300 = "gem300";
    public static string keyGem700 = "gem700";
    public static string keyGem1500 = "gem1500";
    public static string keyGem4000 = "gem4000";
    public static string keyGem10000 = "gem10000";

    /// <summary>
    /// Read by GemShopItemUI to enable GEM buy buttons; it stays false if initialization fails.
    /// </summary>
    public bool isInitializeSuccess = false;

    void Start() {
        if (m_StoreController == null) {
            this.InitializePurchasing();
        }
    }

    public void InitializePurchasing() {
        // Prevents a second initialization once both store objects exist.
        if(this.IsInitialized()) {
            return;
        }
 
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        // The Consumable type lets each pack be bought any number of times.
        builder.AddProduct(keyGem50, ProductType.Consumable);
        builder.AddProduct(keyGem300, ProductType.Consumable);
        builder.AddProduct(keyGem700, ProductType.Consumable);
        builder.AddProduct(keyGem1500, ProductType.Consumable);
        builder.AddProduct(keyGem4000, ProductType.Consumable);
        builder.AddProduct(keyGem10000, ProductType.Consumable);
 
        // Returns at once; the result arrives later through OnInitialized or OnInitializeFailed on
        // this listener.
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized() {
        // Both references are set together in OnInitialized, so either one being null means
        // initialization has not finished.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    /// <summary>
    /// Each BuyNGem method only picks its product key; GemShopItemUI chooses the method by offer
    /// id, e.g. 503 calls Buy1500Gem.
    /// </summary>
    public void Buy50Gem() {
        BuyProductID(keyGem50);
    }

    public void Buy300Gem() {
        BuyProductID(keyGem300);
    }

    public void Buy700Gem() {
        BuyProductID(keyGem700);
    }

    public void Buy1500Gem() {
        BuyProductID(keyGem1500);
    }

    public void Buy4000Gem() {
        BuyProductID(keyGem4000);
    }

    public void Buy10000Gem() {
        BuyProductID(keyGem10000);
    }

    /// <summary>
    /// When the store is not ready, or the product is missing or not for sale, this only writes a
    /// log line; the player gets no popup in those cases.
    /// </summary>
    void BuyProductID(string productId) {
        // If Purchasing has been initialized ...
        if (IsInitialized()) {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);
 
            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase) {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                // asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
 
            // Otherwise ...
            else {
                // ... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }

        // Otherwise ...
        else {
            // ... report the fact Purchasing has not succeeded initializing yet.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    /// <summary>
    /// Called by Unity IAP once the store is ready.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;

        // Assumes every GEM offer id exists in the catalog and every key was found by the store,
        // since GetElementById returns null for a missing id.
        GemShopElement ge = GameManager.instance.gemShopManager.GetElementById(500);
        ge.localizedPriceString = m_StoreController.products.WithID(keyGem50).metadata.localizedPriceString;

        ge = GameManager.instance.gemShopManager.GetElementById(501);
        ge.localizedPriceString = m_StoreController.products.WithID(keyGem300).metadata.localizedPriceString;

        ge = GameManager.instance.gemShopManager.GetElementById(502);
        ge.localizedPriceString = m_StoreController.products.WithID(keyGem700).metadata.localizedPriceString;

        ge = GameManager.instance.gemShopManager.GetElementById(503);
        ge.localizedPriceString = m_StoreController.products.WithID(keyGem1500).metadata.localizedPriceString;

        ge = GameManager.instance.gemShopManager.GetElementById(504);
        ge.localizedPriceString = m_StoreController.products.WithID(keyGem4000).metadata.localizedPriceString;

        ge = GameManager.instance.gemShopManager.GetElementById(505);
        ge.localizedPriceString = m_StoreController.products.WithID(keyGem10000).metadata.localizedPriceString;

        // Set only after the prices are copied, so the buttons enabled by the refresh below
        // already show store prices.
        this.isInitializeSuccess = true;

        // Refreshes the existing rows; GemShopItemUI reads isInitializeSuccess here and enables
        // the GEM buttons.
        GameManager.instance.gemShopUIManager.UpdateElements();
    }

    public void OnInitializeFailed(InitializationFailureReason error) {
        // isInitializeSuccess stays false, so GEM rows keep showing not available.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) {
        // Matches the product id exactly with an ordinal comparison and grants that key's fixed
        // gem count. For example, gem1500 adds 1500 gems, shows a popup and adds 1500 to
        // statGemPurchased. These counts are written out separately from the catalog amounts.
        if (string.Equals(args.purchasedProduct.definition.id, keyGem50, StringComparison.Ordinal)) {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            GameManager.instance.EarnGem(50);
            GameManager.instance.OpenCommonAlertPopup(
                "Successful purchase. You got 50 gems.", GameManager.instance.atlasCommon.GetSprite("gem_35")
            );
            GameManager.instance.statsManager.IncreaseStat("statGemPurchased", 50);
        } else if (string.Equals(args.purchasedProduct.definition.id, keyGem300, StringComparison.Ordinal)) {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            GameManager.instance.EarnGem(300);
            GameManager.instance.OpenCommonAlertPopup(
                "Successful purchase. You got 300 gems.", GameManager.instance.atlasCommon.GetSprite("gem_35")
            );
            GameManager.instance.statsManager.IncreaseStat("statGemPurchased", 300);
        } else if (string.Equals(args.purchasedProduct.definition.id, keyGem700, StringComparison.Ordinal)) {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            GameManager.instance.EarnGem(700);
            GameManager.instance.OpenCommonAlertPopup(
                "Successful purchase. You got 700 gems.", GameManager.instance.atlasCommon.GetSprite("gem_35")
            );
            GameManager.instance.statsManager.IncreaseStat("statGemPurchased", 700);
        } else if (string.Equals(args.purchasedProduct.definition.id, keyGem1500, StringComparison.Ordinal)) {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            GameManager.instance.EarnGem(1500);
            GameManager.instance.OpenCommonAlertPopup(
                "Successful purchase. You got 1500 gems.", GameManager.instance.atlasCommon.GetSprite("gem_35")
            );
            GameManager.instance.statsManager.IncreaseStat("statGemPurchased", 1500);
        } else if (string.Equals(args.purchasedProduct.definition.id, keyGem4000, StringComparison.Ordinal)) {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            GameManager.instance.EarnGem(4000);
            GameManager.instance.OpenCommonAlertPopup(
                "Successful purchase. You got 4000 gems.", GameManager.instance.atlasCommon.GetSprite("gem_35")
            );
            GameManager.instance.statsManager.IncreaseStat("statGemPurchased", 4000);
        } else if (string.Equals(args.purchasedProduct.definition.id, keyGem10000, StringComparison.Ordinal)) {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            GameManager.instance.EarnGem(10000);
            GameManager.instance.OpenCommonAlertPopup(
                "Successful purchase. You got 10000 gems.", GameManager.instance.atlasCommon.GetSprite("gem_35")
            );
            GameManager.instance.statsManager.IncreaseStat("statGemPurchased", 10000);
        } else {
            // An unknown product grants nothing but is still reported to the player and logged.
            GameManager.instance.OpenCommonAlertPopup(
                string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id), null
            );
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Complete tells Unity IAP the purchase is finished so it is not delivered again; unknown
        // products also return Complete.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason) {
        // The popup shows the store-specific product id and the failure reason.
        GameManager.instance.OpenCommonAlertPopup(
            String.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason), null
        );
        Debug.Log(String.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
