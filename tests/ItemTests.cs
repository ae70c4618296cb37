/*
 * Covers items, chests, keys and the daily reward through the GameFixture: chest drops and their
 * timeout, drop chances raised by spells and buildings, key costs for opening each rarity, runes
 * from chests of level 50 and above, key fragments from rewarded videos, keys bought with gems,
 * the crafting list and its drop button, the magic forge, daily streaks, and what Restart keeps.
 * The helpers set private chance fields by reflection, count live UI components, place generated
 * chests straight into the chest list without any drop, and total the amounts of one content type
 * across a set of chests.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class ItemTests
{
    /// <summary>
    /// Sets a private float field of GameManager by name; a misspelled name makes GetField return
    /// null, and SetValue then throws.
    /// </summary>
    static void SetChance(GameFixture f, string field, float value) =>
        typeof(GameManager).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f.Game, value);

    static int Count<T>() => Engine.FindAll(typeof(T)).Count;

    static ChestReward Chest(GameFixture f, ChestRewardManager.ChestRarity rarity, int level = 1)
    {
        // Passes null as the second argument and adds the chest straight to the owned chests, with
        // no drop UI involved.
        ChestReward chest = f.Game.chestRewardManager.GenerateReward(rarity, null, level);
        f.Game.droppedChestRewards.Add(chest);
        return chest;
    }

    static double Sum(ChestReward[] chests, ChestContent.Type type) =>
        chests.SelectMany(chest => chest.chestContents).Where(content => content.type == type).Sum(content => content.amount);

    [Fact]
    public void KilledEnemiesDropAChestNowAndThenWhichCollectPutsInTheChestPanel()
    {
        using GameFixture f = new GameFixture(3);
        int kills = 0;
        // Kills until the first chest drop appears; the cap of 100 stops the loop, so a chest that
        // never drops ends as a failed assertion below.
        while (Count<ChestDropUI>() == 0 && kills < 100) { f.KillEnemy(); kills++; }
        Assert.Equal(1, Count<ChestDropUI>());
        Assert.True(f.Game.isDropActive);
        ChestReward chest = f.Find<ChestDropUI>().chestReward;
        Assert.Contains("rarityText: " + f.Game.chestRewardManager.GetRarityDescription(chest.chestRarity), f.Screen);

        // One chest at a time on screen, however sure the roll.
        SetChance(f, "chestDropChance", 100f);
        f.KillEnemy();
        Assert.Equal(1, Count<ChestDropUI>());

        f.Tap("ChestDropUI", "Collect");
        // Collecting adds exactly that chest, and it becomes the only owned chest.
        Assert.Equal(new[] { chest }, f.Game.droppedChestRewards);
        Assert.Equal(1, f.Game.allTimeChestAmount);
        Assert.False(f.Game.isDropActive);
        Assert.True(f.Game.featuresUnlockManager.isRewardsMenuUnlocked);
        // The label name is built from the lowercased rarity, for example RARE gives
        // "rareChestCountText: 1".
        string countText = chest.chestRarity.ToString().ToLower() + "ChestCountText: 1";
        Assert.Contains(countText, f.Screen);

        // Left alone, the next chest goes away after 60 s and another may drop.
        f.KillEnemy();
        Assert.Equal(1, Count<ChestDropUI>());
        // 61 seconds is longer than the 60 s a chest stays up, so it disappears without being
        // collected.
        f.Step(61);
        Assert.Equal(0, Count<ChestDropUI>());
        Assert.False(f.Game.isDropActive);
        Assert.Single(f.Game.droppedChestRewards);
    }

    [Fact]
    public void ChestAndKeySpellsAndBuildingsRaiseTheDropChances()
    {
        using GameFixture f = new GameFixture();
        // The third argument is xUnit's decimal precision; the base chances are 3 % for chests and
        // 2 % for keys.
        Assert.Equal(3, f.Game.GetChestDropChance(), 3);
        Assert.Equal(2, f.Game.GetKeyDropChance(), 3);
        f.Game.spellManager.ActivateSpell(f.Game.spellManager.GetSpellById(10), null);
        f.Game.spellManager.ActivateSpell(f.Game.spellManager.GetSpellById(11), null);
        // With both spells active the values read as base × factor: 3 × 3 = 9 for chests and 2 ×
        // 2.8 = 5.6 for keys.
        Assert.Equal(9, f.Game.GetChestDropChance(), 3);
        Assert.Equal(5.6, f.Game.GetKeyDropChance(), 3);
        // The Mill adds 3 % and the Stables 18 % at their first level.
        f.Game.buildingManager.GetBuildingById(2).level = 1;
        f.Game.buildingManager.GetBuildingById(3).level = 1;
        // With both buildings at level 1 the factors become 3.03 and 2.98, giving 9.09 and 5.96.
        Assert.Equal(3 * 3.03, f.Game.GetChestDropChance(), 3);
        Assert.Equal(2 * 2.98, f.Game.GetKeyDropChance(), 3);
    }

    [Fact]
    public void KeysDropAndOpenChestsForOneTwoFourAndSixKeys()
    {
        using GameFixture f = new GameFixture();
        // A 100 % key chance makes the single kill drop a key, and the chance is set back to 0 so
        // no later drop can change the key counts.
        SetChance(f, "keyDropChance", 100f);
        f.KillEnemy();
        Assert.Single(f.Game.droppedKeys);
        Assert.Equal(1, f.Game.allTimeKeyAmount);
        Assert.Contains("commonKeyCount: Keys: 1", f.Screen);
        SetChance(f, "keyDropChance", 0f);

        f.Tap("ChestRewardsUIManager", "OpenRareChest");
        Assert.Contains("commonAlertPopupText: You don't have any rare chests.", f.Screen);
        // This extra common chest brings the total to five, and it is the one the Drop button
        // removes below.
        Chest(f, ChestRewardManager.ChestRarity.COMMON);
        ChestReward[] chests =
        {
            Chest(f, ChestRewardManager.ChestRarity.COMMON), Chest(f, ChestRewardManager.ChestRarity.RARE),
            Chest(f, ChestRewardManager.ChestRarity.EPIC), Chest(f, ChestRewardManager.ChestRarity.LEGENDARY),
        };
        f.Tap("ChestRewardsUIManager", "OpenRareChest");
        // One key is not enough for a rare chest, and a failed open keeps every chest.
        Assert.Contains("commonAlertPopupText: You don't have enough key.", f.Screen);
        Assert.Equal(5, f.Game.droppedChestRewards.Count);

        // The Drop button throws a chest away and costs no key.
        f.Tap("ChestRewardsUIManager", "DropNextCommonChest");
        Assert.Equal(4, f.Game.droppedChestRewards.Count);
        Assert.Single(f.Game.droppedKeys);

        // One key plus 12 gives 13; opening costs 1, 2, 4 and 6 keys, leaving 12, 10, 6 and then
        // 0.
        f.Game.EarnKeys(12);
        double gold = f.Game.GetGoldAmount();
        f.Tap("ChestRewardsUIManager", "OpenCommonChest");
        Assert.Equal(12, f.Game.droppedKeys.Count);
        f.Tap("ChestRewardsUIManager", "OpenRareChest");
        Assert.Equal(10, f.Game.droppedKeys.Count);
        f.Tap("ChestRewardsUIManager", "OpenEpicChest");
        Assert.Equal(6, f.Game.droppedKeys.Count);
        f.Tap("ChestRewardsUIManager", "OpenLegendaryChest");
        Assert.Empty(f.Game.droppedKeys);
        Assert.Empty(f.Game.droppedChestRewards);

        // Every opened chest pays out its full contents, and the sums are taken over the four
        // chests in the array.
        Assert.Equal(gold + Sum(chests, ChestContent.Type.GOLD), f.Game.GetGoldAmount());
        Assert.Equal(Sum(chests, ChestContent.Type.GEM), f.Game.GetGemAmount());
        Assert.Equal(Sum(chests, ChestContent.Type.KEY_FRAGMENT), f.Game.keyFragments);
        Assert.Equal(Sum(chests, ChestContent.Type.CARD_TOKEN), f.Game.cardTokens);
        // The owned items are exactly the chest items, in the order the chests were opened.
        Assert.Equal(chests.SelectMany(chest => chest.chestContents).Where(content => content.type == ChestContent.Type.ITEM).Select(content => content.item), f.Game.itemManager.ownedItems);
        Assert.Equal(f.Game.itemManager.ownedItems.Count, f.Game.itemManager.ownedItems.Select(item => item.generatedId).Distinct().Count());
        Assert.True(f.Game.chestRewardPopupGO.activeSelf);
        // The reward popup shows the contents of the last chest opened, the legendary one.
        Assert.Equal(chests[3].GetRewardDescription(), f.Game.chestRewardPopupText.text);
        Assert.Contains("commonKeyCount: Keys: 0", f.Screen);
        Assert.Contains("legendaryChestCountText: 0", f.Screen);
        Assert.Contains("keyFragmentsText: Key fragments: " + f.Game.keyFragments, f.Screen);
    }

    [Fact]
    public void RunesComeInChestsFromLevelFifty()
    {
        using GameFixture f = new GameFixture();
        // Four epic chests of level 49 and four of level 50 each need 16 keys at 4 keys per chest.
        ChestReward[] low = Enumerable.Range(0, 4).Select(i => Chest(f, ChestRewardManager.ChestRarity.EPIC, 49)).ToArray();
        f.Game.EarnKeys(16);
        for (int i = 0; i < 4; i++) f.Tap("ChestRewardsUIManager", "OpenEpicChest");
        Assert.Equal(0, f.Game.GetRuneAmount());

        ChestReward[] high = Enumerable.Range(0, 4).Select(i => Chest(f, ChestRewardManager.ChestRarity.EPIC, 50)).ToArray();
        f.Game.EarnKeys(16);
        for (int i = 0; i < 4; i++) f.Tap("ChestRewardsUIManager", "OpenEpicChest");
        Assert.True(f.Game.GetRuneAmount() > 0);
        // The runes come only from the level 50 chests, and their amounts add up exactly.
        Assert.Equal(Sum(high, ChestContent.Type.RUNE), f.Game.GetRuneAmount());
    }

    [Fact]
    public void KeyFragmentVideoPaysOnceWhenWatchedAndTenFragmentsMakeAKey()
    {
        using GameFixture f = new GameFixture();
        f.Tap("ChestRewardsUIManager", "GetKeyFragmentsButtonPress");
        Assert.Equal(5, f.Game.keyFragments);
        Assert.Contains("commonAlertPopupText: You got 5 key fragments", f.Screen);
        Assert.Contains("keyFragmentsText: Key fragments: 5", f.Screen);
        // The next offer grows to 6 fragments, and the count of remaining uses goes down.
        Assert.Contains("Watch a video to get 6 key fragments. | (4 uses left)", f.Screen);

        // The result the stub returns for the next video; a skipped video pays nothing and only
        // shows an alert.
        Advertisement.testResult = ShowResult.Skipped;
        f.Tap("ChestRewardsUIManager", "GetKeyFragmentsButtonPress");
        Assert.Equal(5, f.Game.keyFragments);
        Assert.Contains("commonAlertPopupText: You need to watch the advertisement to earn the fragments.", f.Screen);

        f.Tap("ChestRewardsUIManager", "ConvertFragmentsToCommonKeyButtonPress");
        // 5 fragments are fewer than the 10 needed to combine, so no key is made.
        Assert.Contains("commonAlertPopupText: You don't have enough key fragments to combine.", f.Screen);
        Advertisement.testResult = ShowResult.Finished;
        f.Tap("ChestRewardsUIManager", "GetKeyFragmentsButtonPress");
        f.Tap("ChestRewardsUIManager", "ConvertFragmentsToCommonKeyButtonPress");
        Assert.Single(f.Game.droppedKeys);
        Assert.Equal(1, f.Game.allTimeKeyAmount);
        // 5 + 6 = 11 fragments; combining uses 10, which leaves 1 fragment and makes 1 key.
        Assert.Equal(1, f.Game.keyFragments);
        Assert.Contains("commonKeyCount: Keys: 1", f.Screen);
        Assert.Contains("keyFragmentsText: Key fragments: 1", f.Screen);
    }

    [Fact]
    public void KeysBoughtWithGemsCountAndShowInTheChestPanel()
    {
        using GameFixture f = new GameFixture();
        f.Game.EarnGem(50);
        // Gem shop item 7 adds five keys, and they count toward the all-time key total.
        f.Tap("GemShopItemUI#7", "BuyButtonPress");
        Assert.Equal(5, f.Game.droppedKeys.Count);
        Assert.Equal(5, f.Game.allTimeKeyAmount);
        Assert.Contains("commonKeyCount: Keys: 5", f.Screen);
    }

    [Fact]
    public void CraftingPanelListsOwnedItemsAndDropsOnlyUnwornOnes()
    {
        using GameFixture f = new GameFixture();
        Item worn = f.Game.itemManager.GetRandomItemWithRarity(Item.Rarity.EPIC);
        Item other = f.Game.itemManager.GetRandomItemWithRarity(Item.Rarity.COMMON);
        f.Game.itemManager.AddItemToOwned(worn);
        f.Game.itemManager.AddItemToOwned(other);
        // The item is added straight to the equipped list, which is enough for it to count as
        // worn.
        f.Game.companions[0].equippedItems.Add(worn);

        f.Tap("CraftingManager", "OpenCraftingPanel");
        Assert.Equal(2, Count<CraftedItemUi>());
        Assert.Contains("nameText: " + worn.GetColoredName(), f.Screen);
        // Row 0 is the worn item (it was added first), so its drop button is off while row 1's is
        // on.
        Assert.False(f.Find<CraftedItemUi>(0).dropButton.interactable);
        Assert.True(f.Find<CraftedItemUi>(1).dropButton.interactable);

        f.Tap("CraftedItemUi#1", "Drop");
        // Dropping row 1 removes the unworn item from both the owned list and the panel.
        Assert.Equal(new[] { worn }, f.Game.itemManager.ownedItems);
        Assert.Equal(1, Count<CraftedItemUi>());
    }

    [Fact]
    public void MagicForgeTurnsFourItemsAndRunesIntoOneNewItem()
    {
        using GameFixture f = new GameFixture();
        // Five commons are owned, but only the first four are meant to go into the forge, which
        // leaves the fifth as the one kept.
        for (int i = 0; i < 5; i++) f.Game.itemManager.AddItemToOwned(f.Game.itemManager.GetRandomItemWithRarity(Item.Rarity.COMMON));
        Item kept = f.Game.itemManager.ownedItems[4];
        f.Game.EarnRune(3);

        f.Tap("CraftingManager", "OpenCraftingPanel");
        f.Tap("MagicForgeManager", "OpenMagicForgePanel");
        Assert.Equal(5, Count<CraftedItemAtForgeUi>());
        // The fifth tap is refused because the forge holds at most four items.
        for (int i = 0; i < 5; i++) f.Tap("CraftedItemAtForgeUi#" + i, "AddItem");
        Assert.Contains("commonAlertPopupText: Only 4 items allowed", f.Screen);
        // The fourth tap is refused because only three runes are owned.
        for (int i = 0; i < 4; i++) f.Tap("MagicForgeManager", "AddRunes");
        Assert.Contains("commonAlertPopupText: Not enough runes.", f.Screen);
        Assert.Contains("addedRunesText: 3 rune(s) used.", f.Screen);

        f.Tap("MagicForgeManager", "StartForge");
        // The step of 1.2 seconds gives the forge time to finish before the result is checked.
        f.Step(1.2f);
        // Four commons and three runes make a forge power of 5: a rare item.
        Assert.Equal(2, f.Game.itemManager.ownedItems.Count);
        Item forged = f.Game.itemManager.ownedItems[1];
        Assert.Same(kept, f.Game.itemManager.ownedItems[0]);
        Assert.Equal(Item.Rarity.RARE, forged.rarity);
        Assert.True(forged.isGenerated);
        Assert.Equal(0, f.Game.GetRuneAmount());
        Assert.Equal(1, f.Game.statsManager.statDictionary["statItemCrafted"]);
        Assert.Contains("forgedItemNameText: " + forged.GetColoredName(), f.Screen);
        Assert.Equal(2, Count<CraftedItemAtForgeUi>());

        f.Tap("MagicForgeManager", "CloseMagicForgePanel");
        // Closing the forge refreshes the crafting panel, which then lists the two remaining
        // items.
        Assert.Equal(2, Count<CraftedItemUi>());
    }

    [Fact]
    public void DailyChestIsOfferedOnANewSaveAndPaysOncePerDay()
    {
        using GameFixture f = new GameFixture();
        DailyRewardManager daily = f.Game.dailyRewardManager;
        Assert.True(daily.dailyRewardChestGO.activeSelf);
        f.Restart();
        daily = f.Game.dailyRewardManager;
        // A reward left unclaimed is still offered after Restart.
        Assert.True(daily.dailyRewardChestGO.activeSelf);

        f.Tap("DailyRewardManager", "OpenDailyRewardPopup");
        Assert.True(daily.dailyRewardPopupOverlayGO.activeSelf);
        f.Tap("DailyRewardManager", "GetDailyReward");
        // The half-second step lets the popup close before the chest and accept overlays are
        // checked.
        f.Step(0.5f);
        Assert.False(daily.dailyRewardChestGO.activeSelf);
        Assert.True(daily.dailyRewardAcceptOverlayGO.activeSelf);
        // Day one of the streak uses the red_chest sprite.
        Assert.Equal("red_chest", daily.rewardImage.sprite.name);
        // The generated reward is read from a private field so that its exact contents can be
        // compared.
        ChestReward chest = (ChestReward)typeof(DailyRewardManager).GetField("chestReward", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(daily);
        // Newlines in the description show as " | " in the Screen text.
        Assert.Contains("rewardText: " + chest.GetRewardDescription().Replace("\n", " | "), f.Screen);

        f.Tap("DailyRewardManager", "AcceptDailyReward");
        Assert.Equal(Sum(new[] { chest }, ChestContent.Type.GOLD), f.Game.GetGoldAmount());
        Assert.Equal(Sum(new[] { chest }, ChestContent.Type.KEY_FRAGMENT), f.Game.keyFragments);
        Assert.Equal(chest.chestContents.Count(content => content.type == ChestContent.Type.ITEM), f.Game.itemManager.ownedItems.Count);

        // After the claim, a Restart on the same day offers no chest, and the count of uses stays
        // at 1.
        f.Restart();
        Assert.False(f.Game.dailyRewardManager.dailyRewardChestGO.activeSelf);
        Assert.Equal(1, f.Game.dailyRewardManager.dailyRewardUsedCount);
    }

    [Fact]
    public void DailyStreakReachesTheLegendaryChestOfDaySixThenStartsAgain()
    {
        using GameFixture f = new GameFixture();
        f.Game.dailyRewardManager.dailyRewardUsedCount = 5;
        // A claim yesterday at count 5 makes today day six, shown with the nefrit_chest sprite.
        f.Game.dailyRewardManager.lastDailyRewardUsed = DateTime.Now.AddDays(-1);
        f.Restart();
        f.Tap("DailyRewardManager", "GetDailyReward");
        Assert.Equal(6, f.Game.dailyRewardManager.dailyRewardUsedCount);
        Assert.Equal("nefrit_chest", f.Game.dailyRewardManager.rewardImage.sprite.name);

        // Moving the claim back a day again lets the next claim start the streak over at 1 with a
        // red_chest.
        f.Game.dailyRewardManager.lastDailyRewardUsed = DateTime.Now.AddDays(-1);
        f.Restart();
        Assert.True(f.Game.dailyRewardManager.dailyRewardChestGO.activeSelf);
        f.Tap("DailyRewardManager", "GetDailyReward");
        Assert.Equal(1, f.Game.dailyRewardManager.dailyRewardUsedCount);
        Assert.Equal("red_chest", f.Game.dailyRewardManager.rewardImage.sprite.name);
    }

    [Fact]
    public void AMissedDayStillOffersTheDailyChestFromDayOne()
    {
        using GameFixture f = new GameFixture();
        f.Game.dailyRewardManager.dailyRewardUsedCount = 3;
        // A claim two days ago sets the count back to 0, but the chest is still offered.
        f.Game.dailyRewardManager.lastDailyRewardUsed = DateTime.Now.AddDays(-2);
        f.Restart();
        Assert.True(f.Game.dailyRewardManager.dailyRewardChestGO.activeSelf);
        Assert.Equal(0, f.Game.dailyRewardManager.dailyRewardUsedCount);
    }

    [Fact]
    public void ItemsChestsKeysAndDailyRewardSurviveANewStart()
    {
        using GameFixture f = new GameFixture();
        Item worn = f.Game.itemManager.GetRandomItemWithRarity(Item.Rarity.LEGENDARY);
        f.Game.itemManager.AddItemToOwned(f.Game.itemManager.GetRandomItemWithRarity(Item.Rarity.COMMON));
        f.Game.itemManager.AddItemToOwned(worn);
        // The legendary item is worn by adding it directly to Merven's equipped list.
        f.Game.companions[1].equippedItems.Add(worn);
        ChestReward chest = Chest(f, ChestRewardManager.ChestRarity.LEGENDARY, 7);
        f.Game.EarnKeys(3);
        f.Game.EarnKeyFragments(4);
        f.Game.EarnCardTokens(9);
        // The daily reward is claimed so its count, its time and its type are all in the save.
        f.Tap("DailyRewardManager", "GetDailyReward");
        ChestContent.Type lastType = f.Game.dailyRewardManager.lastChestRewardType;
        DateTime claimed = f.Game.dailyRewardManager.lastDailyRewardUsed;

        f.Restart();
        Assert.Equal(2, f.Game.itemManager.ownedItems.Count);
        // After the reload, the worn item is the same instance as the second owned item and keeps
        // its generatedId.
        Assert.Same(f.Game.itemManager.ownedItems[1], f.Game.companions[1].equippedItems.Single());
        Assert.Equal(worn.generatedId, f.Game.itemManager.ownedItems[1].generatedId);
        ChestReward saved = f.Game.droppedChestRewards.Single();
        Assert.Equal(7, saved.level);
        // The saved chest keeps its level of 7 and its exact contents.
        Assert.Equal(chest.GetRewardDescription(), saved.GetRewardDescription());
        Assert.Equal(3, f.Game.droppedKeys.Count);
        Assert.Equal(4, f.Game.keyFragments);
        Assert.Equal(9, f.Game.cardTokens);
        Assert.Equal(1, f.Game.dailyRewardManager.dailyRewardUsedCount);
        Assert.Equal(claimed, f.Game.dailyRewardManager.lastDailyRewardUsed);
        Assert.Equal(lastType, f.Game.dailyRewardManager.lastChestRewardType);
        Assert.Contains("legendaryChestCountText: 1", f.Screen);
        Assert.Contains("legendaryLevelText: Chest level: 7", f.Screen);
        Assert.Contains("commonKeyCount: Keys: 3", f.Screen);
    }
}
