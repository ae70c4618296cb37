// The scene list of the start, standing in for the Unity scene and prefab files: each scene is its
// root scripts, GameManager first, plus the values the engine stand-in's field filling can't guess.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A scene's scripts are created from these type lists, and SetUpGame looks every script it changes
/// up by type in the dictionary it is handed, so each type cast there must also appear in
/// GameScripts or the lookup throws KeyNotFoundException.
/// </summary>
public static class GameScenes
{
    public static readonly Type[] GameScripts =
    {
        typeof(GameManager), typeof(AudioManager), typeof(CardGameManager), typeof(CardGameMenuManager),
        typeof(FeaturesUnlockManager), typeof(SpellBonusManager), typeof(GemShopUIManager), typeof(IAPManager),
        typeof(GooglePlayManager), typeof(MagicForgeManager), typeof(TutorialManager), typeof(DailyRewardManager),
        typeof(ChestRewardsUIManager), typeof(AchievementUIManager), typeof(DailyQuestUIManager),
        typeof(CompanionQuestUIManager), typeof(CraftingManager), typeof(GameSettingsManager),
        typeof(InGameBonusManager), typeof(RandomBonusMonsterManager), typeof(RebirthUIManager),
    };

    /// <summary>
    /// Program.Main calls this before its first Engine.LoadScene, since scenes are loaded by the
    /// names registered here. The preload scene has a single script and no setup step.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("preload", new[] { typeof(Preloading) });
        // SetUpGame gets the created scripts keyed by their type; many fields it fills, such as
        // enemySpawnLocations, enemyPrefabs and the panels, are read by GameManager.Awake.
        Engine.RegisterScene("game", GameScripts, SetUpGame);
    }

    /// <summary>
    /// Prefab fields are filled first because later steps add components to companionUIPrefab,
    /// skillUIPrefab, cardPrefab and cardRowPrefab, and those fields are only set by that loop.
    /// </summary>
    static void SetUpGame(Dictionary<Type, MonoBehaviour> scripts)
    {
        GameManager gameManager = (GameManager)scripts[typeof(GameManager)];

        // A prefab field holds a prefab asset, not an object of the scene.
        foreach (MonoBehaviour script in scripts.Values)
        {
            // GetFields without binding flags returns only public fields, so a private prefab
            // field is never filled here.
            foreach (FieldInfo field in script.GetType().GetFields())
            {
                // Any public GameObject field whose name contains Prefab gets a prefab named after
                // the field, e.g. companionUIPrefab; fields such as nextLevelArrowGO are not
                // touched by this loop.
                if (field.FieldType == typeof(GameObject) && field.Name.Contains("Prefab")) field.SetValue(script, Engine.CreatePrefab(field.Name));
            }
        }

        // Four enemies and a boss in each area of five levels.
        EnemySpawnLocation.EnemyType[] types =
        {
            EnemySpawnLocation.EnemyType.NORMAL, EnemySpawnLocation.EnemyType.NORMAL, EnemySpawnLocation.EnemyType.ELITE,
            EnemySpawnLocation.EnemyType.NORMAL, EnemySpawnLocation.EnemyType.BOSS,
        };
        // GameManager indexes these by (level - 1) modulo the count, so with five locations level
        // 3 meets the elite, level 5 the boss and level 6 starts again at index 0.
        for (int i = 0; i < types.Length; i++)
        {
            EnemySpawnLocation location = AddChild(gameManager.gameObject, "EnemySpawnLocation" + i).AddComponent<EnemySpawnLocation>();
            location.enemyType = types[i];
            location.areaName = "Dark Forest";
            // EnemyDead moves to the next level once enemyKilledAtCurrentLevel reaches this, so a
            // boss level ends after one kill and the others after ten.
            location.enemiesNeedToKill = types[i] == EnemySpawnLocation.EnemyType.BOSS ? 1 : 10;
            // Locations sit 10 units apart on x, from 0 to 40; SpawnEnemy places each enemy at its
            // location's position.
            location.transform.position = new Vector3(i * 10, 0, 0);
            gameManager.enemySpawnLocations.Add(location);
        }
        // With one prefab in the list, SpawnEnemy's (level - 1) modulo pick always returns it; the
        // Enemy component is needed because SpawnEnemy reads it from every clone.
        GameObject enemyPrefab = Engine.CreatePrefab("Enemy");
        enemyPrefab.AddComponent<Enemy>();
        gameManager.enemyPrefabs.Add(enemyPrefab);

        // A companion row has a coin image on its level-up button and a long-press handler.
        CompanionUI companionUI = gameManager.companionUIPrefab.AddComponent<CompanionUI>();
        // levelUpButton is read right after AddComponent, so it must already be set when the
        // component is added.
        AddChild(companionUI.levelUpButton.gameObject, "CoinImage").AddComponent<Image>();
        AddChild(gameManager.companionUIPrefab, "CompanionButton").AddComponent<CompanionButtonUI>();
        // The upgrade notification starts hidden.
        companionUI.upgradeNotificationGO.SetActive(false);

        // A skill row's image sits in a frame that a locked row hides; its price is on its buy button.
        // The buy multiplier's label reads x1 until it is tapped.
        SkillUI skillUI = gameManager.skillUIPrefab.AddComponent<SkillUI>();
        // Nest moves the existing skill image under the new frame object instead of making a copy.
        Nest(AddChild(gameManager.skillUIPrefab, "SkillImageFrame"), skillUI.skillImage.gameObject);
        // The buy button and its price text move under buyButtonGO, so hiding that object hides
        // both.
        Nest(skillUI.buyButtonGO, skillUI.buyButton.gameObject, skillUI.priceText.gameObject);
        gameManager.companionBuyMultiplierText.text = "x1";

        CardGameManager cardGameManager = (CardGameManager)scripts[typeof(CardGameManager)];
        cardGameManager.cardPrefab.AddComponent<CardUi>();
        // Each of the five passes adds one player slot, one companion slot and one change button
        // to the card game manager.
        for (int i = 0; i < 5; i++)
        {
            cardGameManager.playerSlots.Add(AddChild(cardGameManager.gameObject, "playerSlot" + i).GetComponent<RectTransform>());
            cardGameManager.companionSlots.Add(AddChild(cardGameManager.gameObject, "companionSlot" + i).GetComponent<RectTransform>());
            cardGameManager.changeButtons.Add(AddChild(cardGameManager.gameObject, "changeButton" + i));
            // Index i is the button added just above only when changeButtons starts empty; each
            // button starts hidden.
            cardGameManager.changeButtons[i].SetActive(false);
        }
        CardGameMenuManager cardGameMenuManager = (CardGameMenuManager)scripts[typeof(CardGameMenuManager)];
        // Each deck row cloned from cardRowPrefab carries a CardAtManageDeckUi.
        cardGameMenuManager.cardRowPrefab.AddComponent<CardAtManageDeckUi>();

        // The settings' toggles and fps choice call their handlers.
        GameSettingsManager settings = (GameSettingsManager)scripts[typeof(GameSettingsManager)];
        settings.soundToggle.onValueChanged.AddListener(settings.SoundToggleChanged);
        settings.musicToggle.onValueChanged.AddListener(settings.MusicToggleChanged);
        settings.fpsLimitDropdown.onValueChanged.AddListener(settings.FpsLimitChanged);

        // The "no thanks" button takes the plain blessing.
        InGameBonusManager bonusManager = (InGameBonusManager)scripts[typeof(InGameBonusManager)];
        bonusManager.bonusPopupNoThanksButtonGo.GetComponent<Button>().onClick.AddListener(bonusManager.ActivateNormal);

        // The blessing panel and each tutorial panel carry a label, so the screen shows them while open;
        // a tutorial panel has its pulsing hand, the badges pulse and the next-level arrow swings.
        bonusManager.bonusPanelText.text = "Blessing";
        TutorialManager tutorialManager = (TutorialManager)scripts[typeof(TutorialManager)];
        // panel9 is not in this list, so it gets no label or hand, though it is hidden below with
        // the others.
        foreach (string panel in new[] { "panel4", "panel5", "panel6", "panel7", "panel8", "panel10", "panel11" })
        {
            // Panels are read by field name; a name with no matching public field makes GetField
            // return null and this line throw.
            GameObject panelGO = (GameObject)typeof(TutorialManager).GetField(panel).GetValue(tutorialManager);
            AddChild(panelGO, "label").AddComponent<Text>().text = "Tutorial";
            AddChild(panelGO, "hand").AddComponent<TutorialHandIcon>();
        }
        // These eight badges are the same fields hidden by name at the end of this method.
        foreach (GameObject badge in new[] { gameManager.menuSpellsButtonGONotification, gameManager.menuRewardsAndQuestsGONotification,
            gameManager.menuGemShopGONotification, gameManager.menuCraftingButtonGONotification, gameManager.menuRebirthGONotification,
            gameManager.menuDailyQuestsGONotification, gameManager.menuSettingsGONotification, gameManager.achievementsButtonNotificationImage })
        {
            badge.AddComponent<MenuNotificationUI>();
        }
        gameManager.nextLevelArrowGO.AddComponent<NextLevelNotificationArrowUi>();

        // What sits inside the panels and popups.
        Nest(gameManager.spellsPanelGO, gameManager.spellsParentGO);
        Nest(gameManager.skillsOverlayGO, gameManager.skillsParentGO, gameManager.companionSkillOverlayDpsText.gameObject);
        Nest(gameManager.gearOverlayGO, gameManager.gearSlotsText.gameObject, gameManager.gearItemsText.gameObject);
        Nest(gameManager.sacredOverlayGO, gameManager.sacredOverlayText.gameObject);
        Nest(gameManager.commonAlertPopupGO, gameManager.commonAlertPopupText.gameObject, gameManager.commonAlertPopupIcon.gameObject);
        Nest(gameManager.chestRewardPopupGO, gameManager.chestRewardPopupText.gameObject, gameManager.chestRewardPopupImage.gameObject);
        Nest(bonusManager.bonusPanelGO, bonusManager.bonusPanelText.gameObject);
        Nest(bonusManager.bonusPopupGO, bonusManager.bonusPopupText.gameObject, bonusManager.bonusPopupDoubledTextGO, bonusManager.bonusPopupDoublingFailedTextGO);
        // c only shortens the long card-game lists below.
        CardGameManager c = cardGameManager;
        Nest(gameManager.cardGamePanelGO, c.gameStateText.gameObject, c.gameTypeText.gameObject, c.changesLeftText.gameObject,
            c.currentStandingText.gameObject, c.giveUpButton, c.closeButtonAfterMatch, c.playerHandContainer, c.companionHandContainer,
            c.placedCardsContainer, c.selectGameTypePopup, c.gameOverWinPopupGoldGo, c.gameOverWinPopupCardGo, c.gameOverWinPopupPracticeGo,
            c.gameOverLostPopupGoldGo, c.gameOverLostPopupCardGo, c.gameOverLostPopupPracticeGo, c.gameOverDrawPopupGo);
        Nest(c.selectGameTypePopup, c.gameTypePopupInfoText.gameObject, c.selectGameTypePopupGoldButton.gameObject, c.selectGameTypePopupCardButton.gameObject);
        Nest(c.gameOverWinPopupGoldGo, c.gameOverWinPopupGoldText.gameObject);
        Nest(c.gameOverWinPopupCardGo, c.gameOverWinPopupCardContainer, c.gameOverWinPopupOkayButton);
        // The win popup's card container holds four card backs; the lost popup's holds one.
        Nest(c.gameOverWinPopupCardContainer, c.gameOverWinPopupCardBack1, c.gameOverWinPopupCardBack2, c.gameOverWinPopupCardBack3, c.gameOverWinPopupCardBack4);
        Nest(c.gameOverLostPopupGoldGo, c.gameOverLostPopupGoldText.gameObject);
        Nest(c.gameOverLostPopupCardGo, c.gameOverLostPopupCardContainer);
        Nest(c.gameOverLostPopupCardContainer, c.gameOverLostPopupCardBack1);
        Nest(cardGameMenuManager.deckPanelGO, cardGameMenuManager.ownedCardsParentGO, cardGameMenuManager.deckCardsParentGO,
            cardGameMenuManager.addToDeckButtonGO, cardGameMenuManager.removeFromDeckButtonGO);
        RebirthUIManager rebirthUIManager = (RebirthUIManager)scripts[typeof(RebirthUIManager)];
        Nest(rebirthUIManager.rebirthPanelGO, rebirthUIManager.currentLifeStonesText.gameObject, rebirthUIManager.nextRebirthText.gameObject);
        CraftingManager craftingManager = (CraftingManager)scripts[typeof(CraftingManager)];
        Nest(craftingManager.craftingPanelGO, craftingManager.craftedItemsParentGO);
        MagicForgeManager forge = (MagicForgeManager)scripts[typeof(MagicForgeManager)];
        Nest(forge.magicForgePanelGO, forge.slot1Go, forge.slot2Go, forge.slot3Go, forge.slot4Go, forge.itemsParentGo, forge.addedRunesText.gameObject,
            forge.forgedItemImage.gameObject, forge.forgedItemNameText.gameObject, forge.forgedItemDescriptionText.gameObject);
        DailyRewardManager daily = (DailyRewardManager)scripts[typeof(DailyRewardManager)];
        Nest(daily.dailyRewardAcceptOverlayGO, daily.rewardText.gameObject, daily.rewardImage.gameObject);

        // Panels, popups and badges are hidden until something opens them.
        Hide(gameManager, "commonAlertPopupGO", "chestRewardPopupGO", "notEnoughGemPopupGO", "rateGamePopupGO", "skillsOverlayGO",
            "gearOverlayGO", "sacredOverlayGO", "spellsPanelGO", "dailyQuestsPanelGO", "cardGamePanelGO", "nextLevelArrowGO",
            "menuSpellsButtonGONotification", "menuRewardsAndQuestsGONotification", "menuGemShopGONotification",
            "menuCraftingButtonGONotification", "menuRebirthGONotification", "menuDailyQuestsGONotification",
            "menuSettingsGONotification", "achievementsButtonNotificationImage");
        // The after-match close button also starts hidden.
        Hide(cardGameManager, "selectGameTypePopup", "gameOverWinPopupGoldGo", "gameOverWinPopupCardGo", "gameOverWinPopupPracticeGo",
            "gameOverLostPopupGoldGo", "gameOverLostPopupCardGo", "gameOverLostPopupPracticeGo", "gameOverDrawPopupGo", "closeButtonAfterMatch");
        Hide(scripts[typeof(CardGameMenuManager)], "deckPanelGO");
        Hide(scripts[typeof(CraftingManager)], "craftingPanelGO");
        Hide(scripts[typeof(MagicForgeManager)], "magicForgePanelGO");
        Hide(scripts[typeof(DailyRewardManager)], "dailyRewardChestGO", "dailyRewardPopupOverlayGO", "dailyRewardAcceptOverlayGO");
        Hide(bonusManager, "bonusPanelGO", "bonusPopupGO");
        Hide(scripts[typeof(RebirthUIManager)], "rebirthPanelGO");
        Hide(scripts[typeof(TutorialManager)], "panel4", "panel5", "panel6", "panel7", "panel8", "panel9", "panel10", "panel11");
    }

    /// <summary>
    /// Fields are found by name on the script's runtime type; an unknown name makes GetField return
    /// null and the call throw, and a field that is not a GameObject fails the cast.
    /// </summary>
    static void Hide(MonoBehaviour script, params string[] fields)
    {
        foreach (string field in fields) ((GameObject)script.GetType().GetField(field).GetValue(script)).SetActive(false);
    }

    /// <summary>
    /// worldPositionStays false keeps each child's local position, rotation and scale, so it keeps
    /// the same offset inside its new parent.
    /// </summary>
    static void Nest(GameObject parent, params GameObject[] children)
    {
        foreach (GameObject child in children) child.transform.SetParent(parent.transform, false);
    }

    /// <summary>
    /// Returns the new child so callers can chain AddComponent onto it.
    /// </summary>
    static GameObject AddChild(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform, false);
        return child;
    }
}
