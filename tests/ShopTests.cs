/*
 * Tests the gem shop through the game fixture: offline gold priced from the DPS, items, keys, the
 * two 20% modifiers, and gem packs bought through the store. Gem costs are read from the balance
 * left after each tap, and every test starts a new fixture with no gems.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// Shop rows in GemShopManager's order: #0-3 offline gold, #4-6 items 3000-3002, #7-9 keys,
// #10 +20% DPS, #11 +20% tap, #12-17 gem packs 500-505.
public class ShopTests
{
    /// <summary>
    /// Rows are found by the shop's element order listed above.
    /// </summary>
    static GemShopItemUI Row(GameFixture f, int index) => f.Find<GemShopItemUI>(index);

    static void HireSecondCompanion(GameFixture f)
    {
        // 35 gold pays for the first level of companion 1, which gives the 4 DPS the offline
        // prices use.
        f.Game.EarnGold(35);
        f.Tap("CompanionUI#1", "LevelUpButtonPress");
    }

    [Fact]
    public void ShopListsEveryElementAndOfflineGoldFollowsTheDps()
    {
        using GameFixture f = new GameFixture();
        Assert.Equal(f.Game.gemShopManager.elements.Count, Engine.FindAll(typeof(GemShopItemUI)).Count);
        // With no DPS there is nothing to offer, so the row shows 0 gold and cannot be bought.
        Assert.Equal("0 gold. Not enough dps for the current level.", Row(f, 0).descriptionText.text);
        Assert.False(Row(f, 0).buyButton.interactable);

        // 4 DPS against level 1's 10 health and 4 gold: 34560 enemies a day.
        HireSecondCompanion(f);
        // Opening the panel recomputes the texts for the new DPS.
        f.Tap("GameManager", "OpenGemShopPanel");
        // Row 0 pays one day, 34560 × 4 = 138240 gold; row 3 pays seven days, 7 × 138240 = 967680.
        Assert.Equal("Get 138240 gold.", Row(f, 0).descriptionText.text);
        Assert.Equal("Get 967680 gold.", Row(f, 3).descriptionText.text);
        Assert.True(Row(f, 0).buyButton.interactable);
    }

    [Fact]
    public void BuyingWithGemsGivesWhatEachElementSells()
    {
        using GameFixture f = new GameFixture();
        HireSecondCompanion(f);
        f.Tap("GameManager", "OpenGemShopPanel");
        double gold = f.Game.GetGoldAmount();
        f.Game.EarnGem(1000);

        // Each purchase is checked by what it gives: the gold of row 0, item 3000 from row 4, and
        // 5 keys from row 7.
        f.Tap("GemShopItemUI#0", "BuyButtonPress");
        Assert.Equal(gold + 138240, f.Game.GetGoldAmount());
        f.Tap("GemShopItemUI#4", "BuyButtonPress");
        Assert.Equal(3000, f.Game.itemManager.ownedItems.Single().id);
        f.Tap("GemShopItemUI#7", "BuyButtonPress");
        Assert.Equal(5, f.Game.droppedKeys.Count);
        Assert.Contains("dpsText: DPS: 4 | Tap: 1", f.Screen);
        f.Tap("GemShopItemUI#10", "BuyButtonPress");
        f.Tap("GemShopItemUI#11", "BuyButtonPress");

        // The spent gems are 30, 750, 50, 60 and 50, leaving 60.
        Assert.Equal(1000 - 30 - 750 - 50 - 60 - 50, f.Game.GetGemAmount());
        string screen = f.Screen;
        Assert.Contains("gemText: 60", screen);
        // Both modifiers add 20%: DPS 4 × 1.2 = 4.8 and tap 1 × 1.2 = 1.2. The alert shows the
        // last purchase.
        Assert.Contains("dpsText: DPS: 4.8 | Tap: 1.2", screen);
        Assert.Contains("dpsModifierText: Global Dps modifier: 20%", screen);
        Assert.Contains("tapModifierText: Tap damage modifier: 20%", screen);
        Assert.Contains("commonAlertPopupText: You got +20% tap damage.", screen);
    }

    [Fact]
    public void TooFewGemsShowTheAlertAndBuyNothing()
    {
        using GameFixture f = new GameFixture();
        f.Game.EarnGem(89);
        // Row 8 costs more than 89 gems, so no gems are taken and no key drops.
        f.Tap("GemShopItemUI#8", "BuyButtonPress");
        Assert.Contains("commonAlertPopupText: Sorry, you don't have enough gems.", f.Screen);
        Assert.Equal(89, f.Game.GetGemAmount());
        Assert.Empty(f.Game.droppedKeys);
    }

    [Fact]
    public void GemPacksShowStorePricesAndPayOnlyWhenTheStoreApproves()
    {
        using GameFixture f = new GameFixture();
        // The rows read isInitializeSuccess when OnInitialized refreshes them at start.
        Assert.Equal("$0.99", Row(f, 12).price.text);
        Assert.True(Row(f, 12).buyButton.interactable);

        // The test store declines by default, so the first tap shows the decline and gives no
        // gems.
        f.Tap("GemShopItemUI#12", "BuyButtonPress");
        Assert.Contains("PaymentDeclined", f.Game.commonAlertPopupText.text);
        Assert.Equal(0, f.Game.GetGemAmount());

        // Once the store approves, row 13 pays 300 gems and records them in statGemPurchased.
        UnityPurchasing.TestApprovesPurchases = true;
        f.Tap("GemShopItemUI#13", "BuyButtonPress");
        Assert.Equal(300, f.Game.GetGemAmount());
        Assert.Contains("commonAlertPopupText: Successful purchase. You got 300 gems.", f.Screen);
        Assert.Equal(300, f.Game.statsManager.GetStat("statGemPurchased"));
    }

    [Fact]
    public void ShopModifiersSurviveANewStart()
    {
        using GameFixture f = new GameFixture();
        // 110 gems pay 60 for the DPS modifier and 50 for the tap modifier.
        f.Game.EarnGem(110);
        f.Tap("GemShopItemUI#10", "BuyButtonPress");
        f.Tap("GemShopItemUI#11", "BuyButtonPress");
        f.Restart();
        Assert.Equal(20, f.Game.gemShopManager.globalDpsModifier);
        Assert.Equal(20, f.Game.gemShopManager.tapDamageModifier);
        // No companion is hired, so DPS stays 0 while the saved tap modifier raises tap to 1.2.
        Assert.Contains("dpsText: DPS: 0 | Tap: 1.2", f.Screen);
        Assert.Contains("dpsModifierText: Global Dps modifier: 20%", f.Screen);
    }
}
