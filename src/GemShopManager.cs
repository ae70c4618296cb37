/*
 * Holds the gem-shop catalog and the permanent percentage modifiers bought from it. The
 * constructor builds a fixed list of offers and looks up ITEM offers through
 * GameManager.instance.itemManager, so that manager must exist before this object is created. GOLD
 * offers start with amount 0. UpdateElementsData turns their spans of offline seconds into gold,
 * so it must run before the shop is shown for those offers to be buyable. Other code finds offers
 * by id, and the GEM ids 500–505 are shared with IAPManager and GemShopItemUI.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

public class GemShopManager
{
    public GemShopManager() {
        CreateElements();
    }
    
    /// <summary>
    /// Offers are added in display order, because GemShopUIManager builds one row per list entry in
    /// sequence.
    /// </summary>
    private void CreateElements() {
        GemShopElement ge;

        // amountHelper is a span in seconds: 24 × 60 × 60 = 86400 for one day. The gold amount is
        // filled in later by UpdateElementsData.
        ge = new GemShopElement {
            id = 1,
            type = GemShopElement.Type.GOLD,
            name = "One day of offline gold",
            amount = 0,
            amountHelper = 24f * 60f * 60f,
            price = 30f
        };
        elements.Add(ge);

        // Two days is 172800 seconds for 50 gems, which is 25 gems per day against 30 for the
        // one-day offer.
        ge = new GemShopElement {
            id = 2,
            type = GemShopElement.Type.GOLD,
            name = "2 days of offline gold",
            amount = 0,
            amountHelper = 24f * 60f * 60f * 2,
            price = 50f
        };
        elements.Add(ge);

        ge = new GemShopElement {
            id = 3,
            type = GemShopElement.Type.GOLD,
            name = "3 days of offline gold",
            amount = 0,
            amountHelper = 24f * 60f * 60f * 3,
            price = 70f
        };
        elements.Add(ge);

        ge = new GemShopElement {
            id = 4,
            type = GemShopElement.Type.GOLD,
            name = "7 days of offline gold",
            amount = 0,
            amountHelper = 24f * 60f * 60f * 7,
            price = 150f
        };
        elements.Add(ge);

        // ITEM offers take their name, description and image from the looked-up item. Each
        // purchase adds whatever GetItemWithGeneratedIdById returns for this item's id.
        ge = new GemShopElement {
            id = 10,
            type = GemShopElement.Type.ITEM,
            item = GameManager.instance.itemManager.GetItemById(3000),
            price = 750d
        };
        elements.Add(ge);

        ge = new GemShopElement {
            id = 11,
            type = GemShopElement.Type.ITEM,
            item = GameManager.instance.itemManager.GetItemById(3001),
            price = 600d
        };
        elements.Add(ge);

        ge = new GemShopElement {
            id = 12,
            type = GemShopElement.Type.ITEM,
            item = GameManager.instance.itemManager.GetItemById(3002),
            price = 90d
        };
        elements.Add(ge);

        // KEY amount is cast to int when granted, so it should stay a whole number.
        ge = new GemShopElement {
            id = 50,
            type = GemShopElement.Type.KEY,
            name = "5 keys",
            amount = 5d,
            price = 50d
        };
        elements.Add(ge);

        ge = new GemShopElement {
            id = 51,
            type = GemShopElement.Type.KEY,
            name = "10 keys",
            amount = 10d,
            price = 90d
        };
        elements.Add(ge);

        ge = new GemShopElement {
            id = 52,
            type = GemShopElement.Type.KEY,
            name = "20 keys",
            amount = 20d,
            price = 160d
        };
        elements.Add(ge);

        // The DPS and TAP amount is a percentage that HandleBuy adds to the modifiers at the end
        // of this class.
        ge = new GemShopElement {
            id = 100,
            type = GemShopElement.Type.DPS,
            name = "+20% global DPS",
            description = "Get +20% global dps permanently",
            amount = 20d,
            price = 60d
        };
        elements.Add(ge);

        ge = new GemShopElement {
            id = 110,
            type = GemShopElement.Type.TAP,
            name = "+20% tap damage",
            description = "Get +20% tap damage permanently",
            amount = 20d,
            price = 50d
        };
        elements.Add(ge);

        // A GEM price is shown only until the store supplies a localized price; the actual charge
        // comes from the store product.
        ge = new GemShopElement {
            id = 500,
            type = GemShopElement.Type.GEM,
            name = "50 gems",
            amount = 50d,
            price = 1d
        };
        elements.Add(ge);

        ge = new GemShopElement {
            id = 501,
            type = GemShopElement.Type.GEM,
            name = "300 gems",
            amount = 300d,
            price = 5d
        };
        elements.Add(ge);

        ge = new GemShopElement {
            id = 502,
            type = GemShopElement.Type.GEM,
            name = "700 gems",
            amount = 700d,
            price = 10d
        };
        elements.Add(ge);

        ge = new GemShopElement {
            id = 503,
            type = GemShopElement.Type.GEM,
            name = "1500 gems",
            amount = 1500d,
            price = 20d
        };
        elements.Add(ge);

        ge = new GemShopElement {
            id = 504,
            type = GemShopElement.Type.GEM,
            name = "4000 gems",
            amount = 4000d,
            price = 50d
        };
        elements.Add(ge);

        ge = new GemShopElement {
            id = 505,
            type = GemShopElement.Type.GEM,
            name = "10000 gems",
            amount = 10000d,
            price = 100d
        };
        elements.Add(ge);
    }

    public List<GemShopElement> elements = new List<GemShopElement>();
    public List<int> ownedElements = new List<int>();

    /// <summary>
    /// Returns null when no offer has that id, as List.Find does for reference types. IAPManager
    /// relies on ids 500–505 being present.
    /// </summary>
    public GemShopElement GetElementById(int id) {
        GemShopElement ge = elements.Find(item => item.id == id);
        return ge;
    }

    /// <summary>
    /// Only GOLD offers change; e.g. the one-day offer gets GetGoldForOfflineSeconds(86400).
    /// </summary>
    public void UpdateElementsData() {
        foreach(GemShopElement ge in elements) {
            if (ge.type == GemShopElement.Type.GOLD) {
                ge.amount = GameManager.instance.GetGoldForOfflineSeconds(ge.amountHelper);
            }
        }
    }

    /// <summary>
    /// Percent totals that start at 0 and grow by the offer's amount with each DPS or TAP purchase.
    /// </summary>
    public double globalDpsModifier = 0;
    public double tapDamageModifier = 0;
}
