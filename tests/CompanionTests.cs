/*
 * Drives companion hiring, levelling, buy multipliers, skills, gear, the sacred overlay, rebirth
 * and saving through a GameFixture that taps named objects and their handler methods, advances
 * time with Step and reads the rendered text through Screen. The three helpers shorten common
 * moves: Row looks up a companion row, AddItem creates an item and owns it, and BuySkill opens a
 * companion's skills overlay and then taps the matching skill row. Each test builds its own
 * fixture inside a using block, so it is disposed at the end of the test. Restart ends the run and
 * starts a new one, so assertions made after it check only what the save keeps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CompanionTests
{
    /// <summary>
    /// Looks the row up again on every call rather than keeping it, so each assertion reads
    /// whatever instance the fixture finds at that moment.
    /// </summary>
    static CompanionUI Row(GameFixture f, int id) => f.Find<CompanionUI>(id);

    static Item AddItem(GameFixture f, int id)
    {
        // The returned object is the one that later tests equip and compare by reference, so
        // callers must keep it instead of looking the item up again.
        Item item = f.Game.itemManager.GetItemWithGeneratedIdById(id);
        f.Game.itemManager.AddItemToOwned(item);
        return item;
    }

    static void BuySkill(GameFixture f, int companionId, int skillId)
    {
        // The skills overlay must be opened first, because the SkillUI rows the next tap targets
        // exist only for the companion whose overlay is open.
        f.Tap("CompanionUI#" + companionId, "SkillsButtonPress");
        // Relies on the SkillUI rows following the order of the companion's skills list, so a
        // skill's index in that list is also the suffix of its row's name.
        f.Tap("SkillUI#" + f.Game.companions[companionId].skills.FindIndex(skill => skill.id == skillId), "BuyButtonClicked");
    }

    [Fact]
    public void HiringMervenSpendsHisPriceAndHisDpsKillsWithoutTaps()
    {
        using GameFixture f = new GameFixture();
        // Expects exactly one CompanionUI row for each companion in the game's list.
        Assert.Equal(f.Game.companions.Count, Engine.FindAll(typeof(CompanionUI)).Count);
        Assert.Equal("Hire companion", Row(f, 1).hireText.text);
        Assert.Equal("35", Row(f, 1).coinsText.text);

        // Too little gold: the button is off and a tap changes nothing.
        f.Game.EarnGold(34);
        // 34 gold is one short of the 35 price, so the button stays off, and the tap below must
        // leave both the level and the gold unchanged.
        Assert.False(Row(f, 1).levelUpButton.interactable);
        f.Tap("CompanionUI#1", "LevelUpButtonPress");
        Assert.Equal(0, f.Game.companions[1].level);
        Assert.Equal(34, f.Game.GetGoldAmount());

        // Gold reaching the price turns the row's button on.
        f.Game.EarnGold(1);
        Assert.True(Row(f, 1).levelUpButton.interactable);
        f.Tap("CompanionUI#1", "LevelUpButtonPress");
        Assert.Equal(1, f.Game.companions[1].level);
        // The hire takes exactly the 35 shown, so 35 gold earned in total leaves nothing.
        Assert.Equal(0, f.Game.GetGoldAmount());
        Assert.Equal("Level 1", Row(f, 1).levelText.text);
        Assert.Equal("Level Up", Row(f, 1).hireText.text);
        // After the hire the row switches to levelling, and the next level is priced at 38.
        Assert.Equal("38", Row(f, 1).coinsText.text);
        Assert.False(Row(f, 1).levelUpButton.interactable);
        // Trustram's row also turns off because the hire left no gold at all.
        Assert.False(Row(f, 0).levelUpButton.interactable);
        Assert.Contains("dpsText: DPS: 4 |", f.Screen);

        // Ten seconds pass with no taps, so every kill comes from Merven's DPS of 4; the lower
        // bounds allow for timing, and two kills at 4 gold each give the 8.
        f.Step(10);
        Assert.True(f.Game.statsManager.GetStat("statEnemyKilled") >= 2);
        Assert.True(f.Game.GetGoldAmount() >= 8);
    }

    [Fact]
    public void RatePopupOpensAtTheFifthHireOnceEvenAfterANewStart()
    {
        using GameFixture f = new GameFixture();
        // 4500 gold is enough to hire the companion at index 4, and that hire alone must open the
        // rate popup.
        f.Game.EarnGold(4500);
        f.Tap("CompanionUI#4", "LevelUpButtonPress");
        Assert.True(f.Game.rateGamePopupGO.activeSelf);
        f.Tap("GameManager", "CloseRateGamePopup");
        // The half-second step lets the popup's closing finish before its state is checked.
        f.Step(0.5f);
        Assert.False(f.Game.rateGamePopupGO.activeSelf);

        // The rebirth after Restart sets the companion levels back to zero, so the same hire can
        // happen again; the popup staying closed shows that it opens only once.
        f.Restart();
        f.Tap("RebirthUIManager", "ActivateRebirthButtonPress");
        f.Game.EarnGold(4500);
        f.Tap("CompanionUI#4", "LevelUpButtonPress");
        Assert.Equal(1, f.Game.companions[4].level);
        Assert.False(f.Game.rateGamePopupGO.activeSelf);
    }

    [Fact]
    public void BuyMultiplierStepsThroughTenAndHundredAndBuysThatManyLevels()
    {
        using GameFixture f = new GameFixture();
        Companion trustram = f.Game.companions[0];
        Assert.Contains("companionBuyMultiplierText: x1", f.Screen);
        // Each press moves x1 to x10, then to x100, then back to x1, as the rest of this test
        // traces.
        f.Tap("GameManager", "CompanionBuyMultiplierButtonPress");
        Assert.Equal(10, f.Game.companionBuyMultiplierState);
        Assert.Contains("companionBuyMultiplierText: x10", f.Screen);
        Assert.Equal("Level Up (x10)", Row(f, 0).hireText.text);
        // The row shows the cost of the next ten levels, formatted through ToScientificString with
        // the "0.000e-0" pattern.
        Assert.Equal(GameManager.ToScientificString(trustram.GetNextXLevelCost(10), false, "0.000e-0"), Row(f, 0).coinsText.text);
        // An unhired companion shows the price of ten levels too, as the tap takes it.
        Assert.Equal("471", Row(f, 1).coinsText.text);

        f.Tap("GameManager", "CompanionBuyMultiplierButtonPress");
        Assert.Equal("Level Up (x100)", Row(f, 0).hireText.text);
        f.Tap("GameManager", "CompanionBuyMultiplierButtonPress");
        Assert.Equal("Level Up", Row(f, 0).hireText.text);
        // Back at x1 Trustram's row shows the cost of a single level, 6, since he starts at level
        // 1.
        Assert.Equal("6", Row(f, 0).coinsText.text);
        Assert.Contains("companionBuyMultiplierText: x1", f.Screen);

        // At x10 gold for one level is not enough; ten levels' price buys ten levels.
        f.Tap("GameManager", "CompanionBuyMultiplierButtonPress");
        double price = trustram.GetNextXLevelCost(10);
        // One gold less than the ten-level price buys nothing, not even a single level, so the
        // level stays at 1.
        f.Game.EarnGold(price - 1);
        f.Tap("CompanionUI#0", "LevelUpButtonPress");
        Assert.Equal(1, trustram.level);
        f.Game.EarnGold(1);
        f.Tap("CompanionUI#0", "LevelUpButtonPress");
        // With exactly the price, all ten levels are bought at once: 1 becomes 11 and the gold
        // drops to 0.
        Assert.Equal(11, trustram.level);
        Assert.Equal(0, f.Game.GetGoldAmount());
        // Trustram's levels raise the tap damage and not the DPS: at level 11 a tap deals 11 while
        // DPS stays at 0.
        Assert.Contains("dpsText: DPS: 0 | Tap: 11", f.Screen);
    }

    [Fact]
    public void SkillsRaiseDpsAndTapAndUnlockSpellsAndCrafting()
    {
        using GameFixture f = new GameFixture();
        // The levels are set directly, so both companions count as hired at level 8 without any
        // gold being spent.
        f.Game.companions[0].level = 8;
        f.Game.companions[1].level = 8;
        f.Tap("CompanionUI#1", "SkillsButtonPress");
        Assert.True(f.Game.skillsOverlayGO.activeSelf);
        // The overlay holds one SkillUI for each of Merven's skills, locked ones included, as the
        // required-level line for level 15 shows.
        Assert.Equal(f.Game.companions[1].skills.Count, Engine.FindAll(typeof(SkillUI)).Count);
        Assert.Contains("companionSkillOverlayDpsText: DPS bonus: +0%", f.Screen);
        Assert.Contains("requiredLevelText: Required level: 15", f.Screen);

        // Without gold the skill is not bought.
        BuySkill(f, 1, 1270);
        Assert.Empty(f.Game.companions[1].activatedSkills);

        f.Game.EarnGold(1000);
        BuySkill(f, 1, 1270);
        // The skill costs 280 gold, the same as 35 × 8, so 1000 earned leaves 720.
        Assert.Equal(1000 - 35 * 8, f.Game.GetGoldAmount());
        Assert.Contains("companionSkillOverlayDpsText: DPS bonus: +48%", f.Screen);
        Assert.Contains("dpsText: DPS: 47.4 | Tap: 8", f.Screen);
        Assert.Contains("statsText: Current DPS: 47.4", f.Screen);

        // Trustram's skill 2 raises only the tap damage, from 8 to 15.2 (a factor of 1.9), and
        // leaves the 47.4 DPS as it was.
        BuySkill(f, 0, 2);
        Assert.Contains("dpsText: DPS: 47.4 | Tap: 15.2", f.Screen);

        Assert.False(f.Game.featuresUnlockManager.isSpellsMenuUnlocked);
        // Buying skill 2001 both unlocks the spells menu and makes spell 1 available.
        BuySkill(f, 0, 2001);
        Assert.True(f.Game.featuresUnlockManager.isSpellsMenuUnlocked);
        Assert.True(f.Game.IsSpellUnlocked(f.Game.spellManager.GetSpellById(1)));

        Assert.False(f.Game.featuresUnlockManager.isCraftingMenuUnlocked);
        BuySkill(f, 1, 3101);
        Assert.True(f.Game.featuresUnlockManager.isCraftingMenuUnlocked);
        // Skill 3101 unlocks crafting and gives Merven his first gear slot.
        Assert.Equal(1, f.Game.companions[1].GetGearSlots());
    }

    [Fact]
    public void GearIsWornInFreeSlotsAndTakenOff()
    {
        using GameFixture f = new GameFixture();
        Companion merven = f.Game.companions[1];
        // Setting the level to 1 counts as a hire without spending gold.
        merven.level = 1;
        Item boots = AddItem(f, 407);
        Item ring = AddItem(f, 404);

        f.Tap("CompanionUI#1", "GearButtonPress");
        Assert.True(f.Game.gearOverlayGO.activeSelf);
        Assert.Contains("gearSlotsText: Merven gear slots: | none", f.Screen);
        // The argument "0" picks the first listed item; with no slot available the equip is
        // refused and only an alert is shown.
        f.Tap("GameManager", "EquipItemButtonPress", "0");
        Assert.Empty(merven.equippedItems);
        Assert.Contains("commonAlertPopupText: No free gear slot.", f.Screen);

        // The skill is activated directly, without paying for it, to give Merven one gear slot.
        merven.ActivateSkill(f.Game.skillManager.GetSkillById(3101));
        // The overlay is opened again before its slot and item texts are read.
        f.Tap("CompanionUI#1", "GearButtonPress");
        Assert.Contains("gearSlotsText: Merven gear slots: | 1. empty", f.Screen);
        Assert.Contains("gearItemsText: Items: | 1. Legendary Boots", f.Screen);
        f.Tap("GameManager", "EquipItemButtonPress", "0");
        Assert.Same(merven, f.Game.GetCompanionWithItemEquipped(boots));
        Assert.Null(f.Game.GetCompanionWithItemEquipped(ring));
        Assert.Contains("gearSlotsText: Merven gear slots: | 1. Legendary Boots", f.Screen);
        // Once worn, the boots leave the item list, so only the ring remains at position 1.
        Assert.Contains("gearItemsText: Items: | 1. Legendary Ring", f.Screen);
        // The boots' 8 % global DPS counts.
        Assert.Contains("dpsText: DPS: 4.3 |", f.Screen);

        // The argument "0" refers to the first filled slot; taking the boots off brings the DPS
        // back to 4.
        f.Tap("GameManager", "UnequipItemButtonPress", "0");
        Assert.Null(f.Game.GetCompanionWithItemEquipped(boots));
        Assert.Contains("dpsText: DPS: 4 |", f.Screen);
    }

    [Fact]
    public void SacredOverlayOpensForTheCompanionWithItsButtonOff()
    {
        using GameFixture f = new GameFixture();
        f.Game.EarnGold(35);
        f.Tap("CompanionUI#1", "LevelUpButtonPress");
        // The sacred button is off while the gear button is on, yet the tap below still opens the
        // overlay for Merven.
        Assert.False(Row(f, 1).sacredButton.interactable);
        Assert.True(Row(f, 1).gearButton.interactable);
        f.Tap("CompanionUI#1", "SacredButtonPress");
        Assert.True(f.Game.sacredOverlayGO.activeSelf);
        Assert.Contains("sacredOverlayText: Merven", f.Screen);
    }

    [Fact]
    public void SkillAndItemModifiersCountInCriticalChanceAndEnemyGold()
    {
        using GameFixture f = new GameFixture();
        Companion trustram = f.Game.companions[0];
        // Skill 3102 is activated before the ring is equipped through the companion directly, so
        // no gear overlay is involved.
        trustram.ActivateSkill(f.Game.skillManager.GetSkillById(3102));
        trustram.EquipItem(AddItem(f, 404));

        // 5 % base, 93 % from the skill and 4 % from the legendary ring: every tap is critical.
        trustram.ActivateSkill(f.Game.skillManager.GetSkillById(1519));
        // At 1000 health, five critical taps of 2 damage each leave 990.
        f.Game.currentEnemy.InitHealth(1000);
        for (int i = 0; i < 5; i++) f.Tap("Enemy");
        Assert.Contains("enemyHpText: 990", f.Screen);

        // 10 % from the skill and 20 % from the ring: 4 gold becomes 5.
        trustram.ActivateSkill(f.Game.skillManager.GetSkillById(3009));
        // Health of 1 makes a single tap kill, so the gold afterwards is exactly the kill reward
        // including the bonuses.
        f.Game.currentEnemy.InitHealth(1);
        f.Tap("Enemy");
        Assert.Equal(5, f.Game.GetGoldAmount());
    }

    [Fact]
    public void RebirthStartsTheRunAgainAndKeepsStonesGemsRunesAndItems()
    {
        using GameFixture f = new GameFixture();
        // Ten kills take the run to level 2, so the reset back to level 1 can be seen.
        for (int i = 0; i < 10; i++) f.KillEnemy();
        Companion merven = f.Game.companions[1];
        // 2499 plus Trustram's level 1 gives the 2500 companion levels the panel shows, and 2500 /
        // 1250 gives the 2 life stones.
        merven.level = 2499;
        merven.ActivateSkill(f.Game.skillManager.GetSkillById(3101));
        Item boots = AddItem(f, 407);
        merven.EquipItem(boots);
        f.Game.EarnGem(7);
        f.Game.EarnRune(3);
        f.Game.buildingManager.GetBuildingById(1).level = 2;

        f.Tap("RebirthUIManager", "OpenRebirthPanel");
        Assert.Contains("nextRebirthText: Companion levels: 2500 | One life stone cost: 1250 | Activate rebirth to get 2 more life stones.", f.Screen);
        f.Tap("RebirthUIManager", "ActivateRebirthButtonPress");

        // A rebirth resets the level, the gold, the companion levels (Trustram back to 1, the
        // others to 0), their skills and their worn items.
        Assert.Equal(1, f.Game.currentLevel);
        Assert.Equal(0, f.Game.GetGoldAmount());
        Assert.Equal(1, f.Game.companions[0].level);
        Assert.All(f.Game.companions.Skip(1), companion => Assert.Equal(0, companion.level));
        Assert.Empty(merven.activatedSkills);
        Assert.Empty(merven.equippedItems);
        // The items stay owned, along with gems, runes, building levels and the rebirth count.
        Assert.Contains(boots, f.Game.itemManager.ownedItems);
        Assert.Equal(7, f.Game.GetGemAmount());
        Assert.Equal(3, f.Game.GetRuneAmount());
        Assert.Equal(2, f.Game.buildingManager.GetBuildingById(1).level);
        Assert.Equal(1, f.Game.rebirthManager.rebirthCount);

        string screen = f.Screen;
        Assert.Contains("currentLifeStonesText: Life stones: 2 | Current DPS boost: 10%", screen);
        Assert.Contains("commonAlertPopupText: You got 2 life stones.", screen);
        Assert.Contains("levelText: Level 1", screen);
        Assert.Contains("enemyHpText: 10", screen);
        Assert.Contains("hireText: Hire companion", screen);
        // The stones' 10 % counts on the tap damage and on a new hire's DPS.
        Assert.Contains("dpsText: DPS: 0 | Tap: 1.1", screen);
        f.Game.EarnGold(35);
        f.Tap("CompanionUI#1", "LevelUpButtonPress");
        // A hire after the rebirth gives Merven 4 × 1.1 = 4.4 DPS.
        Assert.Contains("dpsText: DPS: 4.4 | Tap: 1.1", f.Screen);
    }

    [Fact]
    public void LevelsSkillsWornItemsStonesAndRateFlagSurviveANewStart()
    {
        using GameFixture f = new GameFixture();
        // Level 1250 is worth exactly one life stone, which is the 1 that must still be there
        // after Restart.
        f.Game.companions[1].level = 1250;
        f.Tap("RebirthUIManager", "ActivateRebirthButtonPress");
        f.Game.EarnGold(100000);
        // This hire opens the rate popup, which sets the rated flag that is checked after Restart.
        f.Tap("CompanionUI#4", "LevelUpButtonPress");
        // The level is set again after the rebirth so that the skills below can be bought.
        f.Game.companions[1].level = 8;
        // Skill 3101 goes first because it gives the gear slot the later equip needs.
        BuySkill(f, 1, 3101);
        BuySkill(f, 1, 1270);
        AddItem(f, 404);
        Item boots = AddItem(f, 407);
        f.Tap("CompanionUI#1", "GearButtonPress");
        // The argument "1" picks the second item listed, the boots, since the ring was added
        // first.
        f.Tap("GameManager", "EquipItemButtonPress", "1");
        // Keeps the whole DPS line so the same text can be expected after the reload.
        string dps = f.Screen.Split('\n').First(line => line.Contains("dpsText"));

        f.Restart();
        Companion merven = f.Game.companions[1];
        Assert.Equal(8, merven.level);
        Assert.Equal(1, f.Game.companions[4].level);
        Assert.True(merven.IsSkillActivated(f.Game.skillManager.GetSkillById(1270)));
        Assert.True(merven.IsSkillActivated(f.Game.skillManager.GetSkillById(3101)));
        // The reload creates new item objects, so the boots are found again by generatedId rather
        // than by reference.
        Item loadedBoots = f.Game.itemManager.ownedItems.Single(item => item.generatedId == boots.generatedId);
        // The worn item must be the very instance held in the owned list, not a separate copy.
        Assert.Same(loadedBoots, merven.equippedItems.Single());
        Assert.Same(merven, f.Game.GetCompanionWithItemEquipped(loadedBoots));
        Assert.Null(f.Game.GetCompanionWithItemEquipped(f.Game.itemManager.ownedItems.Single(item => item.id == 404)));
        Assert.Equal(1, f.Game.rebirthManager.lifeStoneOwned);
        Assert.Equal(1, f.Game.rebirthManager.rebirthCount);
        Assert.True(f.Game.isGameRated);
        Assert.Contains(dps, f.Screen);
        Assert.Contains("Level 8", Row(f, 1).levelText.text);
    }
}
