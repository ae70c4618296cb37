/*
 * Runs a rotating set of three randomly picked quests, each with a progress counter and target,
 * plus one chest reward for completing them. GetDailyQuests lazily builds whichever of the quest
 * set or the reward is null, and GetNewQuest nulls both to force a rebuild. Game code reports
 * progress through AddAmount or SetAmount, which raise a menu notification once per completed
 * slot. UpdateTimes replaces the set after two hours and resets the daily claim counter after a
 * day. ClaimReward opens the chest, bumps that counter and rolls a new set. Init must run before
 * any member that reads currentDailyQuest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DailyQuestManager  {
    /// <summary>
    /// The active quest set; null until Init and briefly while GetNewQuest rebuilds it.
    /// </summary>
    public DailyQuest currentDailyQuest;
    /// <summary>
    /// Reward for the active set; its rarity comes from questsCompletedAtCurrentDay at the moment
    /// it is generated.
    /// </summary>
    public ChestReward currentChestReward;

    /// <summary>
    /// Set whenever a new quest set is built; UpdateTimes measures its age against dailyQuestLenth.
    /// </summary>
    public DateTime currentDailyQuestStartedAt;
    /// <summary>
    /// Stays DateTime.MinValue until the first quest set is built; after that only UpdateTimes
    /// moves it.
    /// </summary>
    public DateTime currentDayStartedAt;
    /// <summary>
    /// Claims made since the day started; it picks the reward rarity and is reset to 0 by
    /// UpdateTimes.
    /// </summary>
    public int questsCompletedAtCurrentDay = 0;

    /// <summary>
    /// Seconds a quest set lasts: 2 * 3600 = 7200, two hours.
    /// </summary>
    public double dailyQuestLenth = 2 * 3600;
    /// <summary>
    /// Seconds in a quest day: 24 * 3600 = 86400.
    /// </summary>
    public double dailyQuestDayLenth = 24 * 3600;

    /// <summary>
    /// One flag per slot, so the menu notification is raised only once per completed slot;
    /// GetNewQuest clears all three.
    /// </summary>
    bool isNotificicationShowed1 = false;
    bool isNotificicationShowed2 = false;
    bool isNotificicationShowed3 = false;

    public void Init() {
        GetDailyQuests();
    }

    /// <summary>
    /// Marks a slot as done whatever its collected amount, and IsCompleted honours the flag. Ids
    /// other than 1 to 3 are ignored. No notification check runs here.
    /// </summary>
    public void CompleteByGems(int _questId) {
        if(_questId == 1) {
            currentDailyQuest.quest1CompletedByGems = true;
        }
        if (_questId == 2) {
            currentDailyQuest.quest2CompletedByGems = true;
        }
        if (_questId == 3) {
            currentDailyQuest.quest3CompletedByGems = true;
        }
    }

    /// <summary>
    /// The counter is incremented before GetNewQuest because the new reward's rarity is read from
    /// it: the second claim of a day takes it from 1 to 2, so the next chest is EPIC. isClaimed is
    /// set on the set that GetNewQuest then drops.
    /// </summary>
    public void ClaimReward() {
        GameManager.instance.chestRewardManager.HandleOpen(currentChestReward);
        currentDailyQuest.isClaimed = true;
        questsCompletedAtCurrentDay += 1;

        GetNewQuest();
    }

    /// <summary>
    /// Gold and damage amounts go through GameManager.ToScientificString; other amounts use default
    /// double formatting. The boss and enemy texts read minLevel from currentDailyQuest, so it must
    /// be set. A type with no branch yields "n/a".
    /// </summary>
    private string GetQuestNameByProperties(QuestType questType, double amount) {
        if(questType == QuestType.COLLECT_GOLD) {
            return "Collect " + GameManager.ToScientificString(amount) + " gold";
        }
        if (questType == QuestType.COLLECT_CHEST) {
            return "Collect " + amount + " chest";
        }
        if (questType == QuestType.COLLECT_RUNE) {
            return "Collect " + amount + " rune";
        }
        if (questType == QuestType.COLLECT_GEM) {
            return "Collect " + amount + " gem";
        }
        if (questType == QuestType.COLLECT_ITEM_AMOUNT) {
            return "Get " + amount + " new items";
        }
        if (questType == QuestType.UPGRADE_ANY_COMPANION_TO_LEVEL) {
            return "Level up a companion to level " + amount;
        }
        if (questType == QuestType.UPGRADE_ANY_BUILDING_TO_LEVEL) {
            return "Level up a building to level " + amount;
        }
        if (questType == QuestType.USE_SPELL_AMOUNT) {
            return "Use spells " + amount + " times";
        }
        if (questType == QuestType.COLLECT_BLESS_AMOUNT) {
            return "Receive blessing " + amount + " times";
        }
        if (questType == QuestType.COLLECT_DOUBLE_BLESS_AMOUNT) {
            return "Receive double blessing " + amount + " times";
        }
        if (questType == QuestType.CLICK_TIMES) {
            return "Tap on emeny " + amount + " times";
        }
        if (questType == QuestType.CLICK_CRITICAL_TIMES) {
            return "Perform " + amount + " critical taps";
        }
        if (questType == QuestType.DEAL_DAMAGE) {
            return "Deal " + GameManager.ToScientificString(amount) + " damage";
        }
        if (questType == QuestType.DEAL_TAP_DAMAGE) {
            return "Deal " + GameManager.ToScientificString(amount) + " tap damage";
        }
        if (questType == QuestType.UNLOCK_ACHIEVEMENT) {
            return "Claim " + amount + " new achievements";
        }
        if (questType == QuestType.KILL_BOSS) {
            return "Kill " + amount + " boss at level " + currentDailyQuest.minLevel + " or higher";
        }
        if (questType == QuestType.KILL_ENEMY) {
            return "Kill " + amount + " enemy at level " + currentDailyQuest.minLevel + " or higher";
        }
        if (questType == QuestType.OPEN_CHEST) {
            return "Open " + amount + " chests";
        }
        return "n/a";
    }

    /// <summary>
    /// Enum.GetValues in GetDailyQuests lists these in value order, and that list is the candidate
    /// pool for random picks.
    /// </summary>
    public enum QuestType {
        COLLECT_GOLD,
        COLLECT_CHEST,
        COLLECT_RUNE,
        COLLECT_GEM,
        COLLECT_ITEM_AMOUNT,
        UPGRADE_ANY_COMPANION_TO_LEVEL,
        UPGRADE_ANY_BUILDING_TO_LEVEL,
        USE_SPELL_AMOUNT,
        COLLECT_BLESS_AMOUNT,
        COLLECT_DOUBLE_BLESS_AMOUNT,
        CLICK_TIMES,
        CLICK_CRITICAL_TIMES,
        DEAL_DAMAGE,
        DEAL_TAP_DAMAGE,
        UNLOCK_ACHIEVEMENT,
        KILL_BOSS,
        KILL_ENEMY,
        OPEN_CHEST
    }

    /// <summary>
    /// Maps slot ids 1 to 3 to that slot's type and required amount; any other id gives "n/a".
    /// </summary>
    public string GetQuestName(int _questId) {
        if (_questId == 1) {
            return GetQuestNameByProperties(currentDailyQuest.quest1Type, currentDailyQuest.quest1RequiredAmount);
        }
        if (_questId == 2) {
            return GetQuestNameByProperties(currentDailyQuest.quest2Type, currentDailyQuest.quest2RequiredAmount);
        }
        if (_questId == 3) {
            return GetQuestNameByProperties(currentDailyQuest.quest3Type, currentDailyQuest.quest3RequiredAmount);
        }
        return "n/a";
    }

    /// <summary>
    /// A slot counts as complete if it was bought with gems or its collected amount has reached the
    /// target; collected may go past the target. Unknown ids return false.
    /// </summary>
    public bool IsCompleted(int _questId) {
        if (_questId == 1) {
            if(currentDailyQuest.quest1CompletedByGems || currentDailyQuest.quest1CollectedAmount >= currentDailyQuest.quest1RequiredAmount) {
                return true;
            }
        }

        if (_questId == 2) {
            if (currentDailyQuest.quest2CompletedByGems || currentDailyQuest.quest2CollectedAmount >= currentDailyQuest.quest2RequiredAmount) {
                return true;
            }
        }

        if (_questId == 3) {
            if (currentDailyQuest.quest3CompletedByGems || currentDailyQuest.quest3CollectedAmount >= currentDailyQuest.quest3RequiredAmount) {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns collected divided by required without clamping, so 150 of 100 gives 1.5. Gem
    /// completion does not change this ratio. Unknown ids give 0.
    /// </summary>
    public float GetProgress(int _questId) {
        if (_questId == 1) {
            return (float)(currentDailyQuest.quest1CollectedAmount / currentDailyQuest.quest1RequiredAmount);
        }

        if (_questId == 2) {
            return (float)(currentDailyQuest.quest2CollectedAmount / currentDailyQuest.quest2RequiredAmount);
        }

        if (_questId == 3) {
            return (float)(currentDailyQuest.quest3CollectedAmount / currentDailyQuest.quest3RequiredAmount);
        }

        return 0;
    }

    /// <summary>
    /// Clearing both cached objects makes GetDailyQuests build a fresh set and a fresh reward, so
    /// the returned quest is always new.
    /// </summary>
    public DailyQuest GetNewQuest() {
        isNotificicationShowed1 = false;
        isNotificicationShowed2 = false;
        isNotificicationShowed3 = false;

        currentDailyQuest = null;
        currentChestReward = null;
        return GetDailyQuests();
    }

    /// <summary>
    /// Both checks use local DateTime.Now and a strict greater-than. If both expire in one call,
    /// GetNewQuest runs twice. The second set and its reward are built after the counter reset, so
    /// that reward is RARE.
    /// </summary>
    public void UpdateTimes() {
        double secondsPassed = (DateTime.Now - currentDailyQuestStartedAt).TotalSeconds;
        if (secondsPassed > dailyQuestLenth) {
            Debug.Log("daily quest ends, start a new one");
            GetNewQuest();
        }

        double secondsPassedSinceNewDay = (DateTime.Now - currentDayStartedAt).TotalSeconds;
        if(secondsPassedSinceNewDay > dailyQuestDayLenth) {
            Debug.Log("day ends, start a new one");

            // The day restarts at the moment of the check, not one day length after the previous
            // start, so later day boundaries shift to when this runs.
            currentDayStartedAt = DateTime.Now;
            questsCompletedAtCurrentDay = 0;

            GetNewQuest();
        }
    }

    /// <summary>
    /// The reward and the quest set are rebuilt independently, each only when null. Rarity by
    /// claims today: 0 or 1 gives RARE, 2 to 4 gives EPIC, 5 or more gives LEGENDARY.
    /// </summary>
    public DailyQuest GetDailyQuests() {
        if(currentChestReward == null) {
            if(questsCompletedAtCurrentDay <= 1) {
                currentChestReward = GameManager.instance.chestRewardManager.GenerateReward(ChestRewardManager.ChestRarity.RARE);
            } else if(questsCompletedAtCurrentDay >= 2 && questsCompletedAtCurrentDay <= 4) {
                currentChestReward = GameManager.instance.chestRewardManager.GenerateReward(ChestRewardManager.ChestRarity.EPIC);
            } else if (questsCompletedAtCurrentDay >= 5) {
                currentChestReward = GameManager.instance.chestRewardManager.GenerateReward(ChestRewardManager.ChestRarity.LEGENDARY);
            }
        }
         
        if (currentDailyQuest == null) {
            currentDailyQuestStartedAt = DateTime.Now;
            // Only the first generation starts the day timer; later resets happen in UpdateTimes.
            if(currentDayStartedAt == DateTime.MinValue) {
                currentDayStartedAt = DateTime.Now;
            }

            List<QuestType> questTypesToCheck = Enum.GetValues(typeof(QuestType)).Cast<QuestType>().ToList();
            // Building-level quests are never offered, because that type is taken out of the pool
            // here.
            questTypesToCheck.Remove(QuestType.UPGRADE_ANY_BUILDING_TO_LEVEL);

            // Unity's integer Random.Range excludes its maximum, so the index is always valid.
            // Removing each pick guarantees the three slot types differ.
            int randomIndex = UnityEngine.Random.Range(0, questTypesToCheck.Count);
            QuestType questType1 = questTypesToCheck[randomIndex];
            questTypesToCheck.RemoveAt(randomIndex);

            randomIndex = UnityEngine.Random.Range(0, questTypesToCheck.Count);
            QuestType questType2 = questTypesToCheck[randomIndex];
            questTypesToCheck.RemoveAt(randomIndex);

            randomIndex = UnityEngine.Random.Range(0, questTypesToCheck.Count);
            QuestType questType3 = questTypesToCheck[randomIndex];
            questTypesToCheck.RemoveAt(randomIndex);

            DailyQuest newQuest = new DailyQuest();
            newQuest.quest1Type = questType1;
            newQuest.quest2Type = questType2;
            newQuest.quest3Type = questType3;

            newQuest.quest1RequiredAmount = GetInitialRequiredAmount(questType1);
            newQuest.quest2RequiredAmount = GetInitialRequiredAmount(questType2);
            newQuest.quest3RequiredAmount = GetInitialRequiredAmount(questType3);

            // The integer range excludes the top value, so the result is maximumLevelReached minus
            // 2 up to maximumLevelReached. For example, 10 gives 8, 9 or 10. With a maximum of 1
            // the roll is -1 to 1, and the clamp below raises it to 1.
            newQuest.minLevel = UnityEngine.Random.Range(GameManager.instance.maximumLevelReached - 2, GameManager.instance.maximumLevelReached + 1);

            if (newQuest.minLevel < 1) {
                newQuest.minLevel = 1;
            }


            currentDailyQuest = newQuest;
        }

        return currentDailyQuest;
    }

    /// <summary>
    /// A type with no branch below keeps the default of 1. Integer Random.Range excludes its upper
    /// bound throughout.
    /// </summary>
    private double GetInitialRequiredAmount(QuestType _questType) {
        double amount = 1;
        if(_questType == QuestType.COLLECT_GOLD) {
            // The multiplier is 10 to 79. With 50 gold per enemy the target is 500 to 3950.
            amount = GameManager.instance.GetGoldForEnemyAtMaximumLevel() * UnityEngine.Random.Range(10, 80);
        }

        if (_questType == QuestType.COLLECT_CHEST) {
            amount = UnityEngine.Random.Range(2, 5);
        }

        if (_questType == QuestType.COLLECT_RUNE) {
            amount = UnityEngine.Random.Range(3, 15);
        }

        if (_questType == QuestType.COLLECT_GEM) {
            amount = UnityEngine.Random.Range(1, 5);
        }

        if (_questType == QuestType.COLLECT_ITEM_AMOUNT) {
            amount = UnityEngine.Random.Range(2, 4);
        }

        if (_questType == QuestType.UPGRADE_ANY_COMPANION_TO_LEVEL) {
            // Starting at 1 means an empty companion list still yields a target of 3 to 6.
            int highestCompanionLevel = 1;
            foreach (Companion companion in GameManager.instance.companions) {
                if(companion.level > highestCompanionLevel) {
                    highestCompanionLevel = companion.level;
                }
            }
             // For example, highest level 7 plus 2 to 5 gives a target of 9 to 12.
             amount = highestCompanionLevel + UnityEngine.Random.Range(2, 6);
        }

        if (_questType == QuestType.UPGRADE_ANY_BUILDING_TO_LEVEL) {
            int highestBuildingLevel = 1;
            foreach (Building building in GameManager.instance.buildingManager.buildings) {
                if (building.level > highestBuildingLevel) {
                    highestBuildingLevel = building.level;
                }
            }
            // Highest building level plus 1 to 3. GetDailyQuests removes this type from its pool,
            // so that path never reaches here.
            amount = highestBuildingLevel + UnityEngine.Random.Range(1, 4);
        }

        if (_questType == QuestType.USE_SPELL_AMOUNT) {
            amount = UnityEngine.Random.Range(2, 5);
        }

        if (_questType == QuestType.COLLECT_BLESS_AMOUNT) {
            amount = UnityEngine.Random.Range(5, 12);
        }

        if (_questType == QuestType.COLLECT_DOUBLE_BLESS_AMOUNT) {
            amount = UnityEngine.Random.Range(4, 8);
        }

        if (_questType == QuestType.CLICK_TIMES) {
            amount = UnityEngine.Random.Range(100, 500);
        }

        if (_questType == QuestType.CLICK_CRITICAL_TIMES) {
            amount = UnityEngine.Random.Range(5, 20);
        }

        if (_questType == QuestType.DEAL_DAMAGE) {
            // Click damage plus DPS, times a factor of 110 to 299.
            amount = (GameManager.instance.GetClickDamage() + GameManager.instance.GetDps()) * UnityEngine.Random.Range(110, 300);
        }

        if (_questType == QuestType.DEAL_TAP_DAMAGE) {
            amount = GameManager.instance.GetClickDamage() * UnityEngine.Random.Range(110, 300);
        }

        if (_questType == QuestType.UNLOCK_ACHIEVEMENT) {
            amount = UnityEngine.Random.Range(2, 4);
        }

        if (_questType == QuestType.KILL_BOSS) {
            amount = UnityEngine.Random.Range(1, 4);
        }

        if (_questType == QuestType.KILL_ENEMY) {
            amount = UnityEngine.Random.Range(60, 200);
        }

        if (_questType == QuestType.OPEN_CHEST) {
            amount = UnityEngine.Random.Range(2, 4);
        }

        return amount;
    }

    /// <summary>
    /// Used for counting quests. It adds to every slot whose type matches; since slot types differ,
    /// at most one slot changes. It does not stop at the target.
    /// </summary>
    public void AddAmount(double _amount, QuestType _type) {
        if (currentDailyQuest.quest1Type == _type) {
            currentDailyQuest.quest1CollectedAmount += _amount;
        }
        if (currentDailyQuest.quest2Type == _type) {
            currentDailyQuest.quest2CollectedAmount += _amount;
        }
        if (currentDailyQuest.quest3Type == _type) {
            currentDailyQuest.quest3CollectedAmount += _amount;
        }

        CheckForCompletion();
    }

    void CheckForCompletion() {
        // No notification appears while the daily quest menu is locked. Flags are not set then, so
        // the notification can fire once it unlocks.
        if (!GameManager.instance.featuresUnlockManager.isDailyQuestsMenuUnlocked) return;

        // Nothing is raised while the quests panel is open. A slot completed then notifies on the
        // first progress report after the panel closes.
        if (!GameManager.instance.dailyQuestsPanelGO.activeSelf) {
            if (IsCompleted(1) && !isNotificicationShowed1) {
                isNotificicationShowed1 = true;
                GameManager.instance.menuDailyQuestsGONotification.SetActive(true);
            }
            if (IsCompleted(2) && !isNotificicationShowed2) {
                isNotificicationShowed2 = true;
                GameManager.instance.menuDailyQuestsGONotification.SetActive(true);
            }
            if (IsCompleted(3) && !isNotificicationShowed3) {
                isNotificicationShowed3 = true;
                GameManager.instance.menuDailyQuestsGONotification.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Used for level-style quests: the collected value only ever rises. With 5 collected,
    /// SetAmount(3) leaves 5, and SetAmount(8) makes it 8.
    /// </summary>
    public void SetAmount(double _amount, QuestType _type) {
        if (currentDailyQuest.quest1Type == _type && currentDailyQuest.quest1CollectedAmount < _amount) {
            currentDailyQuest.quest1CollectedAmount = _amount;
        }
        if (currentDailyQuest.quest2Type == _type && currentDailyQuest.quest2CollectedAmount < _amount) {
            currentDailyQuest.quest2CollectedAmount = _amount;
        }
        if (currentDailyQuest.quest3Type == _type && currentDailyQuest.quest3CollectedAmount < _amount) {
            currentDailyQuest.quest3CollectedAmount = _amount;
        }

        CheckForCompletion();
    }
}
