/*
 * Keeps named running totals in a dictionary whose keys are fixed in the constructor; setting,
 * increasing and reading all log an error for an unknown key, leave the dictionary unchanged, and
 * a read then returns 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class StatsManager {

    /// <summary>
    /// A new stat must have its key added in the constructor before anything can set or increase
    /// it; values are doubles, so large totals keep growing past int range.
    /// </summary>
    public Dictionary<string, double> statDictionary = new Dictionary<string, double>();

    public StatsManager() {
        statDictionary.Add("statDamageDealt", 0);
        statDictionary.Add("statTapDamageDealt", 0);
        statDictionary.Add("statSpellsCasted", 0);

        statDictionary.Add("statEnemyKilled", 0);
        statDictionary.Add("statEliteKilled", 0);
        statDictionary.Add("statBossKilled", 0);

        statDictionary.Add("statDailyQuestCompleted", 0);
        statDictionary.Add("statItemCrafted", 0);
        statDictionary.Add("statGemPurchased", 0);

        statDictionary.Add("statBlessingReceived", 0);
        statDictionary.Add("statDoubleBlessingReceived", 0);

        statDictionary.Add("flyingBonusEnemyKilled", 0);
        statDictionary.Add("maximumLevelReached", 0);
        statDictionary.Add("goldCollected", 0);

        statDictionary.Add("chestAmount", 0);
        statDictionary.Add("tapCount", 0);
    }

    public void SetStat(string statKey, double amount) {
        if(statDictionary.ContainsKey(statKey)) {
            statDictionary[statKey] = amount;
        } else {
            Debug.LogError("KEY NOT EXISTS:" + statKey);
        }
    }

    /// <summary>
    /// Example: IncreaseStat("tapCount") adds the default 1 to the stored total.
    /// </summary>
    public void IncreaseStat(string statKey, double amount = 1) {
        if(statDictionary.ContainsKey(statKey)) {
            statDictionary[statKey] += amount;
        } else {
            Debug.LogError("KEY NOT EXISTS:" + statKey);
        }
    }

    public double GetStat(string key) {
        if(statDictionary.ContainsKey(key)) {
            return statDictionary[key];
        }

        Debug.LogError("KEY NOT EXISTS:" + key);
        return 0;
    }

}
