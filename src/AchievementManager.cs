/*
 * Defines the achievement catalogue and decides, for each entry, whether it is claimable, claimed,
 * and how far along it is. The constructor fills the list once, and every later check reads live
 * counters from GameManager.instance: the all-time gold, chest and rune totals, companion levels,
 * and named statsManager stats. Each achievement is tested by comparing its amountToCollect
 * threshold with the counter that its achievementType selects. Claiming records the id in
 * completedAchievements, grants gems and advances a daily quest. A separate id list makes sure
 * each newly claimable entry raises the menu notification only once.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class AchievementManager
{

    public bool isClaimableNotificationShowed;

    /// <summary>
    /// Selects which counter an achievement is measured against. Only nine of these members have a
    /// branch in GetProgress and IsClaimable. Any other type shows "n/a" as its progress and is
    /// never claimable.
    /// </summary>
    public enum AchievementType
    {
        COLLECT_GOLD,
        COLLECT_CHEST,
        COLLECT_RUNE,
        KILL_ENEMY,
        KILL_ELITE,
        KILL_BOSS,
        COMPLETE_DAILY_QUEST,
        CRAFT_ITEM_AMOUNT,
        HIRE_COMPANION_AMOUNT,
        UPGRADE_ANY_COMPANION_TO_LEVEL,
        UPGRADE_ANY_BUILDING_TO_LEVEL,
        COLLECT_BLESS_AMOUNT,
        COLLECT_DOUBLE_BLESS_AMOUNT,
        CLICK_TIMES,
        CLICK_CRITICAL_TIMES,
        DEAL_DAMAGE,
        DEAL_TAP_DAMAGE,
    }

    /// <summary>
    /// Filled in insertion order by CreateAchievements. AchievementUIManager.FillElements creates
    /// rows in this same order, so the list order is also the display order.
    /// </summary>
    public List<Achievement> achievements = new List<Achievement>();
    /// <summary>
    /// Ids of achievements already claimed. IsClaimed only tests membership here, so ids must be
    /// unique across the catalogue, or claiming one entry would mark every entry that shares its
    /// id.
    /// </summary>
    public List<int> completedAchievements = new List<int>();
    /// <summary>
    /// Ids that have already raised the claimable notification. CheckForAnyClaimable adds to this
    /// list and nothing here removes from it, so each id triggers the notification at most once.
    /// </summary>
    public List<int> notificationShowedForIds = new List<int>();

    /// <summary>
    /// Builds the catalogue at once, so achievements is populated before any lookup, progress or
    /// claim call.
    /// </summary>
    public AchievementManager()
    {
        CreateAchievements();
    }

    /// <summary>
    /// Returns a display string, either "Completed", "current/target" for a supported type, or
    /// "n/a". Each branch reads the same counter that IsClaimable compares for that type, so the
    /// numbers shown match the claim decision.
    /// </summary>
    public string GetProgress(Achievement _achievement)
    {

        // Tested before any counter is read, so a claimable or claimed entry never shows a count
        // past its target. For example, 60 gold against a 50 target displays "Completed" rather
        // than "60/50".
        if (IsClaimable(_achievement) || IsClaimed(_achievement))
        {
            return "Completed";
        }

        if (_achievement.achievementType == AchievementType.COLLECT_GOLD)
        {
            // Both sides go through GameManager.ToScientificString, because gold targets in the
            // catalogue reach 2.5e200 and must fit in a UI text field.
            return GameManager.ToScientificString(GameManager.instance.GetAllTimeGoldAmount()) + "/" + GameManager.ToScientificString(_achievement.amountToCollect);
        }
        else if (_achievement.achievementType == AchievementType.COLLECT_CHEST)
        {
            // Chest counts are joined as plain numbers, without ToScientificString, because their
            // targets stop at 250.
            return GameManager.instance.allTimeChestAmount + "/" + _achievement.amountToCollect;
        }
        else if (_achievement.achievementType == AchievementType.HIRE_COMPANION_AMOUNT)
        {
            // A companion counts as hired when its level is above zero. IsClaimable repeats this
            // same loop, so a change to the rule has to be made in both places.
            int companionsHired = 0;
            foreach (Companion companion in GameManager.instance.companions)
            {
                if (companion.level > 0)
                {
                    companionsHired++;
                }
            }

            return companionsHired + "/" + _achievement.amountToCollect;
        }
        else if (_achievement.achievementType == AchievementType.COLLECT_RUNE)
        {
            return GameManager.ToScientificString(GameManager.instance.allTimeRuneAmount) + "/" + GameManager.ToScientificString(_achievement.amountToCollect);
        }
        else if (_achievement.achievementType == AchievementType.KILL_ENEMY)
        {
            // Kill, daily quest and craft progress come from statsManager string keys. These keys
            // must match the ones IsClaimable uses and the ones the stats are recorded under,
            // otherwise progress and claimability will disagree.
            return GameManager.ToScientificString(GameManager.instance.statsManager.GetStat("statEnemyKilled"))
                + "/" + GameManager.ToScientificString(_achievement.amountToCollect);
        }
        else if (_achievement.achievementType == AchievementType.KILL_ELITE)
        {
            return GameManager.ToScientificString(GameManager.instance.statsManager.GetStat("statEliteKilled"))
                + "/" + GameManager.ToScientificString(_achievement.amountToCollect);
        }
        else if (_achievement.achievementType == AchievementType.KILL_BOSS)
        {
            return GameManager.ToScientificString(GameManager.instance.statsManager.GetStat("statBossKilled"))
                + "/" + GameManager.ToScientificString(_achievement.amountToCollect);
        }
        else if (_achievement.achievementType == AchievementType.COMPLETE_DAILY_QUEST)
        {
            return GameManager.ToScientificString(GameManager.instance.statsManager.GetStat("statDailyQuestCompleted"))
                + "/" + GameManager.ToScientificString(_achievement.amountToCollect);
        }
        else if (_achievement.achievementType == AchievementType.CRAFT_ITEM_AMOUNT)
        {
            return GameManager.ToScientificString(GameManager.instance.statsManager.GetStat("statItemCrafted"))
                + "/" + GameManager.ToScientificString(_achievement.amountToCollect);
        }
        else
        {
            // Reached for every enum member without a branch above, such as
            // UPGRADE_ANY_BUILDING_TO_LEVEL or DEAL_DAMAGE.
            return "n/a";
        }


    }

    /// <summary>
    /// Scans the catalogue in list order and flags the first claimable, unclaimed entry that has
    /// not yet been notified, by switching on the settings menu badge and the achievements button
    /// badge.
    /// </summary>
    public void CheckForAnyClaimable()
    {
        foreach (Achievement achievement in achievements)
        {
            // An entry that is already claimed still passes IsClaimable, because the counters keep
            // their totals. The explicit IsClaimed check is therefore what keeps claimed entries
            // from lighting the badge.
            if (IsClaimable(achievement) && !IsClaimed(achievement) && !notificationShowedForIds.Contains(achievement.id))
            {
                // The id is recorded before the badges are shown, so the next call moves on to
                // other entries instead of re-triggering on this one.
                notificationShowedForIds.Add(achievement.id);

                GameManager.instance.menuSettingsGONotification.SetActive(true);
                GameManager.instance.achievementsButtonNotificationImage.SetActive(true);
                // Stops after the first match, so each call marks at most one id. Other pending
                // entries get their turn on later calls.
                break;
            }
        }
    }

    /// <summary>
    /// True when the selected counter has reached the threshold. The comparison uses &lt;=, so
    /// reaching the target exactly counts: Golden Touch Tier 2 with 5000 all-time gold is
    /// claimable, while 4999 is not. This method does not look at completedAchievements.
    /// </summary>
    public bool IsClaimable(Achievement _achievement)
    {
        if (_achievement.achievementType == AchievementType.COLLECT_GOLD
            && _achievement.amountToCollect <= GameManager.instance.GetAllTimeGoldAmount())
        {
            return true;
        }
        else if (_achievement.achievementType == AchievementType.COLLECT_CHEST
            && _achievement.amountToCollect <= GameManager.instance.allTimeChestAmount)
        {
            return true;
        }
        else if (_achievement.achievementType == AchievementType.HIRE_COMPANION_AMOUNT)
        {
            // This branch is written as a nested if rather than a single && condition, so when
            // fewer companions are hired than required it falls through to the final return false.
            int companionsHired = 0;
            foreach (Companion companion in GameManager.instance.companions)
            {
                if (companion.level > 0)
                {
                    companionsHired++;
                }
            }

            if (_achievement.amountToCollect <= companionsHired)
            {
                return true;
            }
        }
        else if (_achievement.achievementType == AchievementType.COLLECT_RUNE
            && _achievement.amountToCollect <= GameManager.instance.allTimeRuneAmount)
        {
            return true;
        }
        else if (_achievement.achievementType == AchievementType.KILL_ENEMY
            && _achievement.amountToCollect <= GameManager.instance.statsManager.GetStat("statEnemyKilled"))
        {
            return true;
        }
        else if (_achievement.achievementType == AchievementType.KILL_ELITE
            && _achievement.amountToCollect <= GameManager.instance.statsManager.GetStat("statEliteKilled"))
        {
            return true;
        }
        else if (_achievement.achievementType == AchievementType.KILL_BOSS
            && _achievement.amountToCollect <= GameManager.instance.statsManager.GetStat("statBossKilled"))
        {
            return true;
        }
        else if (_achievement.achievementType == AchievementType.COMPLETE_DAILY_QUEST
            && _achievement.amountToCollect <= GameManager.instance.statsManager.GetStat("statDailyQuestCompleted"))
        {
            return true;
        }
        else if (_achievement.achievementType == AchievementType.CRAFT_ITEM_AMOUNT
            && _achievement.amountToCollect <= GameManager.instance.statsManager.GetStat("statItemCrafted"))
        {
            return true;
        }
        // Covers both an unmet threshold and any achievementType without a branch above.
        return false;
    }

    /// <summary>
    /// Decided only by whether the id is present in completedAchievements, not by the achievement
    /// object itself.
    /// </summary>
    public bool IsClaimed(Achievement _achievement)
    {
        if (completedAchievements.Contains(_achievement.id))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Linear search by id that returns the first match. When no id matches, List.Find returns the
    /// default value of Achievement.
    /// </summary>
    public Achievement GetAchievementById(int id)
    {
        return achievements.Find(item => item.id == id);
    }

    /// <summary>
    /// Records the claim and pays out. The only check here is that the id isn't already recorded,
    /// which blocks a second payout. Whether the threshold is met is decided by the caller:
    /// AchievementUI enables its claim button only when IsClaimable is true.
    /// </summary>
    public void Claim(Achievement achievement)
    {
        if (!completedAchievements.Contains(achievement.id))
        {
            // The id is added before the gems are granted, so the Contains guard above already
            // rejects any repeat claim.
            completedAchievements.Add(achievement.id);
            GameManager.instance.EarnGem(achievement.gemReward);

            // Each successful claim counts as one unit toward UNLOCK_ACHIEVEMENT daily quests.
            // Repeat calls for the same id skip this step too.
            GameManager.instance.dailyQuestManager.AddAmount(1, DailyQuestManager.QuestType.UNLOCK_ACHIEVEMENT);
        }
    }

    /// <summary>
    /// Hard-coded catalogue. Each entry gets a fresh Achievement before its fields are set and it
    /// is added. Reusing one instance would add the same object several times, and every entry
    /// would end up with the last values.
    /// </summary>
    private void CreateAchievements()
    {
        Achievement temporaryAchievement = new Achievement();
        temporaryAchievement.id = 1;
        temporaryAchievement.name = "Leader Tier 1";
        temporaryAchievement.description = "Hire 3 companion";
        temporaryAchievement.gemReward = 1;
        temporaryAchievement.achievementType = AchievementType.HIRE_COMPANION_AMOUNT;
        temporaryAchievement.amountToCollect = 3;
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 2;
        temporaryAchievement.name = "Leader tier 2";
        temporaryAchievement.description = "Hire 10 companion";
        temporaryAchievement.gemReward = 2;
        temporaryAchievement.achievementType = AchievementType.HIRE_COMPANION_AMOUNT;
        temporaryAchievement.amountToCollect = 10;
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 3;
        temporaryAchievement.name = "Leader Tier 3";
        temporaryAchievement.description = "Hire 20 companion";
        temporaryAchievement.gemReward = 2;
        temporaryAchievement.achievementType = AchievementType.HIRE_COMPANION_AMOUNT;
        temporaryAchievement.amountToCollect = 20;
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 4;
        temporaryAchievement.name = "Leader Tier 4";
        temporaryAchievement.description = "Hire 30 companion";
        temporaryAchievement.gemReward = 2;
        temporaryAchievement.achievementType = AchievementType.HIRE_COMPANION_AMOUNT;
        temporaryAchievement.amountToCollect = 30;
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 5;
        temporaryAchievement.name = "Leader Tier 5";
        temporaryAchievement.description = "Hire 50 companion";
        temporaryAchievement.gemReward = 3;
        temporaryAchievement.achievementType = AchievementType.HIRE_COMPANION_AMOUNT;
        temporaryAchievement.amountToCollect = 50;
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        // Gold tiers use ids from 10 upward, and the other families also start at round tens.
        // Within each family, tiers rise in both threshold and gem reward.
        temporaryAchievement.id = 10;
        temporaryAchievement.name = "Golden Touch Tier 1";
        temporaryAchievement.description = "Collect 50 gold";
        temporaryAchievement.gemReward = 1;
        temporaryAchievement.achievementType = AchievementType.COLLECT_GOLD;
        temporaryAchievement.amountToCollect = 50;
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 11;
        temporaryAchievement.name = "Golden Touch Tier 2";
        temporaryAchievement.description = "Collect 5000 gold";
        temporaryAchievement.gemReward = 2;
        temporaryAchievement.achievementType = AchievementType.COLLECT_GOLD;
        temporaryAchievement.amountToCollect = 5000;
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 12;
        temporaryAchievement.name = "Golden Touch Tier 3";
        temporaryAchievement.description = "Collect 50000 gold";
        temporaryAchievement.gemReward = 2;
        temporaryAchievement.achievementType = AchievementType.COLLECT_GOLD;
        temporaryAchievement.amountToCollect = 50000;
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 13;
        temporaryAchievement.name = "Golden Touch Tier 4";
        temporaryAchievement.description = "Collect 4.1e5 gold";
        temporaryAchievement.gemReward = 2;
        temporaryAchievement.achievementType = AchievementType.COLLECT_GOLD;
        // Parsed with CultureInfo.InvariantCulture so that "." is read as the decimal point and
        // "e" as the exponent whatever the device locale is. This string gives 410000.
        temporaryAchievement.amountToCollect = double.Parse("4.1e5", CultureInfo.InvariantCulture);
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 14;
        temporaryAchievement.name = "Golden Touch Tier 5";
        temporaryAchievement.description = "Collect 6.5e8 gold";
        temporaryAchievement.gemReward = 2;
        temporaryAchievement.achievementType = AchievementType.COLLECT_GOLD;
        temporaryAchievement.amountToCollect = double.Parse("6.5e8", CultureInfo.InvariantCulture);
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 15;
        temporaryAchievement.name = "Golden Touch Tier 6";
        temporaryAchievement.description = "Collect 9.2e15 gold";
        temporaryAchievement.gemReward = 3;
        temporaryAchievement.achievementType = AchievementType.COLLECT_GOLD;
        temporaryAchievement.amountToCollect = double.Parse("9.2e15", CultureInfo.InvariantCulture);
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        // This tier gets id 18 and is added before ids 16 and 17. The display follows list order,
        // so the tiers appear as 7, 8, 9 even though their ids are not sorted.
        temporaryAchievement.id = 18;
        temporaryAchievement.name = "Golden Touch Tier 7";
        temporaryAchievement.description = "Collect 2.2e20 gold";
        temporaryAchievement.gemReward = 3;
        temporaryAchievement.achievementType = AchievementType.COLLECT_GOLD;
        temporaryAchievement.amountToCollect = double.Parse("2.2e20", CultureInfo.InvariantCulture);
        achievements.Add(temporaryAchievement);


        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 16;
        temporaryAchievement.name = "Golden Touch Tier 8";
        temporaryAchievement.description = "Collect 1.6e60 gold";
        temporaryAchievement.gemReward = 3;
        temporaryAchievement.achievementType = AchievementType.COLLECT_GOLD;
        temporaryAchievement.amountToCollect = double.Parse("1.6e60", CultureInfo.InvariantCulture);
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 17;
        temporaryAchievement.name = "Golden Touch Tier 9";
        temporaryAchievement.description = "Collect 2.5e200 gold";
        temporaryAchievement.gemReward = 3;
        temporaryAchievement.achievementType = AchievementType.COLLECT_GOLD;
        // 2.5e200 is far beyond any integer type, so amountToCollect and the gold total have to be
        // compared as doubles.
        temporaryAchievement.amountToCollect = double.Parse("2.5e200", CultureInfo.InvariantCulture);
        achievements.Add(temporaryAchievement);


        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 20;
        temporaryAchievement.name = "Redemption Tier 1";
        temporaryAchievement.description = "Collect 5 chests";
        temporaryAchievement.gemReward = 1;
        temporaryAchievement.achievementType = AchievementType.COLLECT_CHEST;
        temporaryAchievement.amountToCollect = 5;
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 21;
        temporaryAchievement.name = "Redemption Tier 2";
        temporaryAchievement.description = "Collect 15 chests";
        temporaryAchievement.gemReward = 1;
        temporaryAchievement.achievementType = AchievementType.COLLECT_CHEST;
        temporaryAchievement.amountToCollect = 15;
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 22;
        temporaryAchievement.name = "Redemption Tier 3";
        temporaryAchievement.description = "Collect 30 chests";
        temporaryAchievement.gemReward = 2;
        temporaryAchievement.achievementType = AchievementType.COLLECT_CHEST;
        temporaryAchievement.amountToCollect = 30;
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 23;
        temporaryAchievement.name = "Redemption Tier 4";
        temporaryAchievement.description = "Collect 50 chests";
        temporaryAchievement.gemReward = 2;
        temporaryAchievement.achievementType = AchievementType.COLLECT_CHEST;
        temporaryAchievement.amountToCollect = 50;
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 24;
        temporaryAchievement.name = "Redemption Tier 5";
        temporaryAchievement.description = "Collect 80 chests";
        temporaryAchievement.gemReward = 2;
        temporaryAchievement.achievementType = AchievementType.COLLECT_CHEST;
        temporaryAchievement.amountToCollect = 80;
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 25;
        temporaryAchievement.name = "Redemption Tier 6";
        temporaryAchievement.description = "Collect 130 chests";
        temporaryAchievement.gemReward = 3;
        temporaryAchievement.achievementType = AchievementType.COLLECT_CHEST;
        temporaryAchievement.amountToCollect = 130;
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 26;
        temporaryAchievement.name = "Redemption Tier 7";
        temporaryAchievement.description = "Collect 250 chests";
        temporaryAchievement.gemReward = 3;
        temporaryAchievement.achievementType = AchievementType.COLLECT_CHEST;
        temporaryAchievement.amountToCollect = 250;
        achievements.Add(temporaryAchievement);


        // Rune, kill, boss, daily quest and crafting tiers below all use small whole-number
        // thresholds, assigned straight to amountToCollect.
        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 30;
        temporaryAchievement.name = "Chosen King Tier 1";
        temporaryAchievement.description = "Collect 5 runes";
        temporaryAchievement.gemReward = 1;
        temporaryAchievement.achievementType = AchievementType.COLLECT_RUNE;
        temporaryAchievement.amountToCollect = 5;
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 31;
        temporaryAchievement.name = "Chosen King Tier 2";
        temporaryAchievement.description = "Collect 25 runes";
        temporaryAchievement.gemReward = 1;
        temporaryAchievement.achievementType = AchievementType.COLLECT_RUNE;
        temporaryAchievement.amountToCollect = 25;
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 32;
        temporaryAchievement.name = "Chosen King Tier 3";
        temporaryAchievement.description = "Collect 50 runes";
        temporaryAchievement.gemReward = 1;
        temporaryAchievement.achievementType = AchievementType.COLLECT_RUNE;
        temporaryAchievement.amountToCollect = 50;
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 40;
        temporaryAchievement.name = "Challenger Tier 1";
        temporaryAchievement.description = "Kill 50 enemies";
        temporaryAchievement.gemReward = 1;
        temporaryAchievement.achievementType = AchievementType.KILL_ENEMY;
        temporaryAchievement.amountToCollect = 50;
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 41;
        temporaryAchievement.name = "Challenger Tier 2";
        temporaryAchievement.description = "Kill 200 enemies";
        temporaryAchievement.gemReward = 1;
        temporaryAchievement.achievementType = AchievementType.KILL_ENEMY;
        temporaryAchievement.amountToCollect = 200;
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 42;
        temporaryAchievement.name = "Challenger Tier 3";
        temporaryAchievement.description = "Kill 400 enemies";
        temporaryAchievement.gemReward = 1;
        temporaryAchievement.achievementType = AchievementType.KILL_ENEMY;
        temporaryAchievement.amountToCollect = 400;
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 43;
        temporaryAchievement.name = "Challenger Tier 4";
        temporaryAchievement.description = "Kill 1000 enemies";
        temporaryAchievement.gemReward = 2;
        temporaryAchievement.achievementType = AchievementType.KILL_ENEMY;
        temporaryAchievement.amountToCollect = 1000;
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 44;
        temporaryAchievement.name = "Challenger Tier 5";
        temporaryAchievement.description = "Kill 3000 enemies";
        temporaryAchievement.gemReward = 3;
        temporaryAchievement.achievementType = AchievementType.KILL_ENEMY;
        temporaryAchievement.amountToCollect = 3000;
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 45;
        // Elite and boss families read separate statsManager keys, statEliteKilled and
        // statBossKilled, independent of statEnemyKilled.
        temporaryAchievement.name = "Fearless Tier 1";
        temporaryAchievement.description = "Kill 5 elites";
        temporaryAchievement.gemReward = 1;
        temporaryAchievement.achievementType = AchievementType.KILL_ELITE;
        temporaryAchievement.amountToCollect = 5;
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 46;
        temporaryAchievement.name = "Fearless Tier 2";
        temporaryAchievement.description = "Kill 30 elites";
        temporaryAchievement.gemReward = 1;
        temporaryAchievement.achievementType = AchievementType.KILL_ELITE;
        temporaryAchievement.amountToCollect = 30;
        achievements.Add(temporaryAchievement);


        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 50;
        temporaryAchievement.name = "Dauntless Tier 1";
        temporaryAchievement.description = "Kill 5 bosses";
        temporaryAchievement.gemReward = 1;
        temporaryAchievement.achievementType = AchievementType.KILL_BOSS;
        temporaryAchievement.amountToCollect = 5;
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 51;
        temporaryAchievement.name = "Dauntless Tier 2";
        temporaryAchievement.description = "Kill 50 bosses";
        temporaryAchievement.gemReward = 1;
        temporaryAchievement.achievementType = AchievementType.KILL_BOSS;
        temporaryAchievement.amountToCollect = 50;
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 60;
        temporaryAchievement.name = "Purifier Tier 1";
        temporaryAchievement.description = "Complete 10 daily quests";
        temporaryAchievement.gemReward = 1;
        temporaryAchievement.achievementType = AchievementType.COMPLETE_DAILY_QUEST;
        temporaryAchievement.amountToCollect = 10;
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 61;
        temporaryAchievement.name = "Purifier Tier 2";
        temporaryAchievement.description = "Complete 40 daily quests";
        temporaryAchievement.gemReward = 1;
        temporaryAchievement.achievementType = AchievementType.COMPLETE_DAILY_QUEST;
        temporaryAchievement.amountToCollect = 40;
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        // Measured by the statItemCrafted stat through the CRAFT_ITEM_AMOUNT type.
        temporaryAchievement.id = 70;
        temporaryAchievement.name = "New Power Tier 1";
        temporaryAchievement.description = "Collect 5 items";
        temporaryAchievement.gemReward = 1;
        temporaryAchievement.achievementType = AchievementType.CRAFT_ITEM_AMOUNT;
        temporaryAchievement.amountToCollect = 5;
        achievements.Add(temporaryAchievement);

        temporaryAchievement = new Achievement();
        temporaryAchievement.id = 71;
        temporaryAchievement.name = "New Power Tier 2";
        temporaryAchievement.description = "Collect 25 items";
        temporaryAchievement.gemReward = 1;
        temporaryAchievement.achievementType = AchievementType.CRAFT_ITEM_AMOUNT;
        temporaryAchievement.amountToCollect = 25;
        achievements.Add(temporaryAchievement);



    }

}
