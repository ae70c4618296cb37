/*
 * Tests spells, spell bonuses, blessings, the flying bonus monster and level tutorials through the
 * game fixture. Spells are unlocked by buying the companion skill that carries them. Elapsed time
 * is simulated by moving activation and bonus timestamps back before a short step, so no test
 * waits minutes. ReachLevel leaves the game one kill short of a level so that a single tap crosses
 * it, and Advertisement.testResult decides whether a video counts as finished or skipped.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class SpellTests
{
    /// <summary>Buys the companion skill that unlocks the spell, from its skills overlay.</summary>
    static Spell UnlockSpell(GameFixture f, int spellId)
    {
        // The first companion whose skills unlock the spell is used, and its level is only ever
        // raised to the skill's required level, never lowered.
        Companion companion = f.Game.companions.First(c => c.skills.Any(s => s.unlockSpellId == spellId));
        Skill skill = companion.skills.First(s => s.unlockSpellId == spellId);
        companion.level = Math.Max(companion.level, skill.requiredLevel);
        // The skill's price at that level is earned first, so the buy has the gold it needs.
        f.Game.EarnGold(skill.GetPrice(companion));
        // The skills overlay is opened before a SkillUI row is tapped; rows follow the companion's
        // skill order.
        f.Tap("CompanionUI#" + companion.id, "SkillsButtonPress");
        f.Tap("SkillUI#" + companion.skills.IndexOf(skill), "BuyButtonClicked");
        return f.Game.spellManager.GetSpellById(spellId);
    }

    /// <summary>Kills the last enemy needed on the level before, so the level is reached.</summary>
    static void ReachLevel(GameFixture f, int level)
    {
        // Current and maximum level both become level - 1, and the kill count is one short of that
        // level's target, so tapping an enemy with 1 health finishes the level. The 2.1 s step
        // lets the move to the new level happen.
        f.Game.currentLevel = f.Game.maximumLevelReached = level - 1;
        f.Game.enemyKilledAtCurrentLevel = f.Game.GetCurrentEnemySpawnLocation().enemiesNeedToKill - 1;
        f.Game.currentEnemy.InitHealth(1);
        f.Tap("Enemy");
        f.Step(2.1f);
    }

    /// <summary>
    /// Moving the cast time back by the given seconds makes the spell act as if that much time had
    /// passed.
    /// </summary>
    static void Ago(Spell spell, double seconds) => spell.lastActivatedDateTime = spell.lastActivatedDateTime.AddSeconds(-seconds);

    [Fact]
    public void CastSpellShowsItsIconAndTapsByItself()
    {
        using GameFixture f = new GameFixture();
        Spell spell = UnlockSpell(f, 1);
        // Unlocking the first spell opens tutorial panel 5 and raises the spells menu badge.
        Assert.True(f.Game.tutorialManager.panel5.activeSelf);
        Assert.True(f.Game.menuSpellsButtonGONotification.activeSelf);

        f.Tap("GameManager", "OpenSpellsPanel");
        // The panel lists 13 spells, locked or not.
        Assert.Equal(13, f.Game.spellsPanelGO.GetComponentsInChildren<SpellUI>().Length);
        // 1000 health keeps the enemy alive, so the damage the spell deals can be read from its
        // health text.
        f.Game.currentEnemy.InitHealth(1000);
        f.Tap("SpellUI#0", "CastButtonClicked");
        string screen = f.Screen;
        // Some time passes after the cast, so the patterns accept 39.0 to 40.0 s of run time left
        // and 479.0 to 480.0 s on the button.
        Assert.Matches("activeSpellsBarGO/activeSpellUIPrefab\\(Clone\\)/activeTimeText: (39\\.\\d|40\\.0)s", screen);
        Assert.Contains("Active spells: 1/5", screen);
        Assert.Matches("spellUIPrefab\\(Clone\\)/buttonText: (479\\.\\d|480\\.0)s", screen);

        // Ten taps a second land with no tap of the player's.
        f.Step(1f);
        // Damage over the second, divided by tap damage, gives the number of automatic taps; 9 to
        // 12 allows for step timing.
        Assert.InRange((1000 - double.Parse(f.Game.enemyHpText.text)) / f.Game.GetClickDamage(), 9, 12);
        // Automatic taps are not counted as the player's taps.
        Assert.Equal(0, f.Game.statsManager.GetStat("tapCount"));
    }

    [Fact]
    public void OnlyUnlockedSpellsCastAndASixthGetsTheAlert()
    {
        using GameFixture f = new GameFixture();
        // Spells 1 to 6 are unlocked; row 6 is spell 7, still locked, so casting it does nothing.
        for (int id = 1; id <= 6; id++) UnlockSpell(f, id);
        f.Tap("GameManager", "OpenSpellsPanel");
        f.Tap("SpellUI#6", "CastButtonClicked");
        Assert.False(f.Game.spellManager.GetSpellById(7).isActive);

        // Rows 0 to 4 fill all five active slots.
        for (int i = 0; i < 5; i++) f.Tap("SpellUI#" + i, "CastButtonClicked");
        Assert.Contains("Active spells: 5/5", f.Screen);
        // Spell 6 is unlocked but refused because five spells are active, and only the five bars
        // remain.
        f.Tap("SpellUI#5", "CastButtonClicked");
        Assert.False(f.Game.spellManager.GetSpellById(6).isActive);
        Assert.Contains("commonAlertPopupText: Only 5 spells can be active at the same time!", f.Screen);
        Assert.Equal(5, f.Game.activeSpellsBarGO.GetComponentsInChildren<ActiveSpellUI>().Length);
    }

    [Fact]
    public void SpellRunsForItsTimeThenCoolsDown()
    {
        using GameFixture f = new GameFixture();
        Spell spell = UnlockSpell(f, 2);
        // The DPS is read before the cast; spell 2 raises it by 30%.
        double dps = f.Game.GetDps();
        f.Tap("GameManager", "OpenSpellsPanel");
        f.Tap("SpellUI#1", "CastButtonClicked");
        Assert.Equal(dps * 1.3, f.Game.GetDps(), 6);
        f.Tap("GameManager", "CloseSpellsPanel");
        f.Step(0.3f);

        // Moving the cast 50 s back ends the 50 s run at the next step. The spell then cools down,
        // the DPS returns, and its bar and the menu badge go away.
        Ago(spell, 50);
        f.Step(0.1f);
        Assert.False(spell.isActive);
        Assert.True(spell.isOnCooldown);
        Assert.Equal(dps, f.Game.GetDps(), 6);
        Assert.Empty(f.Game.activeSpellsBarGO.GetComponentsInChildren<ActiveSpellUI>());
        Assert.Contains("Active spells: 0/5", f.Screen);
        Assert.False(f.Game.menuSpellsButtonGONotification.activeSelf);

        // Seven minutes after the cast it may be cast again, and the closed menu shows its badge.
        Ago(spell, 7 * 60 - 50);
        f.Step(0.1f);
        Assert.False(spell.isOnCooldown);
        Assert.True(f.Game.menuSpellsButtonGONotification.activeSelf);
        f.Tap("GameManager", "OpenSpellsPanel");
        Assert.Equal("Cast", f.Game.spellsPanelGO.GetComponentsInChildren<SpellUI>()[1].buttonText.text);
    }

    [Fact]
    public void FinishedVideosRaiseTheBonusesSkippedOnesDoNotAndTheyExpire()
    {
        using GameFixture f = new GameFixture();
        Spell spell = UnlockSpell(f, 2);
        // A skipped video gives no bonus level.
        Advertisement.testResult = ShowResult.Skipped;
        f.Tap("SpellBonusManager", "AddEffectBonus");
        f.Step(0.1f);
        Assert.Equal(0, f.Game.spellBonusManager.effectBonusLevel);

        Advertisement.testResult = ShowResult.Finished;
        // Each finished video adds one level: 20% to spell effects and 25% to spell durations.
        f.Tap("SpellBonusManager", "AddEffectBonus");
        f.Tap("SpellBonusManager", "AddDurationBonus");
        f.Step(0.1f);
        string screen = f.Screen;
        Assert.Contains("effectBonusText: Spell effect bonus: 20%", screen);
        Assert.Contains("effectAddButtonText: Watch a video to add 20% (2 left)", screen);
        Assert.Contains("durationBonusText: Spell duration bonus: 25%", screen);

        // +30% DPS becomes +36%, and 50 seconds become 62.5.
        double dps = f.Game.GetDps();
        f.Tap("GameManager", "OpenSpellsPanel");
        f.Tap("SpellUI#1", "CastButtonClicked");
        Assert.Equal(dps * 1.36, f.Game.GetDps(), 6);
        // The lower bound allows for the time passed since the cast.
        Assert.InRange(spell.GetReminingActiveTime(), 62, 62.5);

        // Setting both bonus timestamps two hours back makes the bonuses expire at the next step,
        // and the running spell falls back to its plain +30%.
        f.Game.spellBonusManager.effectBonusLastAdded = f.Game.spellBonusManager.durationBonusLastAdded = DateTime.Now.AddHours(-2);
        f.Step(0.1f);
        Assert.Equal(0, f.Game.spellBonusManager.effectBonusLevel);
        Assert.Equal(0, f.Game.spellBonusManager.durationBonusLevel);
        Assert.Equal(dps * 1.3, f.Game.GetDps(), 6);
        Assert.Contains("Spell effect bonus: 0%", f.Screen);
    }

    [Fact]
    public void BlessingsPayAtOnceOrStartTheirHiddenSpell()
    {
        using GameFixture f = new GameFixture();
        InGameBonusManager bonus = f.Find<InGameBonusManager>();
        // Companion 1 at level 1 gives a DPS that the DPS blessing can scale.
        f.Game.companions[1].level = 1;
        double dps = f.Game.GetDps();

        // Take shows a blessing, forces its type so the outcome does not rest on chance, and taps
        // it to open its popup.
        void Take(InGameBonusManager.BonusType type)
        {
            bonus.ShowBonus();
            bonus.currenBonusType = type;
            f.Tap("InGameBonusManager", "BonusClicked");
        }

        Take(InGameBonusManager.BonusType.GOLD);
        // The amount is read back from the popup text, which reads "+N gold".
        double gold = double.Parse(bonus.bonusPopupText.text.TrimStart('+').Replace(" gold", ""));
        // A gold blessing is worth 4, 5 or 6 enemies at the maximum level. ActivateNormal pays
        // exactly that onto 0 gold and clears the blessing.
        Assert.Contains(gold / f.Game.GetGoldForEnemyAtMaximumLevel(), new double[] { 4, 5, 6 });
        f.Tap("InGameBonusManager", "ActivateNormal");
        Assert.Equal(gold, f.Game.GetGoldAmount());
        Assert.Equal(InGameBonusManager.BonusState.NO_BONUS, bonus.bonusState);

        Take(InGameBonusManager.BonusType.RUNE);
        f.Tap("InGameBonusManager", "ActivateNormal");
        // Runes come in 1 to 3.
        Assert.InRange(f.Game.GetRuneAmount(), 1, 3);

        // The popup's "no thanks" takes the plain blessing.
        Take(InGameBonusManager.BonusType.KEY_FRAGMENT);
        // Invoking the button's onClick runs whatever is wired to it, here the plain key fragment
        // payout of 1 to 3.
        bonus.bonusPopupNoThanksButtonGo.GetComponent<Button>().onClick.Invoke();
        Assert.InRange(f.Game.keyFragments, 1, 3);

        Take(InGameBonusManager.BonusType.DPS);
        // The DPS blessing starts hidden spell 1000 for +50% DPS over 30 s. It shows in the bonus
        // panel's own container instead of the active spells bar and takes none of the five spell
        // slots.
        Assert.Contains("bonusPopupText: +50% DPS for 30 seconds", f.Screen);
        f.Tap("InGameBonusManager", "ActivateNormal");
        Assert.True(f.Game.spellManager.GetSpellById(1000).isActive);
        Assert.Equal(dps * 1.5, f.Game.GetDps(), 6);
        Assert.Matches("bonusPanelSpellContainerGO/activeSpellUIPrefab\\(Clone\\)/activeTimeText: (29\\.\\d|30\\.0)s", f.Screen);
        Assert.Equal(0, f.Game.spellManager.activatedSpellsCount);

        // No new blessing is offered while its spell runs.
        f.Step(90f);
        Assert.Equal(InGameBonusManager.BonusState.NO_BONUS, bonus.bonusState);
        Assert.False(bonus.bonusPanelGO.activeSelf);
    }

    [Fact]
    public void BlessingPanelComesOnItsTimerAndAWatchedVideoTriplesIt()
    {
        using GameFixture f = new GameFixture();
        InGameBonusManager bonus = f.Find<InGameBonusManager>();
        // Steps one second at a time, at most 200 times, until the panel comes up by itself.
        for (int i = 0; i < 200 && bonus.bonusState != InGameBonusManager.BonusState.PANEL_ACTIVE; i++) f.Step(1f);
        Assert.Contains("bonusPanelText: Blessing", f.Screen);
        // After 10 more seconds the unclicked panel is gone and no blessing is pending.
        f.Step(10f);
        Assert.False(bonus.bonusPanelGO.activeSelf);
        Assert.Equal(InGameBonusManager.BonusState.NO_BONUS, bonus.bonusState);

        bonus.ShowBonus();
        bonus.currenBonusType = InGameBonusManager.BonusType.GOLD;
        f.Tap("InGameBonusManager", "BonusClicked");
        double gold = double.Parse(bonus.bonusPopupText.text.TrimStart('+').Replace(" gold", ""));
        Advertisement.testResult = ShowResult.Skipped;
        // With a skipped video the popup reports the failure, hides the activate-double button and
        // keeps the watch-ad button for another try.
        f.Tap("InGameBonusManager", "WatchAd");
        f.Step(0.1f);
        Assert.True(bonus.bonusPopupDoublingFailedTextGO.activeSelf);
        Assert.False(bonus.bonusPopupActivateDoubleButtonGO.activeSelf);
        Assert.True(bonus.bonusPopupWatchAdButtonGO.activeSelf);

        Advertisement.testResult = ShowResult.Finished;
        // A finished video turns the blessing into a triple one and removes the plain choice.
        f.Tap("InGameBonusManager", "WatchAd");
        f.Step(0.1f);
        Assert.Contains("Triple blessing activated!", f.Screen);
        Assert.False(bonus.bonusPopupNoThanksButtonGo.activeSelf);
        f.Tap("InGameBonusManager", "ActivateDouble");
        // Gold started at 0, so the balance is exactly three times the shown amount.
        Assert.Equal(gold * 3, f.Game.GetGoldAmount());

        bonus.ShowBonus();
        // A tripled tap-damage blessing starts hidden spell 1011, giving 2.5 tap damage.
        bonus.currenBonusType = InGameBonusManager.BonusType.CLICK_DAMAGE;
        f.Tap("InGameBonusManager", "BonusClicked");
        f.Tap("InGameBonusManager", "WatchAd");
        f.Tap("InGameBonusManager", "ActivateDouble");
        Assert.True(f.Game.spellManager.GetSpellById(1011).isActive);
        Assert.Equal(2.5, f.Game.GetClickDamage(), 6);
    }

    [Fact]
    public void FlyingMonsterDiesOnTheSecondTapAndPaysThreeOrFourEnemies()
    {
        using GameFixture f = new GameFixture();
        f.Tap("RandomBonusMonsterManager", "SpawnMonster");
        RandomBonusMonster monster = f.Find<RandomBonusMonster>();
        // The monster spawns 1.8 to 2 units sideways from the enemy spawn point.
        Assert.InRange(Math.Abs(monster.transform.position.x - f.Game.GetCurrentEnemySpawnLocation().transform.position.x), 1.8, 2);

        // The first tap pays nothing. The second kills the monster for 3 or 4 enemies' gold, shows
        // that gold as floating text and counts the kill, and a third tap pays nothing more.
        f.Tap("RandomBonusMonster");
        Assert.Equal(0, f.Game.GetGoldAmount());
        f.Tap("RandomBonusMonster");
        double gold = f.Game.GetGoldAmount();
        Assert.Contains(gold / f.Game.GetGoldForEnemyAtMaximumLevel(), new double[] { 3, 4 });
        Assert.Contains("middleUiGO/goldTextPrefab(Clone): +" + gold, f.Screen);
        Assert.Equal(1, f.Game.statsManager.GetStat("flyingBonusEnemyKilled"));
        f.Tap("RandomBonusMonster");
        Assert.Equal(gold, f.Game.GetGoldAmount());

        // One left alone flies off and is gone after three seconds.
        f.Step(3f);
        f.Tap("RandomBonusMonsterManager", "SpawnMonster");
        f.Step(3.1f);
        Assert.Empty(Engine.FindAll(typeof(RandomBonusMonster)));
    }

    [Fact]
    public void ReachingLevelThreeUnlocksQuestsAndTheFirstKeyTheRewardsWithTheirTutorials()
    {
        using GameFixture f = new GameFixture();
        // Reaching level 3 unlocks the daily quests menu, raises its badge and opens tutorial
        // panel 8. The 0.3 s step lets the panel close before it is checked.
        ReachLevel(f, 3);
        Assert.True(f.Game.featuresUnlockManager.isDailyQuestsMenuUnlocked);
        Assert.True(f.Game.menuDailyQuestsGONotification.activeSelf);
        Assert.Contains("panel8/label: Tutorial", f.Screen);
        f.Tap("TutorialManager", "ClosePanel", "8");
        f.Step(0.3f);
        Assert.False(f.Game.tutorialManager.panel8.activeSelf);

        // The private key drop chance is set to 100 through reflection so the next kill drops a
        // key, which unlocks the rewards menu and opens tutorial panel 4.
        typeof(GameManager).GetField("keyDropChance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(f.Game, 100f);
        f.KillEnemy();
        Assert.True(f.Game.featuresUnlockManager.isRewardsMenuUnlocked);
        Assert.True(f.Game.tutorialManager.panel4.activeSelf);
        f.Tap("TutorialManager", "ClosePanel", "4");
        f.Step(0.3f);
        // A second key after closing does not reopen panel 4.
        f.KillEnemy();
        Assert.False(f.Game.tutorialManager.panel4.activeSelf);
    }

    [Fact]
    public void CardGameAndRebirthTutorialsShowOnlyOnce()
    {
        using GameFixture f = new GameFixture();
        // Levels 20 and 55 open tutorial panels 11 and 10.
        ReachLevel(f, 20);
        ReachLevel(f, 55);
        Assert.True(f.Game.tutorialManager.panel11.activeSelf);
        Assert.True(f.Game.tutorialManager.panel10.activeSelf);
        f.Tap("TutorialManager", "ClosePanel", "11");
        f.Tap("TutorialManager", "ClosePanel", "10");
        f.Tap("RebirthUIManager", "OpenRebirthPanel");
        f.Tap("RebirthUIManager", "ActivateRebirthButtonPress");
        f.Step(0.3f);

        // After the rebirth, reaching 20 and 55 again opens neither panel and leaves the rebirth
        // badge off.
        ReachLevel(f, 20);
        ReachLevel(f, 55);
        Assert.False(f.Game.tutorialManager.panel11.activeSelf);
        Assert.False(f.Game.tutorialManager.panel10.activeSelf);
        Assert.False(f.Game.menuRebirthGONotification.activeSelf);
    }

    [Fact]
    public void SpellsAndBonusesSurviveARestart()
    {
        using GameFixture f = new GameFixture();
        // Spell 1 is cast before the bonuses are bought; after the restart it shows 49 to 50 s
        // left, which matches its 40 s run times the 25% duration bonus, 40 × 1.25 = 50.
        UnlockSpell(f, 1);
        f.Tap("GameManager", "OpenSpellsPanel");
        f.Tap("SpellUI#0", "CastButtonClicked");
        f.Tap("SpellBonusManager", "AddEffectBonus");
        f.Tap("SpellBonusManager", "AddDurationBonus");
        f.Step(0.1f);
        // The panel 9 flag is set by hand so its saving can be checked.
        f.Game.tutorialManager.isPanel9Showed = true;

        f.Restart();
        Spell spell = f.Game.spellManager.GetSpellById(1);
        Assert.True(spell.isActive && spell.isOnCooldown);
        string screen = f.Screen;
        Assert.Matches("activeSpellsBarGO/activeSpellUIPrefab\\(Clone\\)/activeTimeText: (49\\.\\d|50\\.0)s", screen);
        Assert.Contains("Active spells: 1/5", screen);
        Assert.Contains("Spell effect bonus: 20%", screen);
        Assert.Contains("Spell duration bonus: 25%", screen);
        Assert.True(f.Game.tutorialManager.isPanel9Showed);
        // With 1000 health and one second stepped, the restored spell keeps tapping and takes more
        // than 10 health.
        f.Game.currentEnemy.InitHealth(1000);
        f.Step(1f);
        Assert.True(double.Parse(f.Game.enemyHpText.text) < 990);
    }
}
