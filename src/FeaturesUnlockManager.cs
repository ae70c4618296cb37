/*
 * Locks and unlocks seven main menu entries, each shown by a lock icon, a normal icon and a
 * button. Each entry has three methods. An Is check tests saved progress. A Set...ToUnlocked
 * method only sets its flag and swaps the icons and button. An Unlock method calls Set and also
 * shows a tutorial panel; all but the card game also turn on a menu notification.
 * CheckUnlocksAfterGameLoad restores state after loading with the checks and the silent Set
 * methods. LevelClearedAtTheFirstTimeUnlocks uses the Unlock methods, so the tutorial appears when
 * a feature first opens.
 */
using UnityEngine;
using UnityEngine.UI;

public class FeaturesUnlockManager : MonoBehaviour
{
    public GameObject menuTownSceneLockIconGO;
    public GameObject menuTownSceneNormalIconGO;
    public GameObject menuCardGameLockIconGO;
    public GameObject menuCardGameNormalIconGO;
    public Button menuCardGameButton;
    public GameObject menuCraftingLockIconGO;
    public GameObject menuCraftingNormalIconGO;
    public Button menuCraftingButton;
    public GameObject menuRewardsAndQuestsLockIconGO;
    public GameObject menuRewardsAndQuestsNormalIconGO;
    public Button menuRewardsAndQuestsButton;
    public GameObject menuSpellsLockIconGO;
    public GameObject menuSpellsNormalIconGO;
    public Button menuSpellsButton;
    public GameObject menuDailyQuestsLockIconGO;
    public GameObject menuDailyQuestsNormalIconGO;
    public Button menuDailyQuestsButton;
    public GameObject menuGemShopLockIconGO;
    public GameObject menuGemShopNormalIconGO;
    public Button menuGemShopButton;
    public GameObject menuRebirthLockIconGO;
    public GameObject menuRebirthNormalIconGO;
    public Button menuRebirthButton;

    /// <summary>
    /// Set only by the Set...ToUnlocked methods. While a flag stays true, its Unlock method returns
    /// early, so the tutorial panel and notification are not shown again.
    /// </summary>
    public bool isTownMenuUnlocked = false;
    public bool isCraftingMenuUnlocked = false;
    public bool isRewardsMenuUnlocked = false;
    public bool isSpellsMenuUnlocked = false;
    public bool isDailyQuestsMenuUnlocked = false;
    public bool isGemShopMenuUnlocked = false;
    public bool isRebirthMenuUnlocked = false;
    public bool isCardGameMenuUnlocked = false;

    /// <summary>
    /// Maximum-level thresholds: gem shop at 15, card game at 20, rebirth at 55. Both the load-time
    /// checks and the first-clear unlocks use them.
    /// </summary>
    int gemsMenuUnlockedAtLevel = 15;
    int rebirthMenuUnlockedAtLevel = 55;
    int cardGameUnlockedAtLevel = 20;

    /// <summary>
    /// Puts the seven handled entries back to lock icons and non-interactable buttons; the flags
    /// keep their values.
    /// </summary>
    public void ResetUnlocks()
    {
        menuSpellsLockIconGO.SetActive(true);
        menuSpellsNormalIconGO.SetActive(false);
        menuSpellsButton.interactable = false;

        menuRewardsAndQuestsLockIconGO.SetActive(true);
        menuRewardsAndQuestsNormalIconGO.SetActive(false);
        menuRewardsAndQuestsButton.interactable = false;

        menuGemShopLockIconGO.SetActive(true);
        menuGemShopNormalIconGO.SetActive(false);
        menuGemShopButton.interactable = false;

        menuCraftingLockIconGO.SetActive(true);
        menuCraftingNormalIconGO.SetActive(false);
        menuCraftingButton.interactable = false;

        menuDailyQuestsLockIconGO.SetActive(true);
        menuDailyQuestsNormalIconGO.SetActive(false);
        menuDailyQuestsButton.interactable = false;

        menuRebirthLockIconGO.SetActive(true);
        menuRebirthNormalIconGO.SetActive(false);
        menuRebirthButton.interactable = false;

        menuCardGameLockIconGO.SetActive(true);
        menuCardGameNormalIconGO.SetActive(false);
        menuCardGameButton.interactable = false;
    }


    /// <summary>
    /// Unlike the other Unlock methods, this one turns on no menu notification.
    /// </summary>
    public void UnlockCardGameMenu()
    {
        if (isCardGameMenuUnlocked) { return; }
        SetCardGameMenuToUnlocked();
        GameManager.instance.tutorialManager.ShowPanel11();
    }

    public void UnlockRebirthMenu()
    {
        if (isRebirthMenuUnlocked) { return; }
        SetRebirthMenuToUnlocked();
        GameManager.instance.tutorialManager.ShowPanel10();
        GameManager.instance.menuRebirthGONotification.SetActive(true);
    }

    public void UnlockQuestsMenu()
    {
        if (isDailyQuestsMenuUnlocked) { return; }
        
        SetQuestsMenuToUnlocked();
        GameManager.instance.tutorialManager.ShowPanel8();
        GameManager.instance.menuDailyQuestsGONotification.SetActive(true);
        // Unlocking daily quests also asks the quest manager for a new quest; the load path
        // through SetQuestsMenuToUnlocked does not.
        GameManager.instance.dailyQuestManager.GetNewQuest();
    }
    
    public void UnlockSpellsMenu()
    {
        if (isSpellsMenuUnlocked) { return; }
        
        SetSpellsMenuToUnlocked();
        GameManager.instance.tutorialManager.ShowPanel5();
        GameManager.instance.menuSpellsButtonGONotification.SetActive(true);
    }

    public void UnlockRewardsMenu()
    {
        if (isRewardsMenuUnlocked) { return; }
        
        SetRewardsMenuToUnlocked();
        GameManager.instance.tutorialManager.ShowPanel4();
        GameManager.instance.menuRewardsAndQuestsGONotification.SetActive(true);
    }

    public void UnlockGemsMenu()
    {
        if (isGemShopMenuUnlocked) { return; }
        
        SetGemsMenuToUnlocked();
        GameManager.instance.tutorialManager.ShowPanel7();
        GameManager.instance.menuGemShopGONotification.SetActive(true);
    }

    public void UnlockCraftingMenu()
    {
        if (isCraftingMenuUnlocked) { return; }
        
        SetCraftingMenuToUnlocked();
        GameManager.instance.tutorialManager.ShowPanel6();
        GameManager.instance.menuCraftingButtonGONotification.SetActive(true);
    }
    
    /// <summary>
    /// Restores the menu after loading without tutorials or notifications, since only the silent
    /// Set methods are called. Each entry is checked on its own, so any mix can come back unlocked.
    /// </summary>
    public void CheckUnlocksAfterGameLoad()
    {
        if (IsSpellsMenuUnlocked())
        {
            SetSpellsMenuToUnlocked();
        }

        if (IsRewardsMenuUnlocked())
        {
            SetRewardsMenuToUnlocked();
        }

        if (IsGemsMenuUnlocked())
        {
            SetGemsMenuToUnlocked();
        }

        if (IsCraftingMenuUnlocked())
        {
            SetCraftingMenuToUnlocked();
        }

        if (IsQuestsMenuUnlocked())
        {
            SetQuestsMenuToUnlocked();
        }

        if (IsRebirthMenuUnlocked())
        {
            SetRebirthMenuToUnlocked();
        }

        if (IsCardGameMenuUnlocked())
        {
            SetCardGameMenuToUnlocked();
        }
    }

    /// <summary>
    /// Depends only on the level; unlike every other check here, a past rebirth does not unlock it.
    /// </summary>
    bool IsCardGameMenuUnlocked()
    {
        if (GameManager.instance.maximumLevelReached >= cardGameUnlockedAtLevel) { return true; }
        return false;
    }

    bool IsRebirthMenuUnlocked()
    {
        // As in the checks below, any rebirth unlocks the menu; otherwise the maximum level must
        // reach 55.
        if (GameManager.instance.rebirthManager.rebirthCount > 0) { return true; }
        if (GameManager.instance.maximumLevelReached >= rebirthMenuUnlockedAtLevel) { return true; }
        return false;
    }

    bool IsQuestsMenuUnlocked()
    {
        if (GameManager.instance.rebirthManager.rebirthCount > 0) { return true; }

        // Daily quests open from maximum level 3, a threshold that lives only here and not in
        // LevelClearedAtTheFirstTimeUnlocks.
        if (GameManager.instance.maximumLevelReached >= 3)
        {
            return true;
        }
        return false;
    }

    bool IsRewardsMenuUnlocked()
    {
        if (GameManager.instance.rebirthManager.rebirthCount > 0) { return true; }

        // Any chest or key ever obtained opens the rewards menu.
        if (GameManager.instance.allTimeChestAmount > 0 || GameManager.instance.allTimeKeyAmount > 0)
        {
            return true;
        }
        return false;
    }

    bool IsSpellsMenuUnlocked()
    {
        if (GameManager.instance.rebirthManager.rebirthCount > 0) { return true; }

        // True as soon as any one spell counts as unlocked; without a rebirth, an empty spell list
        // gives false.
        foreach (Spell _spell in GameManager.instance.spellManager.spells)
        {
            if (GameManager.instance.IsSpellUnlocked(_spell))
            {
                return true;
            }
        }
        return false;
    }

    bool IsGemsMenuUnlocked()
    {
        if (GameManager.instance.rebirthManager.rebirthCount > 0) { return true; }

        if (GameManager.instance.maximumLevelReached >= gemsMenuUnlockedAtLevel)
        {
            return true;
        }
        return false;
    }

    bool IsCraftingMenuUnlocked()
    {
        if (GameManager.instance.rebirthManager.rebirthCount > 0) { return true; }
        
        // Crafting opens once any companion has an activated skill with unlockGearSlot set.
        foreach (Companion _companion in GameManager.instance.companions)
        {
            foreach (Skill _skill in _companion.activatedSkills)
            {
                if (_skill.unlockGearSlot)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Each Set method only writes its flag and swaps the two icons and the button state, so
    /// calling it again gives the same result.
    /// </summary>
    public void SetCardGameMenuToUnlocked()
    {
        isCardGameMenuUnlocked = true;
        menuCardGameLockIconGO.SetActive(false);
        menuCardGameNormalIconGO.SetActive(true);
        menuCardGameButton.interactable = true;
    }

    public void SetRebirthMenuToUnlocked()
    {
        isRebirthMenuUnlocked = true;
        menuRebirthLockIconGO.SetActive(false);
        menuRebirthNormalIconGO.SetActive(true);
        menuRebirthButton.interactable = true;
    }

    public void SetQuestsMenuToUnlocked()
    {
        isDailyQuestsMenuUnlocked = true;
        menuDailyQuestsLockIconGO.SetActive(false);
        menuDailyQuestsNormalIconGO.SetActive(true);
        menuDailyQuestsButton.interactable = true;
    }

    public void SetSpellsMenuToUnlocked()
    {
        isSpellsMenuUnlocked = true;
        menuSpellsLockIconGO.SetActive(false);
        menuSpellsNormalIconGO.SetActive(true);
        menuSpellsButton.interactable = true;
    }

    public void SetRewardsMenuToUnlocked()
    {
        isRewardsMenuUnlocked = true;
        menuRewardsAndQuestsLockIconGO.SetActive(false);
        menuRewardsAndQuestsNormalIconGO.SetActive(true);
        menuRewardsAndQuestsButton.interactable = true;
    }

    public void SetGemsMenuToUnlocked()
    {
        isGemShopMenuUnlocked = true;
        menuGemShopLockIconGO.SetActive(false);
        menuGemShopNormalIconGO.SetActive(true);
        menuGemShopButton.interactable = true;
    }

    public void SetCraftingMenuToUnlocked()
    {
        isCraftingMenuUnlocked = true;
        menuCraftingLockIconGO.SetActive(false);
        menuCraftingNormalIconGO.SetActive(true);
        menuCraftingButton.interactable = true;
    }

    public void LevelClearedAtTheFirstTimeUnlocks(int maximumLevelReached)
    {
        // Compares with equality, so each unlock fires only on the clear whose new maximum is
        // exactly the threshold. Reaching 15 unlocks the gem shop, and a later 16 does not try
        // again. Repeating a value does nothing more, because each Unlock method checks its flag.
        if (maximumLevelReached == gemsMenuUnlockedAtLevel)
        {
            UnlockGemsMenu();
        }

        if (maximumLevelReached == rebirthMenuUnlockedAtLevel)
        {
            UnlockRebirthMenu();
        }

        if (maximumLevelReached == cardGameUnlockedAtLevel)
        {
            UnlockCardGameMenu();
        }
    }
}
