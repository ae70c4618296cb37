/*
 * Serializable snapshot of game progress. Its initial values describe a new game: level 1, no
 * currencies, empty collections and unset flags. Collections are created up front, so a new
 * instance never holds a null list or dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SaveData
{
    /// <summary>
    /// Starts at 1 for every new save.
    /// </summary>
    public int fileVersion= 1;

    //Level stats
    public int currentLevel=1;
    public int maximumLevelReached=1;
    public int enemyKilledAtCurrentLevel=0;

    //Currency stats
    public double goldAmount=0;
    public double allTimeGoldAmount=0;
    public double runeAmount=0;
    public double allTimeRuneAmount=0;
    public double gemAmount=0;
    public double allTimeGemAmount = 0;

    //Packs won
    public double allTimeChestAmount = 0;
    public double allTimeKeyAmount = 0;
    public List<ChestReward> droppedChestRewards = new List<ChestReward>();
    public List<Key> droppedKeys = new List<Key>();

    //Daily chest
    public int keyFragments = 0;
    public int cardTokens = 0;
    public int dailyRewardUsedCount=0;
    /// <summary>
    /// DateTime fields with no initializer start as DateTime.MinValue until they are assigned.
    /// </summary>
    public DateTime lastDailyRewardUsed;

    public ChestContent.Type lastChestRewardType;
    public DateTime lastCommonRollDateTime;
    public int rollCount=0;

    //Companions
    public Dictionary<int, int> companionLevels = new Dictionary<int, int>();
    /// <summary>
    /// Keyed by integer, with each key mapping to a list of integers.
    /// </summary>
    public Dictionary<int, List<int>> companionActivatedSkills = new Dictionary<int, List<int>>();
    /// <summary>
    /// Keyed by integer, with each key mapping to the list of Item objects stored under it.
    /// </summary>
    public Dictionary<int, List<Item>> companionEquippedItems = new Dictionary<int, List<Item>>();

    //Spells
    public DateTime saveDateTime = DateTime.Now;
    public List<SpellSaveData> spells = new List<SpellSaveData>();
    public int durationBonusLevel = 0;
    public DateTime durationBonusLastAdded;
    public int effectBonusLevel = 0;
    public DateTime effectBonusLastAdded;

    //Daily Quests
    public int questsCompletedAtCurrentDay = 0;
    public DailyQuest currentDailyQuest;
    public DateTime currentDailyQuestStartedAt;
    public DateTime currentDayStartedAt;

    //Tut panel
    public bool isPanel9Showed = false;

    //Rebirth data
    public int rebirthCount = 0;
    /// <summary>
    /// These hold the same kind of values as the matching RebirthManager fields.
    /// </summary>
    public int lifeStoneOwned = 0;

    //City buildings
    public Dictionary<int, int> buildingLevels = new Dictionary<int, int>();

    //Card game
    public Dictionary<int, int> cardsOwned = new Dictionary<int, int>();
    public Dictionary<int, int> cardsInPlayingDeck = new Dictionary<int, int>();
    /// <summary>
    /// Nested dictionary: an integer key maps to named double values.
    /// </summary>
    public Dictionary<int, Dictionary<string,double>> companionCardGameStat=new Dictionary<int, Dictionary<string, double>>();

    //Gem shop
    public double gemShopGlobalDpsModifier = 0;
    public double gemShopTapDamageModifier = 0;

    //Items
    public List<Item> ownedItems = new List<Item>();

    //Globa stats
    public Dictionary<string, double> statDictionary = new Dictionary<string, double>();

    //Achievements
    public List<int> completedAchievements = new List<int>(); 
    //Rate
    public bool isGameRated = false;
    //Serialized fields for pets
    public Dictionary<int, int> petLevels = new Dictionary<int, int>();
    /// <summary>
    /// These three dictionaries differ only in their key and value types.
    /// </summary>
    public Dictionary<string, List<int>> otherData = new Dictionary<string, List<int>>();
    public Dictionary<string, int> otherData2 = new Dictionary<string, int>();
    public Dictionary<int, int> otherData3 = new Dictionary<int, int>();

    //Invite friends 
    public bool isGameSharedOnFacebook = false;
    public int facebookFriendsInvited = 0;
    public bool isFacebookInviteRewardGiven = false;
}
