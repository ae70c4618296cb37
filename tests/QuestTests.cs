/*
 * Drives the daily quest, achievement, building, companion quest and leaderboard code through a
 * GameFixture. It taps named objects and methods, steps time, and then reads fields, stats and the
 * rendered screen text. Each test builds its own fixture in a using block, so tests share no game
 * state. The helpers turn achievement ids into row indices, capture what the game prints to the
 * console, and force a single kill at a chosen level. Tests that call Restart save state first and
 * compare it with what the new GameManager reads back.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;
using Xunit;
using QuestType = DailyQuestManager.QuestType;

public class QuestTests
{
    /// <summary>
    /// The index is the position of the matching AchievementUI in Engine.FindAll's order, which is
    /// the n in "AchievementUI#n" tap targets; FindIndex gives -1 when no row shows that id.
    /// </summary>
    static int AchievementRow(int id) => Engine.FindAll(typeof(AchievementUI)).FindIndex(c => ((AchievementUI)c).achievement.id == id);

    /// <summary>
    /// Taps Claim on the row that shows the achievement, so a test can name achievements by id
    /// instead of by row.
    /// </summary>
    static void ClaimAchievement(GameFixture f, int id) => f.Tap("AchievementUI#" + AchievementRow(id), "Claim");

    /// <summary>What the scripts log while the taps run, as the start prints it.</summary>
    static string Logged(Action taps)
    {
        // The old writer is kept so the finally block restores it even when a tap throws;
        // otherwise later output would go into this StringWriter.
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try { taps(); } finally { Console.SetOut(console); }
        return log.ToString();
    }

    /// <summary>Moves the play to that level and kills one enemy there with a tap.</summary>
    static void KillAtLevel(GameFixture f, int level)
    {
        // The level is set before PlayerGoToNextLevel and SpawnEnemy run, so the new enemy belongs
        // to that level. Its health of 1 makes the single KillEnemy enough, and the 0.1 s step
        // advances the game once between the spawn and the kill.
        f.Game.currentLevel = level;
        f.Game.currentEnemy.PlayerGoToNextLevel();
        f.Game.SpawnEnemy();
        f.Game.currentEnemy.InitHealth(1);
        f.Step(0.1f);
        f.KillEnemy();
    }

    [Fact]
    public void QuestPanelShowsThreeQuestsWhoseProgressFollowsTapsAndKills()
    {
        using GameFixture f = new GameFixture();
        // The quests menu is unlocked first so the kill below can raise the quest badge, and the
        // three quest types and targets are fixed so the expected fill amounts are known.
        f.Game.featuresUnlockManager.SetQuestsMenuToUnlocked();
        DailyQuest quest = f.Game.dailyQuestManager.currentDailyQuest;
        quest.quest1Type = QuestType.CLICK_TIMES;
        quest.quest1RequiredAmount = 3;
        quest.quest2Type = QuestType.KILL_ENEMY;
        quest.quest2RequiredAmount = 2;
        quest.quest3Type = QuestType.COLLECT_GOLD;
        quest.quest3RequiredAmount = 100;
        quest.minLevel = 1;

        f.KillEnemy();
        Assert.True(f.Game.menuDailyQuestsGONotification.activeSelf);
        // Opening the panel clears the badge.
        f.Tap("GameManager", "OpenDailyQuestsPanel");
        Assert.False(f.Game.menuDailyQuestsGONotification.activeSelf);
        string screen = f.Screen;
        Assert.Contains("quest1Name: Tap on emeny 3 times", screen);
        Assert.Contains("quest2Name: Kill 2 enemy at level 1 or higher", screen);
        Assert.Contains("quest3Name: Collect 100 gold", screen);
        Assert.Contains("rewardChestRarityText: Rare chest", screen);
        // Only hours and minutes are checked because the seconds keep moving while the test runs:
        // the quest window is two hours and the day twenty-four.
        Assert.Contains("nextQuestCountdownTimeText: Next quest in: 01:59:", screen);
        Assert.Contains("nextDayCountdownTimeText: Time left: 23:59:", screen);

        DailyQuestUIManager panel = f.Find<DailyQuestUIManager>();
        // After one kill at level 1, quest 1 is already full, quest 2 reads 1/2 = 0.5, and quest 3
        // reads 4/100 = 0.04 because a level 1 enemy pays 4 gold.
        Assert.Equal(1, panel.quest1Image.fillAmount);
        Assert.Equal(0.5f, panel.quest2Image.fillAmount);
        Assert.Equal(0.04f, panel.quest3Image.fillAmount);
        // A second kill brings quest 2 to 2/2 = 1 and quest 3 to 8/100 = 0.08, so the bars follow
        // progress while the panel stays open.
        f.KillEnemy();
        Assert.Equal(1, panel.quest2Image.fillAmount);
        Assert.Equal(0.08f, panel.quest3Image.fillAmount);
    }

    [Fact]
    public void KillQuestsCountFromTheirMinimumLevelAndKillStatsByEnemyType()
    {
        using GameFixture f = new GameFixture();
        DailyQuest quest = f.Game.dailyQuestManager.currentDailyQuest;
        quest.quest1Type = QuestType.KILL_ENEMY;
        quest.quest2Type = QuestType.KILL_BOSS;
        // With minLevel 5, the kills at levels 1 and 3 must not count toward quest 1.
        quest.minLevel = 5;

        f.KillEnemy();
        KillAtLevel(f, 3);
        Assert.Equal(0, quest.quest1CollectedAmount);
        // The level 3 kill still counts as an elite kill even though the quest ignores it.
        Assert.Equal(1, f.Game.statsManager.GetStat("statEliteKilled"));

        KillAtLevel(f, 5);
        // The level 5 kill counts for both quests, so it is a boss kill; statEnemyKilled counts
        // all three kills, at levels 1, 3 and 5.
        Assert.Equal(1, quest.quest1CollectedAmount);
        Assert.Equal(1, quest.quest2CollectedAmount);
        Assert.Equal(3, f.Game.statsManager.GetStat("statEnemyKilled"));
        Assert.Equal(1, f.Game.statsManager.GetStat("statBossKilled"));
    }

    [Fact]
    public void GemsCompleteOrReplaceQuestsAndTheClaimPaysTheChestAndPostsTheCount()
    {
        using GameFixture f = new GameFixture();
        DailyQuestManager quests = f.Game.dailyQuestManager;
        // 29 gems pay for three completions at 3 gems each, leaving 29 - 9 = 20, and then one
        // 20-gem new quest, leaving 0.
        f.Game.EarnGem(29);
        // A claim before the quests are done pays nothing and leaves the completed count at 0.
        f.Tap("DailyQuestUIManager", "ClaimReward");
        Assert.Equal(0, f.Game.statsManager.GetStat("statDailyQuestCompleted"));

        for (int i = 1; i <= 3; i++) f.Tap("DailyQuestUIManager", "CompleteByGems", i.ToString());
        Assert.Equal(20, f.Game.GetGemAmount());
        DailyQuest claimed = quests.currentDailyQuest;
        ChestReward chest = quests.currentChestReward;
        // The expected totals are taken before the claim: current gold and runes plus every GOLD
        // and RUNE item in the chest.
        double gold = f.Game.GetGoldAmount() + chest.chestContents.Where(c => c.type == ChestContent.Type.GOLD).Sum(c => c.amount);
        double runes = f.Game.GetRuneAmount() + chest.chestContents.Where(c => c.type == ChestContent.Type.RUNE).Sum(c => c.amount);

        // The leaderboard post only shows up as console output, so both taps run inside Logged.
        string log = Logged(() =>
        {
            f.Tap("DailyQuestUIManager", "ClaimReward");
            f.Tap("GooglePlayManager", "ShowLeaderboard");
        });
        // The popup repeats the chest description, with its line breaks shown as " | " in the
        // screen text.
        Assert.Contains("chestRewardPopupText: " + chest.GetRewardDescription().Replace("\n", " | "), f.Screen);
        Assert.Equal(gold, f.Game.GetGoldAmount());
        Assert.Equal(runes, f.Game.GetRuneAmount());
        Assert.Equal(1, f.Game.statsManager.GetStat("statDailyQuestCompleted"));
        Assert.Contains("YOUR_LEADERBOARD_ID_DAILY_QUEST: 1", log);
        Assert.Contains("questCompletedCountText: Quests completed: 1", f.Screen);
        // A claim replaces the current quest with a new object.
        Assert.NotSame(claimed, quests.currentDailyQuest);

        DailyQuest before = quests.currentDailyQuest;
        f.Tap("DailyQuestUIManager", "GetNewQuestForGems");
        Assert.NotSame(before, quests.currentDailyQuest);
        // The new quest cost all 20 remaining gems.
        Assert.Equal(0, f.Game.GetGemAmount());

        before = quests.currentDailyQuest;
        // With no gems left, both the new-quest purchase and the gem completion are refused. The
        // not-enough-gems popup opens, the quest object stays the same and quest 1 stays
        // uncompleted.
        f.Tap("DailyQuestUIManager", "GetNewQuestForGems");
        f.Tap("DailyQuestUIManager", "CompleteByGems", "1");
        Assert.True(f.Game.notEnoughGemPopupGO.activeSelf);
        Assert.Same(before, quests.currentDailyQuest);
        Assert.False(before.quest1CompletedByGems);
    }

    [Fact]
    public void AchievementsShowProgressRaiseTheBadgeAndPayTheirGemsOnce()
    {
        using GameFixture f = new GameFixture();
        // Every achievement has exactly one row on the panel.
        Assert.Equal(f.Game.achievementManager.achievements.Count, Engine.FindAll(typeof(AchievementUI)).Count);
        // After 13 kills, the 1.1 s step lets the badges on the achievements button and the
        // settings menu come up.
        for (int i = 0; i < 13; i++) f.KillEnemy();
        f.Step(1.1f);
        Assert.True(f.Game.achievementsButtonNotificationImage.activeSelf);
        Assert.True(f.Game.menuSettingsGONotification.activeSelf);

        f.Tap("GameManager", "OpenAchievementsPanel");
        // Opening the panel clears the button badge.
        Assert.False(f.Game.achievementsButtonNotificationImage.activeSelf);
        // Achievement 10 is complete after 13 kills, while achievement 40 counts the same kills
        // toward 50.
        Assert.Equal("Progress: Completed", f.Find<AchievementUI>(AchievementRow(10)).progressText.text);
        Assert.Equal("Progress: 13/50", f.Find<AchievementUI>(AchievementRow(40)).progressText.text);
        ClaimAchievement(f, 10);
        ClaimAchievement(f, 10);
        // The second claim of the same achievement pays nothing, so only 1 gem is held.
        Assert.Equal(1, f.Game.GetGemAmount());
        Assert.Contains("gemText: 1", f.Screen);

        // These are the stats behind the achievements after 13 kills: 55 gold collected, level 2
        // reached, and at least 10 tap damage per kill.
        Assert.Equal(55, f.Game.statsManager.GetStat("goldCollected"));
        Assert.Equal(2, f.Game.statsManager.GetStat("maximumLevelReached"));
        Assert.True(f.Game.statsManager.GetStat("statTapDamageDealt") >= 13 * 10);

        // A device that writes decimals with a comma reads the gold targets the same.
        CultureInfo culture = CultureInfo.CurrentCulture;
        // The culture is restored in finally so a failing assert does not leave later code parsing
        // with commas.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        // A fresh AchievementManager builds its list under this culture, so the target of
        // achievement 13 must still read as 410000.
        try { Assert.Equal(4.1e5, new AchievementManager().achievements.Single(a => a.id == 13).amountToCollect); }
        finally { CultureInfo.CurrentCulture = culture; }
    }

    [Fact]
    public void AchievementsThatOnceSharedAnIdPayBothRewards()
    {
        using GameFixture f = new GameFixture();
        // Gold and the enemy and elite counts are set high enough that all six achievements are
        // complete without playing.
        f.Game.EarnGold(3e20);
        f.Game.statsManager.SetStat("statEnemyKilled", 200);
        f.Game.statsManager.SetStat("statEliteKilled", 30);
        foreach (int id in new[] { 15, 18, 40, 41, 45, 46 }) ClaimAchievement(f, id);
        // Each of the six ids pays on its own: 3 + 3 + 1 + 1 + 1 + 1 = 10 gems.
        Assert.Equal(3 + 3 + 1 + 1 + 1 + 1, f.Game.GetGemAmount());
    }

    [Fact]
    public void BuildingsCostRunesAndStayLockedUntilTheirLevel()
    {
        using GameFixture f = new GameFixture();
        // Row 0 is the Town Hall and row 1 the Mill, which starts locked with no buy button.
        BuildingUI townHall = f.Find<BuildingUI>(0), mill = f.Find<BuildingUI>(1);
        Assert.True(mill.lockImageGO.activeSelf);
        Assert.False(mill.buyButtonGO.activeSelf);
        // With no runes the purchase fails and the level stays 0.
        f.Tap("BuildingUI#0", "BuyButtonClicked");
        Assert.Equal(0, townHall.building.level);

        f.Game.EarnRune(3);
        // 3 runes buy level 1 for 2, leaving 1. That rune is not enough for the next level, so the
        // button is disabled.
        f.Tap("BuildingUI#0", "BuyButtonClicked");
        Assert.Equal(1, townHall.building.level);
        Assert.Equal(1, f.Game.GetRuneAmount());
        Assert.Equal("Level 1", townHall.levelText.text);
        Assert.Equal("Current effect: 2.0%", townHall.currentEffect.text);
        Assert.False(townHall.buyButtonGO.GetComponent<UnityEngine.UI.Button>().interactable);

        // Reaching level 7 opens the Mill, which needs level 8.
        f.Game.maximumLevelReached = 6;
        // Nine kills are already counted at level 6, so the one kill there moves the maximum level
        // to 7 and unlocks the Mill.
        f.Game.enemyKilledAtCurrentLevel = 9;
        KillAtLevel(f, 6);
        Assert.Equal(7, f.Game.maximumLevelReached);
        Assert.False(mill.lockImageGO.activeSelf);
        Assert.True(mill.buyButtonGO.activeSelf);
    }

    [Fact]
    public void EveryBuildingHasTheEffectItsDescriptionNames()
    {
        using GameFixture f = new GameFixture();
        // Hiring companion 1 gives the DPS that the buildings scale. A maximum level of 50 and
        // 1000 runes let rows 2 to 7 each be bought once.
        f.Game.EarnGold(35);
        f.Tap("CompanionUI#1", "LevelUpButtonPress");
        f.Game.maximumLevelReached = 50;
        f.Game.EarnRune(1000);
        for (int i = 2; i < 8; i++) f.Tap("BuildingUI#" + i, "BuyButtonClicked");

        // Stables 15, Tavern 6, Inn 5, Well 5, Church 10, Warehouse 2, grown by 1.22 at level 1.
        string[] effects = { "18", "7", "6", "6", "12", "2" };
        // Each row's text is compared with the whole-number value in the effects array.
        for (int i = 2; i < 8; i++) Assert.Equal("Current effect: " + effects[i - 2] + ".0%", f.Find<BuildingUI>(i).currentEffect.text);
        // With the buildings bought, the hired companion's 4 DPS reads 4.1.
        Assert.Contains("dpsText: DPS: 4.1", f.Screen);
        // The critical chance is 5 plus the 12 shown by the row 6 building.
        Assert.Equal(5 + 12, f.Game.GetCriticalClickChance());
    }

    [Fact]
    public void CompanionsAtLevelTenAreOfferedAQuestAtStart()
    {
        using GameFixture f = new GameFixture();
        // No companion quest is offered at the start.
        CompanionQuestUIManager companionQuests = f.Find<CompanionQuestUIManager>();
        Assert.Empty(companionQuests.companionQuests);
        f.Game.EarnGold(1000);
        // Nine level-ups take companion 0 from 1 to 10.
        for (int i = 0; i < 9; i++) f.Tap("CompanionUI#0", "LevelUpButtonPress");
        Assert.Equal(10, f.Game.companions[0].level);

        // Offers are made when the game starts, so the level 10 companion gets one only after
        // Restart.
        f.Restart();
        CompanionQuest quest = Assert.Single(f.Find<CompanionQuestUIManager>().companionQuests);
        Assert.Equal(0, quest.companionId);
        // The price lies between 10 and 50 times the gold an enemy pays at the maximum level.
        Assert.InRange(quest.questPrice, 10 * f.Game.GetGoldForEnemyAtMaximumLevel(), 50 * f.Game.GetGoldForEnemyAtMaximumLevel());
    }

    [Fact]
    public void PlayerIsSignedInAndANewMaximumLevelIsPosted()
    {
        using GameFixture f = new GameFixture();
        // The player is signed in as soon as the fixture starts.
        Assert.True(f.Find<GooglePlayManager>().isUserAuthenticated);
        // Ten kills reach level 2, which ShowLeaderboard prints as the level score.
        for (int i = 0; i < 10; i++) f.KillEnemy();
        string log = Logged(() => f.Tap("GooglePlayManager", "ShowLeaderboard"));
        Assert.Contains("YOUR_LEADERBOARD_ID_LEVEL: 2", log);
    }

    [Fact]
    public void QuestsAchievementsBuildingsAndStatsSurviveANewStart()
    {
        using GameFixture f = new GameFixture();
        DailyQuestManager quests = f.Game.dailyQuestManager;
        // 12 gems pay 9 for the three completions and 3 for completing quest 2 of the next quest;
        // the 2 runes buy the Town Hall.
        f.Game.EarnGem(12);
        f.Game.EarnRune(2);
        f.Game.EarnGold(50);
        for (int i = 1; i <= 3; i++) f.Tap("DailyQuestUIManager", "CompleteByGems", i.ToString());
        f.Tap("DailyQuestUIManager", "ClaimReward");
        f.Tap("DailyQuestUIManager", "CompleteByGems", "2");
        f.Tap("BuildingUI#0", "BuyButtonClicked");
        ClaimAchievement(f, 10);
        f.KillEnemy();
        // The quest and the stats are kept as JSON because Restart builds new objects, so only
        // their values can be compared.
        string quest = JsonConvert.SerializeObject(quests.currentDailyQuest);
        DateTime questStart = quests.currentDailyQuestStartedAt, dayStart = quests.currentDayStartedAt;
        string stats = JsonConvert.SerializeObject(f.Game.statsManager.statDictionary);

        f.Restart();
        quests = f.Game.dailyQuestManager;
        Assert.Equal(quest, JsonConvert.SerializeObject(quests.currentDailyQuest));
        Assert.True(quests.currentDailyQuest.quest2CompletedByGems);
        Assert.Equal(questStart, quests.currentDailyQuestStartedAt);
        Assert.Equal(dayStart, quests.currentDayStartedAt);
        // The claim made before the restart still counts toward the day.
        Assert.Equal(1, quests.questsCompletedAtCurrentDay);
        Assert.Equal(stats, JsonConvert.SerializeObject(f.Game.statsManager.statDictionary));
        Assert.Equal(new[] { 10 }, f.Game.achievementManager.completedAchievements);
        // The Town Hall is row 0 on screen but id 1 in the building manager.
        Assert.Equal(1, f.Game.buildingManager.GetBuildingById(1).level);
        Assert.Contains("currentEffect: Current effect: 2.0%", f.Screen);
    }
}
