/*
 * Describes one gem-shop offer and carries out its purchase. The type field selects every
 * behaviour: GOLD, ITEM, KEY, DPS and TAP cost gems, while GEM packs grant gems and are paid for
 * outside the gem balance. The getters for name, description, image and price feed the shop row.
 * CanBuy gates the purchase, and HandleBuy spends gems, grants the reward, shows a popup and
 * refreshes the affected texts through GameManager.instance.
 */
using UnityEngine;

[System.Serializable]
public class GemShopElement
{
    public enum Type
    {
        GOLD,
        ITEM,
        KEY,
        GEM,
        DPS,
        TAP
    }

    /// <summary>
    /// Returns the store's localized price once one has been set; otherwise it returns the numeric
    /// price, e.g. 5 for the 300-gem pack.
    /// </summary>
    public string GetPrice() {
        if (localizedPriceString == string.Empty) {
            return price.ToString();
        } else {
            return localizedPriceString;
        }
    }

    /// <summary>
    /// A GEM offer always passes because it is not paid in gems; every other type needs a gem
    /// balance at least equal to price, so 50 gems buys a 50-gem offer but 49 does not.
    /// </summary>
    public bool CanBuy() {
        if (type == Type.GOLD || type == Type.ITEM || type == Type.KEY || type == Type.DPS || type == Type.TAP) {
            if (GameManager.instance.GetGemAmount() >= price) return true;
        } else if (type == Type.GEM) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Does not call CanBuy itself, so callers must check first; in each gem-paid branch the gems
    /// are spent before the reward is granted.
    /// </summary>
    public void HandleBuy() {
        if (type == Type.GOLD) {
            GameManager.instance.SpendGem(price);
            GameManager.instance.EarnGold(amount, false);
            GameManager.instance.OpenCommonAlertPopup(
                "You got " + GameManager.ToScientificString(amount, false, "0.000e-0") + " gold.", GetImageSprite()
            );
        } else if (type == Type.ITEM) {
            GameManager.instance.SpendGem(price);
            GameManager.instance.itemManager.AddItemToOwned(
                GameManager.instance.itemManager.GetItemWithGeneratedIdById(item.id)
            );
            GameManager.instance.OpenCommonAlertPopup(
                "You got a " + item.name + string.Empty, GetImageSprite()
            );
        } else if (type == Type.GEM) {
            // A GEM pack only adds gems, with no gem spend, because its cost is charged by the
            // store.
            GameManager.instance.EarnGem(amount);
            GameManager.instance.OpenCommonAlertPopup(
                "You got " + amount + " gem.", GetImageSprite()
            );
        } else if (type == Type.KEY) {
            GameManager.instance.SpendGem(price);
            GameManager.instance.EarnKeys((int)amount);
            GameManager.instance.OpenCommonAlertPopup(
                "You got " + amount + " keys.", GetImageSprite()
            );
        } else if (type == Type.DPS) {
            GameManager.instance.SpendGem(price);
            // Modifiers accumulate as percentages: two +20 purchases leave globalDpsModifier at
            // 40.
            GameManager.instance.gemShopManager.globalDpsModifier += amount;
            GameManager.instance.OpenCommonAlertPopup(
                "You got +" + amount + "% global dps.", GetImageSprite()
            );
            GameManager.instance.gemShopUIManager.UpdateModifierTexts();
            GameManager.instance.UpdateDpsText();
        } else if (type == Type.TAP) {
            GameManager.instance.SpendGem(price);
            GameManager.instance.gemShopManager.tapDamageModifier += amount;
            GameManager.instance.OpenCommonAlertPopup(
                "You got +" + amount + "% tap damage.", GetImageSprite()
            );
            GameManager.instance.gemShopUIManager.UpdateModifierTexts();
            GameManager.instance.UpdateDpsText();
        }
        // Runs for every type so that the gem balance and any granted currency show their new
        // values.
        GameManager.instance.UpdateCurrenciesText();
    }

    public string GetName() {
        if (type == Type.ITEM) {
            return item.GetColoredName();
        } else {
            return name;
        }
    }

    public string GetDescription() {
        if (type == Type.GOLD) {
            // GOLD amount is filled by GemShopManager.UpdateElementsData from offline seconds; 0
            // means the current dps earns nothing, so a warning replaces the offer text.
            if (amount > 0) {
                return "Get " + GameManager.ToScientificString(amount, false, "0.000e-0") + " gold.";
            } else {
                return "0 gold. Not enough dps for the current level.";
            }
        } else if (type == Type.ITEM) {
            return item.GetDescription();
        } else if (type == Type.KEY) {
            return "Get " + amount + " keys.";
        } else if (type == Type.GEM) {
            return "Get " + amount + " gems.";
        }
        
        // DPS and TAP fall through to the authored description field.
        return description;
    }

    public Sprite GetImageSprite() {
        if (type == Type.GOLD) {
            return GameManager.instance.atlasCommon.GetSprite("coins");
        } else if (type == Type.ITEM) {
            return GameManager.instance.atlasItems.GetSprite(item.image);
        } else if (type == Type.GEM) {
            return GameManager.instance.atlasCommon.GetSprite("gem_35");
        } else if (type == Type.KEY) {
            return GameManager.instance.atlasCommon.GetSprite("red_key");
        } else if (type == Type.DPS) {
            return GameManager.instance.atlasCommon.GetSprite("dps_icon");
        } else if (type == Type.TAP) {
            return GameManager.instance.atlasCommon.GetSprite("tap_damage_icon");
        }
        // Unknown types fall back to the coins sprite.
        return GameManager.instance.atlasCommon.GetSprite("coins");
    }

    public int id;

    public Type type;

    public Item item;
    public string name = string.Empty;
    public string description = string.Empty;
    /// <summary>
    /// Quantity granted: gold, keys or gems, or a percentage for DPS and TAP.
    /// </summary>
    public double amount;
    /// <summary>
    /// Used by GOLD offers only: the number of offline seconds whose gold value becomes amount.
    /// </summary>
    public double amountHelper;
    /// <summary>
    /// Gem cost for gem-paid types; for GEM packs it is only the fallback display price.
    /// </summary>
    public double price;
    /// <summary>
    /// Filled in when the store initializes; until then GetPrice shows price.
    /// </summary>
    public string localizedPriceString = string.Empty;
}
