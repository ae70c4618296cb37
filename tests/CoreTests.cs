/*
 * Covers the core loop through the same GameFixture: the starting screen, tapping and killing
 * enemies for gold, advancing after ten kills, a boss timer sending the player back a level,
 * saving across Restart, refusing edited save files, critical taps, refused spending, settings
 * that persist, and a popup reopened while it is closing. Each test works on a fresh fixture and
 * reads game fields or the Screen text.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class CoreTests
{
    [Fact]
    public void GameStartsShowingLevelGoldAndEnemyHealth()
    {
        using GameFixture f = new GameFixture();
        string screen = f.Screen;
        Assert.Contains("levelText: Level 1", screen);
        Assert.Contains("goldText: 0", screen);
        Assert.Contains("enemyHpText: 10", screen);
        Assert.NotNull(f.Game.currentEnemy);
    }

    [Fact]
    public void TapsHurtAndKillTheEnemyWhichPaysGold()
    {
        using GameFixture f = new GameFixture();
        f.Tap("Enemy");
        // The regex accepts 9 or 8 because the first tap deals 1 damage, or 2 on a critical.
        Assert.Matches("enemyHpText: [89]\\b", f.Screen);
        f.KillEnemy();
        // A kill of a level 1 enemy pays 4 gold, counts as 1 of the 10 kills needed, and brings a
        // new enemy at full health of 10.
        Assert.Equal(4, f.Game.GetGoldAmount());
        Assert.Contains("goldText: 4", f.Screen);
        Assert.Contains("killsText: 1/10", f.Screen);
        Assert.Contains("enemyHpText: 10", f.Screen);
    }

    [Fact]
    public void EnoughKillsAdvanceTheLevel()
    {
        using GameFixture f = new GameFixture();
        // Nine kills keep the player on level 1; the tenth moves to level 2, where enemies have 15
        // health.
        for (int i = 0; i < 9; i++) f.KillEnemy();
        Assert.Equal(1, f.Game.currentLevel);
        f.KillEnemy();
        Assert.Equal(2, f.Game.currentLevel);
        Assert.Equal(2, f.Game.maximumLevelReached);
        Assert.Contains("levelText: Level 2", f.Screen);
        Assert.Contains("enemyHpText: 15", f.Screen);
    }

    [Fact]
    public void BossThatOutlastsItsTimerFailsAndSendsThePlayerBack()
    {
        using GameFixture f = new GameFixture();
        f.Game.currentLevel = 5;
        f.Game.maximumLevelReached = 5;
        f.Game.currentEnemy.PlayerGoToNextLevel();
        f.Game.SpawnEnemy();
        Enemy boss = f.Game.currentEnemy;
        // After 29 seconds the boss is still alive and the level is unchanged; two more seconds
        // pass its time limit and the player drops to level 4.
        f.Step(29);
        Assert.Equal(5, f.Game.currentLevel);
        f.Step(2);
        Assert.Equal(4, f.Game.currentLevel);
        // Unity's == on a destroyed object compares as null, so the boss is either already gone or
        // shown leaving below y 0.
        Assert.True(boss == null || boss.transform.position.y < 0);
        f.Step(2.5f);
        Assert.True(boss == null);
        Assert.True(f.Game.nextLevelArrowGO.activeSelf);
        // Back on level 4 the kills no longer advance, until the arrow is tapped.
        f.KillEnemy();
        Assert.Equal(4, f.Game.currentLevel);
        f.Tap("GameManager", "NextLevelButtonPress");
        Assert.Equal(5, f.Game.currentLevel);
        Assert.Contains("bossTimerText: 30", f.Screen);
    }

    [Fact]
    public void QuitAndNewStartRestoreGoldLevelAndCompanions()
    {
        using GameFixture f = new GameFixture();
        for (int i = 0; i < 10; i++) f.KillEnemy();
        f.Game.EarnGold(100);
        f.Tap("CompanionUI#1", "LevelUpButtonPress");
        // The gold left after the hire is recorded so the reload can be compared with it exactly.
        double gold = f.Game.GetGoldAmount();
        f.Restart();
        Assert.Equal(gold, f.Game.GetGoldAmount());
        Assert.Equal(2, f.Game.currentLevel);
        Assert.Equal(1, f.Game.companions[1].level);
        Assert.Contains("levelText: Level 2", f.Screen);
    }

    [Fact]
    public void EditedOrBrokenSaveIsRefused()
    {
        using GameFixture f = new GameFixture();
        f.Game.EarnGold(500);
        f.Restart();
        Assert.Equal(500, f.Game.GetGoldAmount());

        string path = Path.Combine(f.dataDir, "savedGame.gd");
        // The quit comes before the file is edited, so the edit lands in the saved file that the
        // next Start reads.
        Engine.SendApplicationQuit();
        File.WriteAllText(path, File.ReadAllText(path).Replace("\"goldAmount\":500.0", "\"goldAmount\":900000.0"));
        f.Start();
        // The edited gold no longer matches the stored hash, so the save is refused and the game
        // starts fresh with 0 gold.
        Assert.Equal(0, f.Game.GetGoldAmount());

        File.WriteAllText(path, "not json");
        File.WriteAllText(Path.Combine(f.dataDir, "savedGameHash.gd"), "x");
        // A save that is not JSON, paired with an arbitrary hash file, is reported as invalid.
        Assert.False(SaveManager.IsValidSave());
    }

    [Fact]
    public void CriticalTapDoublesTheDamage()
    {
        // At the base 5 % chance the seeded first tap is not critical: one damage.
        using GameFixture f = new GameFixture();
        f.Game.currentEnemy.InitHealth(1000);
        f.Tap("Enemy");
        Assert.Contains("enemyHpText: 999", f.Screen);
        // An item worn adding 95 % makes every tap critical: two.
        f.Game.companions[0].baseGearSlots = 1;
        f.Game.companions[0].EquipItem(new Item { criticalClickChanceModifier = 95 });
        f.Tap("Enemy");
        // 5 % base plus 95 % from the item makes every tap critical: 999 − 2 = 997.
        Assert.Contains("enemyHpText: 997", f.Screen);
    }

    [Fact]
    public void SpendingMoreThanOwnedChangesNothing()
    {
        using GameFixture f = new GameFixture();
        f.Game.EarnGold(10);
        f.Game.EarnRune(3);
        // A spend larger than the amount held returns false and leaves both amounts unchanged.
        Assert.False(f.Game.SpendGold(11));
        Assert.False(f.Game.SpendRune(4));
        Assert.Equal(10, f.Game.GetGoldAmount());
        Assert.Equal(3, f.Game.GetRuneAmount());
        Assert.True(f.Game.SpendGold(10));
        Assert.Equal(0, f.Game.GetGoldAmount());
    }

    [Fact]
    public void SettingsAreKeptAndAppliedOnTheNextStart()
    {
        using GameFixture f = new GameFixture();
        GameSettingsManager settings = f.Find<GameSettingsManager>();
        settings.soundToggle.isOn = false;
        settings.musicToggle.isOn = false;
        // The dropdown's third entry is the 30 fps limit checked after Restart.
        settings.fpsLimitDropdown.value = 2;
        f.Restart();
        settings = f.Find<GameSettingsManager>();
        Assert.False(settings.soundToggle.isOn);
        Assert.False(settings.musicToggle.isOn);
        Assert.Equal(30, Application.targetFrameRate);
        Assert.True(AudioManager.instance.clickSource.mute);
        Assert.False(AudioManager.instance.musicSource.isPlaying);
    }

    [Fact]
    public void PopupReopenedWhileClosingStaysOpen()
    {
        using GameFixture f = new GameFixture();
        f.Game.OpenCommonAlertPopup("first");
        f.Tap("GameManager", "CloseCommonAlertPopup");
        f.Game.OpenCommonAlertPopup("second");
        // The second open comes before the close has finished, and after the wait the popup must
        // still be open showing the new text.
        f.Step(0.5f);
        Assert.True(f.Game.commonAlertPopupGO.activeSelf);
        Assert.Contains("commonAlertPopupText: second", f.Screen);
        f.Tap("GameManager", "CloseCommonAlertPopup");
        f.Step(0.5f);
        Assert.False(f.Game.commonAlertPopupGO.activeSelf);
    }
}
