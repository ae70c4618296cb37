/*
 * Runs the game scene: Awake builds the plain managers, restores a save through LoadGame or starts
 * a first run, fills the companion, spell and building rows and spawns the first enemy. Each
 * Update hurts the current enemy by the summed DPS, fires spell auto-attacks, counts down a boss
 * timer and ticks quests once a second. A kill goes through EnemyDead into gold, stats, quest
 * progress, drop rolls and the level step, then a delayed SpawnEnemy; a failed boss leaves the
 * player farming until the next-level arrow is pressed. Currencies change only through the Earn
 * and Spend methods, and SaveGame writes them with every manager's state into one SaveData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.U2D;
using UnityEngine.UI;

/// <summary>
/// Scene singleton of the game scene: builds the plain managers, runs the enemy and level loop,
/// keeps the currencies and saves and restores the game.
/// </summary>
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set first thing in Awake, so code called during Awake can already reach the scene's
    /// GameManager through this field.
    /// </summary>
    public static GameManager instance;

    #region Managers
    public SkillManager skillManager;
    /// <summary>
    /// Only the list is kept from the CompanionManager built in Awake; Rebirth builds a second one
    /// just to read starting levels.
    /// </summary>
    public List<Companion> companions;
    public StatsManager statsManager;
    public RebirthManager rebirthManager;
    public SpellManager spellManager;
    public ItemManager itemManager;
    public KeyManager keyManager;
    public ChestRewardManager chestRewardManager;
    public GemShopManager gemShopManager;
    public BuildingManager buildingManager;
    public AchievementManager achievementManager;
    public DailyQuestManager dailyQuestManager;

    public CardGameManager cardGameManager;
    public CardGameMenuManager cardGameMenuManager;
    public FeaturesUnlockManager featuresUnlockManager;
    public SpellBonusManager spellBonusManager;
    public GemShopUIManager gemShopUIManager;
    public IAPManager iapManager;
    public GooglePlayManager googlePlayManager;
    public MagicForgeManager magicForgeManager;
    public TutorialManager tutorialManager;
    public DailyRewardManager dailyRewardManager;
    public ChestRewardsUIManager chestRewardsUIManager;
    public AchievementUIManager achievementUIManager;
    public DailyQuestUIManager dailyQuestUIManager;
    public CompanionQuestUIManager companionQuestUIManager;
    #endregion

    #region Scene references
    public Camera mainCamera;
    public List<EnemySpawnLocation> enemySpawnLocations;
    public List<GameObject> enemyPrefabs;

    public SpriteAtlas atlasAvatars;
    public SpriteAtlas atlasSkills;
    public SpriteAtlas atlasItems;
    public SpriteAtlas atlasCommon;

    public Text goldText, gemText, runeText, dpsText, levelText, areaText, killsText, bossTimerText;
    public Text enemyHpText;
    public Image enemyHpFill;
    public GameObject nextLevelArrowGO;

    public GameObject commonAlertPopupGO;
    public Text commonAlertPopupText;
    public Image commonAlertPopupIcon;
    public GameObject chestRewardPopupGO;
    public Image chestRewardPopupImage;
    public Text chestRewardPopupText;
    public GameObject notEnoughGemPopupGO;
    public GameObject rateGamePopupGO;

    public GameObject middleUiGO;
    public GameObject goldParticlePrefab;
    public GameObject goldTextPrefab;
    public GameObject chestDropPrefab;

    public GameObject companionsParentGO;
    public GameObject companionUIPrefab;
    public Text companionBuyMultiplierText;
    public GameObject skillsOverlayGO;
    public GameObject skillsParentGO;
    public GameObject skillUIPrefab;
    public Text companionSkillOverlayDpsText;
    public GameObject gearOverlayGO;
    public Text gearSlotsText;
    public Text gearItemsText;
    public GameObject sacredOverlayGO;
    public Text sacredOverlayText;

    public GameObject spellsPanelGO;
    public GameObject spellsParentGO;
    public GameObject spellUIPrefab;
    public GameObject activeSpellsBarGO;
    public GameObject activeSpellUIPrefab;

    public GameObject buildingsParentGO;
    public GameObject buildingUIPrefab;

    public GameObject dailyQuestsPanelGO;
    public GameObject cardGamePanelGO;

    public GameObject menuSpellsButtonGONotification;
    public GameObject menuRewardsAndQuestsGONotification;
    public GameObject menuGemShopGONotification;
    public GameObject menuCraftingButtonGONotification;
    public GameObject menuRebirthGONotification;
    public GameObject menuDailyQuestsGONotification;
    public GameObject menuSettingsGONotification;
    public GameObject achievementsButtonNotificationImage;
    #endregion

    #region Game state
    /// <summary>
    /// Levels start at 1, and every level-indexed lookup subtracts one before taking the modulo
    /// over the spawn locations or prefabs.
    /// </summary>
    public int currentLevel = 1;
    public int maximumLevelReached = 1;
    /// <summary>
    /// Kills at the current level; EnemyDead compares it with the location's enemiesNeedToKill, and
    /// GoToLevel, BossFailed and Rebirth reset it to 0.
    /// </summary>
    public int enemyKilledAtCurrentLevel = 0;

    private double goldAmount;
    private double allTimeGoldAmount;
    private double runeAmount;
    public double allTimeRuneAmount;
    private double gemAmount;
    private double allTimeGemAmount;
    public double allTimeChestAmount;
    public double allTimeKeyAmount;

    /// <summary>
    /// Chests that were picked up but not yet opened; CollectDroppedChest appends to it and
    /// SaveGame stores the list itself.
    /// </summary>
    public List<ChestReward> droppedChestRewards = new List<ChestReward>();
    public List<Key> droppedKeys = new List<Key>();
    public int keyFragments;
    public int cardTokens;
    /// <summary>
    /// True while a dropped chest waits on screen; RollDrops rolls no new chest until
    /// CollectDroppedChest clears it, so at most one chest drop is out at a time.
    /// </summary>
    public bool isDropActive;

    /// <summary>
    /// Levels bought per companion purchase; CompanionBuyMultiplierButtonPress cycles it through 1,
    /// 10 and 100.
    /// </summary>
    public int companionBuyMultiplierState = 1;
    public bool isGameRated;

    [NonSerialized] public Enemy currentEnemy;
    [NonSerialized] public Companion gearOverlayCompanion;
    private List<CompanionUI> companionUIs = new List<CompanionUI>();
    private List<BuildingUI> buildingUIs = new List<BuildingUI>();
    /// <summary>
    /// Above zero only while a boss spawned outside farming is alive; Update counts it down, and
    /// EnemyDead and BossFailed set it back to 0.
    /// </summary>
    private double bossTimeRemaining;
    /// <summary>
    /// Set by a failed boss and cleared by NextLevelButtonPress or Rebirth; while it is set, kills
    /// never advance the level, bosses get no timer and the kill counter text is blank.
    /// </summary>
    private bool isFarmingLevel;
    /// <summary>
    /// Collects frame time between auto-attacks; Update subtracts one attack interval for every
    /// attack it fires, so the leftover carries into the next frame.
    /// </summary>
    private float autoAttackTimer;
    private float secondTimer;
    /// <summary>
    /// Kept after loading so SaveGame writes into the same object, and any SaveData field SaveGame
    /// does not set keeps its loaded value.
    /// </summary>
    private SaveData loadedSaveData;

    // Boss fights last this many seconds; chest and key drop chances are in percent per kill.
    private float bossTime = 30f;
    private float chestDropChance = 3f;
    private float keyDropChance = 2f;
    /// <summary>
    /// Percent chance of a critical tap before skill, item, spell and building bonuses are added by
    /// GetCriticalClickChance.
    /// </summary>
    private float baseCriticalClickChance = 5f;
    #endregion

    #region Unity messages
    /// <summary>
    /// The managers are built before any load because LoadGame writes saved values straight into
    /// them.
    /// </summary>
    void Awake()
    {
        instance = this;

        skillManager = new SkillManager();
        companions = new CompanionManager().companions;
        statsManager = new StatsManager();
        rebirthManager = new RebirthManager();
        itemManager = new ItemManager();
        keyManager = new KeyManager();
        chestRewardManager = new ChestRewardManager();
        gemShopManager = new GemShopManager();
        spellManager = new SpellManager();
        buildingManager = new BuildingManager();
        achievementManager = new AchievementManager();
        dailyQuestManager = new DailyQuestManager();

        // Called before LoadGame, which later overwrites the card manager's owned cards, deck and
        // stats when a save exists.
        cardGameManager.InitFromGameManager();

        // A save that exists but fails validation is not loaded: loadedSaveData stays null, so the
        // first-run branch below runs and the next SaveGame writes a fresh SaveData in its place.
        if (SaveManager.IsSaveExists() && !SaveManager.IsValidSave())
        {
            Debug.LogError("The saved game was changed outside the game and is not loaded.");
        }
        else
        {
            loadedSaveData = SaveManager.Load();
        }

        if (loadedSaveData != null)
        {
            LoadGame(loadedSaveData);
        }
        else
        {
            dailyQuestManager.Init();
            cardGameManager.AddFirstRunStartingCards();
        }

        // These run after the load so they work from the restored spells, bonuses, reward dates
        // and unlocks.
        spellManager.GameLoaded();
        spellBonusManager.Init();
        dailyRewardManager.CheckDailyReward();
        featuresUnlockManager.CheckUnlocksAfterGameLoad();
        companionQuestUIManager.Init();

        // Rows are built only after loading so they show the restored companion levels, spells and
        // building levels.
        FillCompanionRows();
        FillSpellRows();
        FillBuildingRows();
        gemShopManager.UpdateElementsData();
        gemShopUIManager.FillElements();
        achievementUIManager.FillElements();

        // The first enemy is spawned after LoadGame so it uses the saved current level.
        SpawnEnemy();
        UpdateCurrenciesText();
        UpdateDpsText();

        // The game is saved every few seconds, besides pause and quit.
        InvokeRepeating("SaveGame", 5f, 5f);
    }

    /// <summary>
    /// Each frame applies continuous DPS first, then auto-attacks, then the boss timer, and every
    /// check repeats the null test on currentEnemy because a kill inside any step clears it.
    /// </summary>
    void Update()
    {
        spellManager.UpdateSpells();

        if (currentEnemy != null)
        {
            // DPS is spread over frames: with 30 DPS and a frame of 1/30 s the enemy loses 1
            // health this frame.
            currentEnemy.Hurt(GetDps() * Time.deltaTime);
        }

        if (currentEnemy != null && IsAutoAttackActive())
        {
            autoAttackTimer += Time.deltaTime;
            float rate = GetAutoAttackRate();
            // The loop fires every attack a long frame owes: with a rate of 0.5 s and a 1.2 s
            // frame, two attacks fire and 0.2 s carries over; it stops early once the enemy dies.
            while (autoAttackTimer >= rate && currentEnemy != null)
            {
                autoAttackTimer -= rate;
                currentEnemy.Clicked(false);
            }
        }

        if (currentEnemy != null && bossTimeRemaining > 0)
        {
            bossTimeRemaining -= Time.deltaTime;
            bossTimerText.text = Math.Max(bossTimeRemaining, 0).ToString("F1") + "s";
            // A boss killed on the same frame never reaches this branch, because EnemyDead set
            // bossTimeRemaining to 0 and currentEnemy to null.
            if (bossTimeRemaining <= 0)
            {
                BossFailed();
            }
        }

        secondTimer += Time.deltaTime;
        if (secondTimer >= 1f)
        {
            // The timer is reset to zero, not reduced by one second, so the fraction past the
            // second is dropped and the tick drifts slightly later.
            secondTimer = 0;
            dailyQuestManager.UpdateTimes();
            achievementManager.CheckForAnyClaimable();
            // The daily quest rows are only redrawn while their panel is open.
            if (dailyQuestsPanelGO.activeSelf)
            {
                dailyQuestUIManager.UpdateUI();
            }
        }
    }

    /// <summary>
    /// Only the pause, not the resume, triggers a save.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            SaveGame();
        }
    }

    void OnApplicationQuit()
    {
        SaveGame();
    }
    #endregion

    #region Enemies and levels
    /// <summary>
    /// Levels wrap over the spawn locations: with five locations, level 7 uses index 1 and level 10
    /// uses the boss at index 4.
    /// </summary>
    public EnemySpawnLocation GetCurrentEnemySpawnLocation()
    {
        return enemySpawnLocations[(currentLevel - 1) % enemySpawnLocations.Count];
    }

    // Health grows by 45% a level, against companion costs growing by 6.2% a companion level.
    public double GetEnemyHealth(int _level)
    {
        return Math.Ceiling(10 * Math.Pow(1.45, _level - 1)) * GetEnemyTypeMultiplier(_level);
    }

    // Gold is a third of a normal enemy's health, so early kills pay for the first companions.
    public double GetGoldForEnemy(int _level)
    {
        return Math.Ceiling(Math.Ceiling(10 * Math.Pow(1.45, _level - 1)) / 3);
    }

    public double GetGoldForEnemyAtMaximumLevel()
    {
        return GetGoldForEnemy(maximumLevelReached);
    }

    // Elites have twice, bosses ten times the health of a normal enemy of their level.
    private double GetEnemyTypeMultiplier(int _level)
    {
        EnemySpawnLocation.EnemyType type = enemySpawnLocations[(_level - 1) % enemySpawnLocations.Count].enemyType;
        if (type == EnemySpawnLocation.EnemyType.ELITE) return 2;
        if (type == EnemySpawnLocation.EnemyType.BOSS || type == EnemySpawnLocation.EnemyType.SPECIAL_BOSS) return 10;
        return 1;
    }

    private bool IsBossLocation(EnemySpawnLocation location)
    {
        return location.enemyType == EnemySpawnLocation.EnemyType.BOSS || location.enemyType == EnemySpawnLocation.EnemyType.SPECIAL_BOSS;
    }

    /// <summary>
    /// The prefab wraps over enemyPrefabs just as the location wraps over the spawn locations; the
    /// clone must carry an Enemy component or the next line leaves currentEnemy null.
    /// </summary>
    public void SpawnEnemy()
    {
        EnemySpawnLocation location = GetCurrentEnemySpawnLocation();
        GameObject prefab = enemyPrefabs[(currentLevel - 1) % enemyPrefabs.Count];
        GameObject enemyGO = Instantiate(prefab, location.transform.position, location.transform.rotation);
        currentEnemy = enemyGO.GetComponent<Enemy>();
        currentEnemy.spawnPosition = location.transform;

        double health = GetEnemyHealth(currentLevel);
        currentEnemy.InitHealth(health);
        SetEnemyHpText(ToScientificString(health));
        SetEnemyHpFill(1);

        // A boss gets its timer only outside farming, so a boss met again while farming can be
        // fought without a limit.
        bossTimeRemaining = IsBossLocation(location) && !isFarmingLevel ? bossTime : 0;
        bossTimerText.text = string.Empty;
        UpdateLevelText();
    }

    /// <summary>
    /// The location is read before the level may change below, so the type checks and the kill
    /// target belong to the enemy that just died.
    /// </summary>
    public void EnemyDead(Enemy enemy)
    {
        EnemySpawnLocation location = GetCurrentEnemySpawnLocation();
        // Cleared first so Update stops damaging and auto-attacking until the delayed SpawnEnemy
        // creates the next enemy.
        currentEnemy = null;
        bossTimeRemaining = 0;
        bossTimerText.text = string.Empty;

        double gold = GetGoldForEnemy(currentLevel) * GetEnemyTypeMultiplier(currentLevel);
        // Bonus percent is added on top: 150 gold with a 20% modifier becomes 180, then floored
        // before EarnGold.
        gold += gold * (GetGoldDropModifierPercentage() / 100);
        EarnGold(Math.Floor(gold));
        ShowGoldParticle(enemy.transform.position);

        statsManager.IncreaseStat("statEnemyKilled", 1);
        if (location.enemyType == EnemySpawnLocation.EnemyType.ELITE)
        {
            statsManager.IncreaseStat("statEliteKilled", 1);
        }
        // Kills below the quest's minimum level count for stats but not for the daily quest.
        if (currentLevel >= dailyQuestManager.currentDailyQuest.minLevel)
        {
            dailyQuestManager.AddAmount(1, DailyQuestManager.QuestType.KILL_ENEMY);
        }
        if (IsBossLocation(location))
        {
            statsManager.IncreaseStat("statBossKilled", 1);
            if (currentLevel >= dailyQuestManager.currentDailyQuest.minLevel)
            {
                dailyQuestManager.AddAmount(1, DailyQuestManager.QuestType.KILL_BOSS);
            }
        }

        RollDrops();

        enemyKilledAtCurrentLevel++;
        // While farming the counter keeps rising but never moves the level on.
        if (!isFarmingLevel && enemyKilledAtCurrentLevel >= location.enemiesNeedToKill)
        {
            GoToLevel(currentLevel + 1);
        }
        UpdateLevelText();

        // The next enemy comes when the dead one has sunk and is gone.
        Invoke("SpawnEnemy", 2f);
    }

    /// <summary>
    /// Only a new highest level posts the level, runs first-clear unlocks and refreshes building
    /// rows; returning to a level already reached just resets the kill count.
    /// </summary>
    private void GoToLevel(int _level)
    {
        currentLevel = _level;
        enemyKilledAtCurrentLevel = 0;
        if (currentLevel > maximumLevelReached)
        {
            maximumLevelReached = currentLevel;
            statsManager.SetStat("maximumLevelReached", maximumLevelReached);
            googlePlayManager.PostLevelReached(maximumLevelReached);
            featuresUnlockManager.LevelClearedAtTheFirstTimeUnlocks(maximumLevelReached);
            // The quests menu unlocks the first time level 3 is reached.
            if (maximumLevelReached == 3)
            {
                featuresUnlockManager.UnlockQuestsMenu();
            }
            UpdateBuildingUIs();
        }
    }

    /// <summary>
    /// A boss that outlives its timer sinks, and the player goes back to the level before it and
    /// stays there until the next-level arrow is tapped.
    /// </summary>
    private void BossFailed()
    {
        bossTimeRemaining = 0;
        bossTimerText.text = string.Empty;
        // currentEnemy is cleared before the enemy is told it failed, so Update stops damaging it
        // during the 2 s before it is destroyed.
        Enemy failedEnemy = currentEnemy;
        currentEnemy = null;
        failedEnemy.BossKillFailed();
        Destroy(failedEnemy.gameObject, 2f);

        // A boss failed at level 5 sends the player back to level 4; at level 1 the level stays.
        if (currentLevel > 1)
        {
            currentLevel--;
        }
        enemyKilledAtCurrentLevel = 0;
        isFarmingLevel = true;
        nextLevelArrowGO.SetActive(true);
        UpdateLevelText();
        Invoke("SpawnEnemy", 2f);
    }

    /// <summary>
    /// Does nothing unless a failed boss left the player farming.
    /// </summary>
    public void NextLevelButtonPress()
    {
        if (!isFarmingLevel)
        {
            return;
        }
        isFarmingLevel = false;
        nextLevelArrowGO.SetActive(false);
        GoToLevel(currentLevel + 1);
        // With an enemy on screen it is sent off and the new level's enemy spawns at once; between
        // a death and the delayed SpawnEnemy there is no enemy, and that pending spawn uses the
        // new level instead.
        if (currentEnemy != null)
        {
            currentEnemy.PlayerGoToNextLevel();
            SpawnEnemy();
        }
    }

    private void UpdateLevelText()
    {
        EnemySpawnLocation location = GetCurrentEnemySpawnLocation();
        levelText.text = "Level " + currentLevel;
        areaText.text = location.areaName;
        // Shows e.g. 3/10 outside farming and nothing while farming.
        killsText.text = isFarmingLevel ? string.Empty : enemyKilledAtCurrentLevel + "/" + location.enemiesNeedToKill;
    }

    public void SetEnemyHpText(string text)
    {
        enemyHpText.text = text;
    }

    public void SetEnemyHpFill(float amount)
    {
        enemyHpFill.fillAmount = amount;
    }

    /// <summary>
    /// True when any UI raycast hit lies under the current mouse position.
    /// </summary>
    public bool IsPointerOverUIObject()
    {
        PointerEventData eventData = new PointerEventData(EventSystem.current);
        eventData.position = Input.mousePosition;
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventData, results);
        return results.Count > 0;
    }
    #endregion

    #region Damage
    private List<Spell> GetActiveSpells()
    {
        return spellManager.spells.Where(spell => spell.isActive).ToList();
    }

    /// <summary>
    /// Items worn by companions still at level 0 add nothing.
    /// </summary>
    private List<Item> GetEquippedItems()
    {
        return companions.Where(companion => companion.level >= 1).SelectMany(companion => companion.equippedItems).ToList();
    }

    private List<Skill> GetActivatedSkills()
    {
        return companions.SelectMany(companion => companion.activatedSkills).ToList();
    }

    /// <summary>
    /// The selector only decides whether a building counts, by its chosen field being non-zero; the
    /// value summed is always the building's GetCurrentEffect, and buildings at level 0 are
    /// skipped.
    /// </summary>
    private double GetBuildingEffect(Func<Building, float> effectField)
    {
        return buildingManager.buildings.Where(building => building.level > 0 && effectField(building) != 0).Sum(building => building.GetCurrentEffect());
    }

    /// <summary>
    /// Percentages are summed and applied once: 40 base tap damage with +50% from spells and +10%
    /// from the gem shop gives 40 + 40 × 0.6 = 64.
    /// </summary>
    public double GetClickDamage()
    {
        double damage = companions.Sum(companion => companion.GetClickDamage());
        double percentage = GetActiveSpells().Sum(spell => spell.GetClickDamageModifierInPercentage()) + gemShopManager.tapDamageModifier;
        return damage + damage * (percentage / 100);
    }

    /// <summary>
    /// All DPS percentages are added together before being applied, so two +50% bonuses give +100%,
    /// not +125%.
    /// </summary>
    public double GetDps()
    {
        double dps = companions.Sum(companion => companion.GetDamagePerSecond());
        double percentage = GetActiveSpells().Sum(spell => spell.GetDPSModifierInPercentage())
            + gemShopManager.globalDpsModifier
            + GetEquippedItems().Sum(item => item.globalDpsModifier)
            + GetBuildingEffect(building => building.incresesDps);
        return dps + dps * (percentage / 100);
    }

    /// <summary>
    /// A percent; IsCriticalClick rolls 0 to 100 against it, so a total of 100 or more makes every
    /// tap critical.
    /// </summary>
    public double GetCriticalClickChance()
    {
        return baseCriticalClickChance
            + GetActivatedSkills().Sum(skill => skill.criticalClickModifierPercentage)
            + GetEquippedItems().Sum(item => item.criticalClickChanceModifier)
            + GetActiveSpells().Sum(spell => spell.GetCriticalClickModifierPercentage())
            + GetBuildingEffect(building => building.incresesCriticalClickChance);
    }

    public bool IsCriticalClick()
    {
        return UnityEngine.Random.Range(0f, 100f) < GetCriticalClickChance();
    }

    private double GetGoldDropModifierPercentage()
    {
        return GetActiveSpells().Sum(spell => spell.GetGoldDropModifierPercentage())
            + GetActivatedSkills().Sum(skill => skill.goldAmountDropModifierPercentage)
            + GetEquippedItems().Sum(item => item.goldDropModifier);
    }

    private bool IsAutoAttackActive()
    {
        return GetActiveSpells().Any(spell => spell.autoAttackRate > 0);
    }

    /// <summary>
    /// Seconds between auto-attacks, the fastest active spell winning; Min throws on an empty set,
    /// so callers check IsAutoAttackActive first, as Update does.
    /// </summary>
    private float GetAutoAttackRate()
    {
        return GetActiveSpells().Where(spell => spell.autoAttackRate > 0).Min(spell => spell.autoAttackRate);
    }

    /// <summary>
    /// Records tap statistics and quest progress only; the health loss itself is not applied here.
    /// </summary>
    public void EnemyHurtFromClick(double damage, bool isCritical)
    {
        statsManager.IncreaseStat("statTapDamageDealt", damage);
        dailyQuestManager.AddAmount(1, DailyQuestManager.QuestType.CLICK_TIMES);
        dailyQuestManager.AddAmount(damage, DailyQuestManager.QuestType.DEAL_TAP_DAMAGE);
        if (isCritical)
        {
            dailyQuestManager.AddAmount(1, DailyQuestManager.QuestType.CLICK_CRITICAL_TIMES);
        }
    }

    public void UpdateDpsText()
    {
        dpsText.text = "DPS: " + ToScientificString(GetDps(), false) + "\nTap: " + ToScientificString(GetClickDamage(), false);
        foreach (CompanionUI companionUI in companionUIs)
        {
            companionUI.UpdateButtonTexts();
        }
    }
    #endregion

    #region Drops
    /// <summary>
    /// Chest and key chances, in percent, rise by the active spells' and the buildings' drop
    /// percentages.
    /// </summary>
    public double GetChestDropChance()
    {
        // The bonus scales the base chance: 3% with +50% from spells and +10% from buildings
        // becomes 3 × 1.6 = 4.8%.
        return chestDropChance * (1 + (GetActiveSpells().Sum(spell => spell.GetChestDropModifierInPercentage()) + GetBuildingEffect(building => building.increasesChestDropRate)) / 100);
    }

    public double GetKeyDropChance()
    {
        return keyDropChance * (1 + (GetActiveSpells().Sum(spell => spell.GetKeyDropModifierInPercentage()) + GetBuildingEffect(building => building.increasesKeyDropRate)) / 100);
    }

    /// <summary>
    /// The chest and key rolls are independent, so one kill can give both.
    /// </summary>
    private void RollDrops()
    {
        if (!isDropActive && UnityEngine.Random.Range(0f, 100f) < GetChestDropChance())
        {
            DropChest();
        }

        if (UnityEngine.Random.Range(0f, 100f) < GetKeyDropChance())
        {
            EarnKeys(1);
        }
    }

    /// <summary>
    /// The reward is generated at drop time from the current level and travels on the ChestDropUI
    /// until CollectDroppedChest stores it.
    /// </summary>
    private void DropChest()
    {
        GameObject chestGO = Instantiate(chestDropPrefab, middleUiGO.transform);
        ChestDropUI chestDropUI = chestGO.GetComponent<ChestDropUI>();
        chestDropUI.chestReward = chestRewardManager.GenerateRewardWithRandomRarity(currentLevel);
        chestDropUI.Init();
        isDropActive = true;
    }

    public void CollectDroppedChest(GameObject chestGO)
    {
        droppedChestRewards.Add(chestGO.GetComponent<ChestDropUI>().chestReward);
        allTimeChestAmount++;
        statsManager.IncreaseStat("chestAmount", 1);
        dailyQuestManager.AddAmount(1, DailyQuestManager.QuestType.COLLECT_CHEST);
        featuresUnlockManager.UnlockRewardsMenu();
        isDropActive = false;
        Destroy(chestGO);
        chestRewardsUIManager.UpdateTexts();
    }

    /// <summary>
    /// Every earned key is generated as a common key.
    /// </summary>
    public void EarnKeys(int amount)
    {
        for (int i = 0; i < amount; i++)
        {
            droppedKeys.Add(keyManager.GenerateKey(KeyManager.KeyRarity.COMMON));
        }
        allTimeKeyAmount += amount;
        featuresUnlockManager.UnlockRewardsMenu();
        chestRewardsUIManager.UpdateTexts();
    }

    public void EarnKeyFragments(int amount)
    {
        keyFragments += amount;
        chestRewardsUIManager.UpdateTexts();
    }

    public void EarnCardTokens(int amount)
    {
        cardTokens += amount;
    }

    public void ShowGoldParticle(Vector3 position)
    {
        GameObject particleGO = Instantiate(goldParticlePrefab, position, Quaternion.identity);
        Destroy(particleGO, 1f);
    }

    /// <summary>
    /// The text rises 100 units over one second and is destroyed as the rise ends.
    /// </summary>
    public void ShowGoldTextAtPosition(string text, Vector2 position)
    {
        GameObject textGO = Instantiate(goldTextPrefab, middleUiGO.transform);
        textGO.GetComponent<RectTransform>().anchoredPosition = position;
        textGO.GetComponent<Text>().text = "+" + text;
        textGO.GetComponent<RectTransform>().DOAnchorPosY(position.y + 100, 1f);
        Destroy(textGO, 1f);
    }
    #endregion

    #region Currencies
    public double GetGoldAmount()
    {
        return goldAmount;
    }

    public double GetAllTimeGoldAmount()
    {
        return allTimeGoldAmount;
    }

    /// <summary>
    /// The flag says whether the gold counts toward the gold quest and the collected-gold stat:
    /// kills and card-game wins do; chests, the gem shop, blessings and the flying monster pass false.
    /// </summary>
    public void EarnGold(double amount, bool isCollected = true)
    {
        goldAmount += amount;
        allTimeGoldAmount += amount;
        if (isCollected)
        {
            statsManager.IncreaseStat("goldCollected", amount);
            dailyQuestManager.AddAmount(amount, DailyQuestManager.QuestType.COLLECT_GOLD);
        }
        UpdateCurrenciesText();
    }

    /// <summary>
    /// Returns false without touching the balance when gold is short; spending exactly the balance
    /// is allowed and leaves 0.
    /// </summary>
    public bool SpendGold(double amount)
    {
        if (amount > goldAmount)
        {
            return false;
        }
        goldAmount -= amount;
        UpdateCurrenciesText();
        return true;
    }

    public double GetGemAmount()
    {
        return gemAmount;
    }

    public void EarnGem(double amount)
    {
        gemAmount += amount;
        allTimeGemAmount += amount;
        dailyQuestManager.AddAmount(amount, DailyQuestManager.QuestType.COLLECT_GEM);
        UpdateCurrenciesText();
    }

    public void SpendGem(double amount)
    {
        gemAmount -= amount;
        UpdateCurrenciesText();
    }

    public double GetRuneAmount()
    {
        return runeAmount;
    }

    public void EarnRune(double amount)
    {
        runeAmount += amount;
        allTimeRuneAmount += amount;
        dailyQuestManager.AddAmount(amount, DailyQuestManager.QuestType.COLLECT_RUNE);
        UpdateCurrenciesText();
    }

    public bool SpendRune(double amount)
    {
        if (amount > runeAmount)
        {
            return false;
        }
        runeAmount -= amount;
        UpdateCurrenciesText();
        return true;
    }

    /// <summary>
    /// Gold the current DPS earns in that many seconds, in enemies of the current level.
    /// </summary>
    public double GetGoldForOfflineSeconds(double seconds)
    {
        double enemiesKilled = Math.Floor(GetDps() * seconds / GetEnemyHealth(currentLevel));
        return enemiesKilled * GetGoldForEnemy(currentLevel);
    }

    /// <summary>
    /// Scales one uniform float roll onto the range, so the result lies between min and max.
    /// </summary>
    public double GetRandomDoubleNumber(double min, double max)
    {
        return min + UnityEngine.Random.Range(0f, 1f) * (max - min);
    }

    /// <summary>
    /// Every currency change also refreshes the companion rows' buy buttons.
    /// </summary>
    public void UpdateCurrenciesText()
    {
        goldText.text = ToScientificString(goldAmount);
        gemText.text = ToScientificString(gemAmount);
        runeText.text = ToScientificString(runeAmount);
        UpdateCompanionsBuyButton();
    }

    /// <summary>
    /// Below a million the number is written out whole (or with one decimal when rounding is off);
    /// from a million on, in the given scientific format.
    /// </summary>
    public static string ToScientificString(double value, bool roundDown = true, string format = "0.00e-0")
    {
        if (Math.Abs(value) < 1000000)
        {
            return roundDown ? Math.Floor(value).ToString("0", System.Globalization.CultureInfo.InvariantCulture) : value.ToString("0.#", System.Globalization.CultureInfo.InvariantCulture);
        }
        return value.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
    }
    #endregion

    #region Popups
    public void OpenCommonAlertPopup(string text, Sprite icon = null)
    {
        commonAlertPopupText.text = text;
        commonAlertPopupIcon.sprite = icon;
        // Without an icon the image is disabled instead of showing an empty sprite.
        commonAlertPopupIcon.enabled = icon != null;
        ShowTransformWithAnimation(commonAlertPopupGO);
    }

    public void CloseCommonAlertPopup()
    {
        HideTransformWithAnimation(commonAlertPopupGO);
    }

    public void ShowChestRewardPopup(Sprite sprite, string text)
    {
        chestRewardPopupImage.sprite = sprite;
        chestRewardPopupText.text = text;
        ShowTransformWithAnimation(chestRewardPopupGO);
    }

    public void CloseChestRewardPopup()
    {
        HideTransformWithAnimation(chestRewardPopupGO);
    }

    public void ShowDontHaveEnooughGemPopup()
    {
        ShowTransformWithAnimation(notEnoughGemPopupGO);
    }

    public void CloseNotEnoughGemPopup()
    {
        HideTransformWithAnimation(notEnoughGemPopupGO);
    }

    /// <summary>
    /// The flag is set when the popup is first opened, so it opens at most once; isGameRated is
    /// saved and loaded.
    /// </summary>
    public void OpenRateGamePopup()
    {
        if (isGameRated)
        {
            return;
        }
        isGameRated = true;
        ShowTransformWithAnimation(rateGamePopupGO);
    }

    public void CloseRateGamePopup()
    {
        HideTransformWithAnimation(rateGamePopupGO);
    }

    public void ShowTransformWithAnimation(GameObject go)
    {
        // A hide still running would switch the popup off again when it ends.
        go.transform.DOKill();
        go.SetActive(true);
        // Opens from half size and grows to full over 0.2 s with an overshoot.
        go.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        go.transform.DOScale(1f, 0.2f).SetEase(Ease.OutBack);
    }

    public void HideTransformWithAnimation(GameObject go)
    {
        // An inactive object is left alone, so closing a popup that is not open starts no tween.
        if (!go.activeSelf)
        {
            return;
        }
        go.transform.DOScale(0.5f, 0.2f).SetEase(Ease.InBack).OnComplete(() =>
        {
            go.SetActive(false);
            // The scale is set back to one after hiding.
            go.transform.localScale = Vector3.one;
        });
    }
    #endregion

    #region Companions
    /// <summary>
    /// Old rows are destroyed and the list cleared before one row per companion is made, so
    /// repeated calls do not stack rows.
    /// </summary>
    private void FillCompanionRows()
    {
        foreach (Transform child in companionsParentGO.transform)
        {
            Destroy(child.gameObject);
        }
        companionUIs.Clear();

        foreach (Companion companion in companions)
        {
            CompanionUI companionUI = Instantiate(companionUIPrefab, companionsParentGO.transform).GetComponent<CompanionUI>();
            companionUI.Init(companion);
            companionUIs.Add(companionUI);
        }
    }

    public void UpdateCompanionsBuyButton()
    {
        foreach (CompanionUI companionUI in companionUIs)
        {
            companionUI.UpdateButtonStatus();
        }
    }

    /// <summary>
    /// Steps the levels bought at once through x1, x10 and x100.
    /// </summary>
    public void CompanionBuyMultiplierButtonPress()
    {
        AudioManager.instance.Click();
        // Cycles 1 → 10 → 100 → 1; any other stored value falls back to 1.
        companionBuyMultiplierState = companionBuyMultiplierState == 1 ? 10 : companionBuyMultiplierState == 10 ? 100 : 1;
        companionBuyMultiplierText.text = "x" + companionBuyMultiplierState;
        foreach (CompanionUI companionUI in companionUIs)
        {
            companionUI.UpdateButtonTexts();
        }
        UpdateCompanionsBuyButton();
    }

    public void OpenSkillsOverlay(Companion companion)
    {
        foreach (Transform child in skillsParentGO.transform)
        {
            Destroy(child.gameObject);
        }

        // Each row gets its index in the companion's skill list along with the skill and
        // companion.
        for (int i = 0; i < companion.skills.Count; i++)
        {
            SkillUI skillUI = Instantiate(skillUIPrefab, skillsParentGO.transform).GetComponent<SkillUI>();
            skillUI.skill = companion.skills[i];
            skillUI.companion = companion;
            skillUI.index = i;
            skillUI.Init();
        }

        companionSkillOverlayDpsText.text = "DPS bonus: +" + companion.GetSumDpsBonus() + "%";
        ShowTransformWithAnimation(skillsOverlayGO);
    }

    public void CloseSkillsOverlay()
    {
        HideTransformWithAnimation(skillsOverlayGO);
    }

    public Companion GetCompanionWithItemEquipped(Item item)
    {
        return companions.Find(companion => companion.IsItemEqupped(item));
    }

    /// <summary>
    /// The unequipped list is rebuilt on each call from owned items no companion wears; the overlay
    /// text and EquipItemButtonPress both use it, so their orders match.
    /// </summary>
    private List<Item> GetUnequippedItems()
    {
        return itemManager.ownedItems.Where(item => GetCompanionWithItemEquipped(item) == null).ToList();
    }

    public void OpenGearOverlay(Companion companion)
    {
        gearOverlayCompanion = companion;
        UpdateGearOverlay();
        ShowTransformWithAnimation(gearOverlayGO);
    }

    private void UpdateGearOverlay()
    {
        List<string> slots = new List<string>();
        for (int i = 0; i < gearOverlayCompanion.GetGearSlots(); i++)
        {
            // Slots beyond the worn items show as empty; slot numbers start at 1.
            slots.Add((i + 1) + ". " + (i < gearOverlayCompanion.equippedItems.Count ? gearOverlayCompanion.equippedItems[i].name : "empty"));
        }
        gearSlotsText.text = gearOverlayCompanion.GetName() + " gear slots:\n" + (slots.Count > 0 ? string.Join("\n", slots) : "none");

        List<Item> items = GetUnequippedItems();
        gearItemsText.text = "Items:\n" + string.Join("\n", items.Select((item, index) => (index + 1) + ". " + item.name + " - " + item.GetDescription()));
    }

    /// <summary>
    /// Equips the item at that index of the owned items no companion wears.
    /// </summary>
    public void EquipItemButtonPress(int itemIndex)
    {
        List<Item> items = GetUnequippedItems();
        if (itemIndex < 0 || itemIndex >= items.Count)
        {
            return;
        }
        // A null result from EquipItem is treated as no free slot, and the overlay is redrawn
        // either way.
        if (gearOverlayCompanion.EquipItem(items[itemIndex]) == null)
        {
            OpenCommonAlertPopup("No free gear slot.");
        }
        UpdateGearOverlay();
    }

    public void UnequipItemButtonPress(int slotIndex)
    {
        gearOverlayCompanion.UnequipItemFromSlot(slotIndex);
        UpdateGearOverlay();
    }

    public void CloseGearOverlay()
    {
        HideTransformWithAnimation(gearOverlayGO);
    }

    public void OpenSacredOverlay(Companion companion)
    {
        sacredOverlayText.text = companion.GetName();
        ShowTransformWithAnimation(sacredOverlayGO);
    }

    public void CloseSacredOverlay()
    {
        HideTransformWithAnimation(sacredOverlayGO);
    }

    /// <summary>
    /// Starts the run again after the life stones are granted: level 1, no gold, every companion at
    /// its starting level without skills or worn items.
    /// </summary>
    public void Rebirth()
    {
        // Starting levels are read from a fresh CompanionManager by companion.id, so each id must
        // equal that companion's position in the list. Gems, runes, buildings, owned items and
        // stats are not reset here.
        List<Companion> freshCompanions = new CompanionManager().companions;
        foreach (Companion companion in companions)
        {
            companion.level = freshCompanions[companion.id].level;
            companion.activatedSkills.Clear();
            companion.equippedItems.Clear();
        }

        goldAmount = 0;
        currentLevel = 1;
        maximumLevelReached = 1;
        enemyKilledAtCurrentLevel = 0;
        isFarmingLevel = false;
        nextLevelArrowGO.SetActive(false);

        // A spawn still pending from a kill or failed boss is cancelled, so only the level-1 enemy
        // below appears.
        CancelInvoke("SpawnEnemy");
        if (currentEnemy != null)
        {
            currentEnemy.PlayerGoToNextLevel();
        }
        SpawnEnemy();

        featuresUnlockManager.ResetUnlocks();
        featuresUnlockManager.CheckUnlocksAfterGameLoad();
        UpdateCurrenciesText();
        UpdateDpsText();
        UpdateBuildingUIs();
        SaveGame();
    }
    #endregion

    #region Spells
    private void FillSpellRows()
    {
        // Spells marked hidden get no row.
        foreach (Spell spell in spellManager.spells.Where(spell => !spell.isHidden))
        {
            SpellUI spellUI = Instantiate(spellUIPrefab, spellsParentGO.transform).GetComponent<SpellUI>();
            spellUI.spell = spell;
            spellUI.Init();
        }
    }

    public void AddSpellIcon(Spell spell, Transform parent)
    {
        // With no parent given, the icon goes to the active spells bar.
        ActiveSpellUI activeSpellUI = Instantiate(activeSpellUIPrefab, parent != null ? parent : activeSpellsBarGO.transform).GetComponent<ActiveSpellUI>();
        activeSpellUI.spell = spell;
        activeSpellUI.Init();
    }

    public void SpellExpired(Spell spell)
    {
        UpdateDpsText();
    }

    /// <summary>
    /// A spell counts as unlocked when any companion unlocks it.
    /// </summary>
    public bool IsSpellUnlocked(Spell spell)
    {
        return companions.Any(companion => companion.IsSpellUnlocked(spell));
    }

    public void OpenSpellsPanel()
    {
        menuSpellsButtonGONotification.SetActive(false);
        ShowTransformWithAnimation(spellsPanelGO);
    }

    public void CloseSpellsPanel()
    {
        HideTransformWithAnimation(spellsPanelGO);
    }
    #endregion

    #region Buildings, quests and card game
    private void FillBuildingRows()
    {
        foreach (Building building in buildingManager.buildings)
        {
            BuildingUI buildingUI = Instantiate(buildingUIPrefab, buildingsParentGO.transform).GetComponent<BuildingUI>();
            buildingUI.building = building;
            buildingUI.Init();
            buildingUIs.Add(buildingUI);
        }
    }

    public void UpdateBuildingUIs()
    {
        foreach (BuildingUI buildingUI in buildingUIs)
        {
            buildingUI.UpdateButton();
        }
    }

    public void OpenDailyQuestsPanel()
    {
        menuDailyQuestsGONotification.SetActive(false);
        dailyQuestsPanelGO.SetActive(true);
        dailyQuestUIManager.Open();
    }

    public void CloseDailyQuestsPanel()
    {
        dailyQuestsPanelGO.SetActive(false);
    }

    public void OpenAchievementsPanel()
    {
        menuSettingsGONotification.SetActive(false);
        achievementsButtonNotificationImage.SetActive(false);
        achievementUIManager.Open();
    }

    public void OpenGemShopPanel()
    {
        menuGemShopGONotification.SetActive(false);
        gemShopManager.UpdateElementsData();
        gemShopUIManager.UpdateElements();
    }

    public void OpenRewardsPanel()
    {
        menuRewardsAndQuestsGONotification.SetActive(false);
        chestRewardsUIManager.UpdateTexts();
    }

    /// <summary>
    /// The card game is played against the most recently hired companion.
    /// </summary>
    public void OpenCardGamePanel()
    {
        if (!featuresUnlockManager.isCardGameMenuUnlocked)
        {
            return;
        }
        mainCamera.enabled = false;
        cardGamePanelGO.SetActive(true);
        cardGameMenuManager.Open();
        // The opponent is the last companion in list order with level 1 or more; Last throws when
        // no companion has a level yet.
        cardGameManager.companion = companions.Last(companion => companion.level >= 1);
        cardGameManager.InitGame();
    }

    public void CloseCardGamePanel()
    {
        cardGameMenuManager.Close();
        HideTransformWithAnimation(cardGamePanelGO);
    }
    #endregion

    #region Save and load
    public void SaveGame()
    {
        // The loaded SaveData is reused, so its fields not written below keep the values they were
        // loaded with.
        SaveData saveData = loadedSaveData ?? new SaveData();
        saveData.fileVersion = 1;
        saveData.currentLevel = currentLevel;
        saveData.maximumLevelReached = maximumLevelReached;
        saveData.enemyKilledAtCurrentLevel = enemyKilledAtCurrentLevel;
        saveData.goldAmount = goldAmount;
        saveData.allTimeGoldAmount = allTimeGoldAmount;
        saveData.runeAmount = runeAmount;
        saveData.allTimeRuneAmount = allTimeRuneAmount;
        saveData.gemAmount = gemAmount;
        saveData.allTimeGemAmount = allTimeGemAmount;
        saveData.allTimeChestAmount = allTimeChestAmount;
        saveData.allTimeKeyAmount = allTimeKeyAmount;
        saveData.droppedChestRewards = droppedChestRewards;
        saveData.droppedKeys = droppedKeys;
        saveData.keyFragments = keyFragments;
        saveData.cardTokens = cardTokens;
        saveData.dailyRewardUsedCount = dailyRewardManager.dailyRewardUsedCount;
        saveData.lastDailyRewardUsed = dailyRewardManager.lastDailyRewardUsed;
        saveData.lastChestRewardType = dailyRewardManager.lastChestRewardType;

        // ToDictionary throws on a duplicate id, so companion and building ids must be unique for
        // a save to succeed.
        saveData.companionLevels = companions.ToDictionary(companion => companion.id, companion => companion.level);
        // Only skill ids are stored; LoadGame matches them back against each companion's skills.
        saveData.companionActivatedSkills = companions.ToDictionary(companion => companion.id, companion => companion.activatedSkills.Select(skill => skill.id).ToList());
        saveData.companionEquippedItems = companions.ToDictionary(companion => companion.id, companion => companion.equippedItems);

        saveData.saveDateTime = DateTime.Now;
        // Spells keep only id, cooldown, active state and last activation time across a save.
        saveData.spells = spellManager.spells.Select(spell => new SpellSaveData { id = spell.id, isOnCooldown = spell.isOnCooldown, isActive = spell.isActive, lastActivatedDateTime = spell.lastActivatedDateTime }).ToList();
        saveData.durationBonusLevel = spellBonusManager.durationBonusLevel;
        saveData.durationBonusLastAdded = spellBonusManager.durationBonusLastAdded;
        saveData.effectBonusLevel = spellBonusManager.effectBonusLevel;
        saveData.effectBonusLastAdded = spellBonusManager.effectBonusLastAdded;

        saveData.questsCompletedAtCurrentDay = dailyQuestManager.questsCompletedAtCurrentDay;
        saveData.currentDailyQuest = dailyQuestManager.currentDailyQuest;
        saveData.currentDailyQuestStartedAt = dailyQuestManager.currentDailyQuestStartedAt;
        saveData.currentDayStartedAt = dailyQuestManager.currentDayStartedAt;

        saveData.isPanel9Showed = tutorialManager.isPanel9Showed;
        saveData.rebirthCount = rebirthManager.rebirthCount;
        saveData.lifeStoneOwned = rebirthManager.lifeStoneOwned;
        saveData.buildingLevels = buildingManager.buildings.ToDictionary(building => building.id, building => building.level);
        saveData.cardsOwned = cardGameManager.cardsOwned;
        saveData.cardsInPlayingDeck = cardGameManager.cardsInPlayingDeck;
        saveData.companionCardGameStat = cardGameManager.companionCardGameStat;
        saveData.gemShopGlobalDpsModifier = gemShopManager.globalDpsModifier;
        saveData.gemShopTapDamageModifier = gemShopManager.tapDamageModifier;
        saveData.ownedItems = itemManager.ownedItems;
        saveData.statDictionary = statsManager.statDictionary;
        saveData.completedAchievements = achievementManager.completedAchievements;
        saveData.isGameRated = isGameRated;

        SaveManager.Save(saveData);
    }

    /// <summary>
    /// Runs inside Awake after the managers exist and before the rows, spells and first enemy are
    /// set up.
    /// </summary>
    private void LoadGame(SaveData saveData)
    {
        currentLevel = saveData.currentLevel;
        maximumLevelReached = saveData.maximumLevelReached;
        enemyKilledAtCurrentLevel = saveData.enemyKilledAtCurrentLevel;
        goldAmount = saveData.goldAmount;
        allTimeGoldAmount = saveData.allTimeGoldAmount;
        runeAmount = saveData.runeAmount;
        allTimeRuneAmount = saveData.allTimeRuneAmount;
        gemAmount = saveData.gemAmount;
        allTimeGemAmount = saveData.allTimeGemAmount;
        allTimeChestAmount = saveData.allTimeChestAmount;
        allTimeKeyAmount = saveData.allTimeKeyAmount;
        droppedChestRewards = saveData.droppedChestRewards;
        droppedKeys = saveData.droppedKeys;
        keyFragments = saveData.keyFragments;
        cardTokens = saveData.cardTokens;

        dailyRewardManager.dailyRewardUsedCount = saveData.dailyRewardUsedCount;
        // A save without a daily reward time leaves the manager's own value in place.
        if (saveData.lastDailyRewardUsed != DateTime.MinValue)
        {
            dailyRewardManager.lastDailyRewardUsed = saveData.lastDailyRewardUsed;
        }
        dailyRewardManager.lastChestRewardType = saveData.lastChestRewardType;

        itemManager.ownedItems = saveData.ownedItems;
        foreach (Companion companion in companions)
        {
            // Companions missing from the save keep their starting values.
            if (saveData.companionLevels.ContainsKey(companion.id))
            {
                companion.level = saveData.companionLevels[companion.id];
            }
            if (saveData.companionActivatedSkills.ContainsKey(companion.id))
            {
                companion.activatedSkills = companion.skills.Where(skill => saveData.companionActivatedSkills[companion.id].Contains(skill.id)).ToList();
            }
            if (saveData.companionEquippedItems.ContainsKey(companion.id))
            {
                // Saved equipped items are matched to owned items by generatedId, so a companion
                // wears the same objects that ownedItems holds; a saved item no longer owned is
                // dropped.
                companion.equippedItems = saveData.companionEquippedItems[companion.id]
                    .Select(saved => itemManager.ownedItems.Find(item => item.generatedId == saved.generatedId))
                    .Where(item => item != null).ToList();
            }
        }

        // Saved spells whose id is no longer known are skipped.
        foreach (SpellSaveData spellSaveData in saveData.spells)
        {
            Spell spell = spellManager.GetSpellById(spellSaveData.id);
            if (spell != null)
            {
                spell.isOnCooldown = spellSaveData.isOnCooldown;
                spell.isActive = spellSaveData.isActive;
                spell.lastActivatedDateTime = spellSaveData.lastActivatedDateTime;
            }
        }
        spellBonusManager.durationBonusLevel = saveData.durationBonusLevel;
        spellBonusManager.durationBonusLastAdded = saveData.durationBonusLastAdded;
        spellBonusManager.effectBonusLevel = saveData.effectBonusLevel;
        spellBonusManager.effectBonusLastAdded = saveData.effectBonusLastAdded;

        dailyQuestManager.questsCompletedAtCurrentDay = saveData.questsCompletedAtCurrentDay;
        dailyQuestManager.currentDailyQuest = saveData.currentDailyQuest;
        dailyQuestManager.currentDailyQuestStartedAt = saveData.currentDailyQuestStartedAt;
        dailyQuestManager.currentDayStartedAt = saveData.currentDayStartedAt;
        // Init runs after the saved quest and day fields are restored so it works from them.
        dailyQuestManager.Init();

        tutorialManager.isPanel9Showed = saveData.isPanel9Showed;
        rebirthManager.rebirthCount = saveData.rebirthCount;
        rebirthManager.lifeStoneOwned = saveData.lifeStoneOwned;
        foreach (KeyValuePair<int, int> buildingLevel in saveData.buildingLevels)
        {
            Building building = buildingManager.GetBuildingById(buildingLevel.Key);
            if (building != null)
            {
                building.level = buildingLevel.Value;
            }
        }

        cardGameManager.cardsOwned = saveData.cardsOwned;
        cardGameManager.cardsInPlayingDeck = saveData.cardsInPlayingDeck;
        cardGameManager.companionCardGameStat = saveData.companionCardGameStat;
        gemShopManager.globalDpsModifier = saveData.gemShopGlobalDpsModifier;
        gemShopManager.tapDamageModifier = saveData.gemShopTapDamageModifier;
        // Stats are set one key at a time through SetStat rather than by replacing the dictionary.
        foreach (KeyValuePair<string, double> stat in saveData.statDictionary)
        {
            statsManager.SetStat(stat.Key, stat.Value);
        }
        achievementManager.completedAchievements = saveData.completedAchievements;
        isGameRated = saveData.isGameRated;
    }
    #endregion
}
