/*
 * Decides what a chest holds and pays it out. GetRandomRarity draws a rarity. GenerateReward picks
 * how many trays that rarity gets and fills each with a type drawn from the allowed list, and the
 * per-type helpers size each amount from ranges keyed by rarity. HandleOpen then credits every
 * tray to GameManager and counts one opened chest for the daily quest. Rarity also chooses the
 * chest's display name and sprite.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using UnityEngine;

public class ChestRewardManager
{
    public enum ChestRarity
    {
        [Description("Common")]
        COMMON,
        [Description("Rare")]
        RARE,
        [Description("Epic")]
        EPIC,
        [Description("Legendary")]
        LEGENDARY,
    }

    /// <summary>
    /// Names are written out here, not read from the Description attributes, so changing one leaves
    /// the other as it is. A value outside the enum gives "n/a".
    /// </summary>
    public string GetRarityDescription(ChestRarity _chestRarity){
        if(_chestRarity == ChestRarity.COMMON){
            return "Common";
        }
        if(_chestRarity == ChestRarity.RARE){
            return "Rare";
        }
        if(_chestRarity == ChestRarity.EPIC){
            return "Epic";
        }
        if(_chestRarity == ChestRarity.LEGENDARY){
            return "Legendary";
        }

        return "n/a";
    }

    /// <summary>
    /// Any unmatched value falls back to the common red chest sprite.
    /// </summary>
    public Sprite GetRaritySprite(ChestRarity _chestRarity){
        if(_chestRarity == ChestRarity.COMMON){
            return GameManager.instance.atlasCommon.GetSprite("red_chest");
        }
        if(_chestRarity == ChestRarity.RARE){
            return GameManager.instance.atlasCommon.GetSprite("crystal_chest");
        }
        if(_chestRarity == ChestRarity.EPIC){
            return GameManager.instance.atlasCommon.GetSprite("chest_t_04");
        }
        if(_chestRarity == ChestRarity.LEGENDARY){
            return GameManager.instance.atlasCommon.GetSprite("nefrit_chest");
        }

        return GameManager.instance.atlasCommon.GetSprite("red_chest");
    }

    /// <summary>
    /// Scales the gold one enemy gives at GameManager's current level, not the chest's level. With
    /// 100 gold per enemy, a common chest draws between 500 and 1300 and a legendary one between
    /// 3200 and 6000.
    /// </summary>
    double GetGoldForRarity(ChestRarity _chestRarity){
        double goldForEnemy = GameManager.instance.GetGoldForEnemy(GameManager.instance.currentLevel);

        if(_chestRarity == ChestRarity.COMMON){
            return GameManager.instance.GetRandomDoubleNumber(goldForEnemy * 5, goldForEnemy * 13);
        }
        if(_chestRarity == ChestRarity.RARE){
            return GameManager.instance.GetRandomDoubleNumber(goldForEnemy * 12, goldForEnemy * 22);
        }
        if(_chestRarity == ChestRarity.EPIC){
            return GameManager.instance.GetRandomDoubleNumber(goldForEnemy * 20, goldForEnemy * 30);
        }
        if(_chestRarity == ChestRarity.LEGENDARY){
            return GameManager.instance.GetRandomDoubleNumber(goldForEnemy * 32, goldForEnemy * 60);
        }

        return 1;
    }

    /// <summary>
    /// Unity's integer Range excludes its upper bound, so runes come to 1-2 for common, 2-4 for
    /// rare, 6-11 for epic and 20-29 for legendary.
    /// </summary>
    double GetRuneForRarity(ChestRarity _chestRarity){
        if(_chestRarity == ChestRarity.COMMON){
            return UnityEngine.Random.Range(1, 3);
        }
        if(_chestRarity == ChestRarity.RARE){
            return UnityEngine.Random.Range(2, 5);
        }
        if(_chestRarity == ChestRarity.EPIC){
            return UnityEngine.Random.Range(6, 12);
        }
        if(_chestRarity == ChestRarity.LEGENDARY){
            return UnityEngine.Random.Range(20, 30);
        }

        return 1;
    }

    /// <summary>
    /// Only legendary chests yield gems, 1 or 2. The type list below also lets only legendary
    /// chests draw a gem tray.
    /// </summary>
    double GetGemForRarity(ChestRarity _chestRarity){

        if(_chestRarity == ChestRarity.LEGENDARY){
            return UnityEngine.Random.Range(1, 3);
        }

        return 0;
    }

    /// <summary>
    /// Above common, a chest gives an item of its own rarity 30 times in 100 (Range(0, 100) below
    /// 30) and an item one tier lower otherwise. A common chest always gives a common item. The
    /// first call sets a common item as the result that any unmatched rarity keeps.
    /// </summary>
    Item GetItemForRarity(ChestRarity _chestRarity){
        
        Item result = GameManager.instance.itemManager.GetRandomItemWithRarity(Item.Rarity.COMMON);

        if (_chestRarity == ChestRarity.COMMON)
        {
            result = GameManager.instance.itemManager.GetRandomItemWithRarity(Item.Rarity.COMMON);
        }

        if (_chestRarity == ChestRarity.RARE)
        {
            if (UnityEngine.Random.Range(0, 100) < 30)
            {
                result = GameManager.instance.itemManager.GetRandomItemWithRarity(Item.Rarity.RARE);
            }
            else
            {
                result = GameManager.instance.itemManager.GetRandomItemWithRarity(Item.Rarity.COMMON);
            }
        }

        if (_chestRarity == ChestRarity.EPIC)
        {
            if (UnityEngine.Random.Range(0, 100) < 30)
            {
                result = GameManager.instance.itemManager.GetRandomItemWithRarity(Item.Rarity.EPIC);
            }
            else
            {
                result = GameManager.instance.itemManager.GetRandomItemWithRarity(Item.Rarity.RARE);
            }
        }

        if (_chestRarity == ChestRarity.LEGENDARY)
        {
            if (UnityEngine.Random.Range(0, 100) < 30)
            {
                result = GameManager.instance.itemManager.GetRandomItemWithRarity(Item.Rarity.LEGENDARY);
            }
            else
            {
                result = GameManager.instance.itemManager.GetRandomItemWithRarity(Item.Rarity.EPIC);
            }
        }

        return result;
    }

    /// <summary>
    /// Key fragments, with the upper bound excluded: 3-4 for common, 6-7 for rare, 9-11 for epic,
    /// 15-21 for legendary.
    /// </summary>
    double GetKeyFragmentForRarity(ChestRarity _chestRarity){
        if(_chestRarity == ChestRarity.COMMON){
            return UnityEngine.Random.Range(3, 5);
        }
        if(_chestRarity == ChestRarity.RARE){
            return UnityEngine.Random.Range(6, 8);
        }
        if(_chestRarity == ChestRarity.EPIC){
            return UnityEngine.Random.Range(9, 12);
        }
        if(_chestRarity == ChestRarity.LEGENDARY){
            return UnityEngine.Random.Range(15, 22);
        }
        return 1;
    }

    /// <summary>
    /// Card tokens, with the upper bound excluded: 3-5 for common, 7-10 for rare, 12-14 for epic,
    /// 16-24 for legendary.
    /// </summary>
    double GetCardTokenForRarity(ChestRarity _chestRarity){
        if(_chestRarity == ChestRarity.COMMON){
            return UnityEngine.Random.Range(3, 6);
        }
        if(_chestRarity == ChestRarity.RARE){
            return UnityEngine.Random.Range(7, 11);
        }
        if(_chestRarity == ChestRarity.EPIC){
            return UnityEngine.Random.Range(12, 15);
        }
        if(_chestRarity == ChestRarity.LEGENDARY){
            return UnityEngine.Random.Range(16, 25);
        }
        return 1;
    }

	/// <summary>
	/// The draw runs from 1 to 99, so of those 99 values 69 give common, 20 rare, 8 epic and 2
	/// legendary. For example, 89 is rare and 98 is legendary.
	/// </summary>
	public ChestRarity GetRandomRarity()
    {
        int commonRate = 70;
        int rareRate = 20;
        int epicRate = 8;

        ChestRarity chestRarity = ChestRarity.COMMON;

        int randomInt = UnityEngine.Random.Range(1, 100);

        if (randomInt < commonRate)
        {
            chestRarity = ChestRarity.COMMON;
        }
        else if (randomInt < commonRate + rareRate)
        {
            chestRarity = ChestRarity.RARE;
        }
        else if (randomInt < commonRate + rareRate + epicRate)
        {
            chestRarity = ChestRarity.EPIC;
        }
        else
        {
            chestRarity = ChestRarity.LEGENDARY;
        }

        return chestRarity;
    }

    /// <summary>
    /// Draws the rarity first, then builds the contents at the given level.
    /// </summary>
    public ChestReward GenerateRewardWithRandomRarity(int _level = 1){

        return GenerateReward(GetRandomRarity(), null, _level);
    }

    /// <summary>
    /// Sets only the field its type uses. Item trays get an item and leave amount as ChestContent
    /// sets it, and gold is floored to a whole number.
    /// </summary>
    ChestContent GetChestContentWithType(ChestRarity _chestRarity, ChestContent.Type _type, int _level){
        ChestContent chestContent = new ChestContent();
        chestContent.type = _type;

        if(chestContent.type == ChestContent.Type.GOLD){
            chestContent.amount = System.Math.Floor(GetGoldForRarity(_chestRarity));
        }
        if(chestContent.type == ChestContent.Type.ITEM){
            chestContent.item = GetItemForRarity(_chestRarity);
        }
        if(chestContent.type == ChestContent.Type.RUNE){
            chestContent.amount = GetRuneForRarity(_chestRarity);
        }
        if(chestContent.type == ChestContent.Type.GEM){
            chestContent.amount = GetGemForRarity(_chestRarity);
        }
        if(chestContent.type == ChestContent.Type.KEY_FRAGMENT){
            chestContent.amount = GetKeyFragmentForRarity(_chestRarity);
        }
        if(chestContent.type == ChestContent.Type.CARD_TOKEN){
            chestContent.amount = GetCardTokenForRarity(_chestRarity);
        }

        return chestContent;
    }

    /// <summary>
    /// Starts from every ChestContent.Type value and strikes the ones this chest may not hold.
    /// List.Remove returns false rather than throwing when the value is already gone, so a common
    /// chest below level 50 removing RUNE twice is harmless.
    /// </summary>
    List<ChestContent.Type> GetPossibleChestContentTypeByRarity(ChestRarity _chestRarity, int _level = 1){
        List<ChestContent.Type> chestContentTypes = Enum.GetValues(typeof(ChestContent.Type)).Cast<ChestContent.Type>().ToList();

        // Below level 50 no chest can hold runes; from 50 up, only common chests still leave them
        // out.
        if(_level < 50){
            chestContentTypes.Remove(ChestContent.Type.RUNE);
        }

        if(_chestRarity == ChestRarity.COMMON){
            chestContentTypes.Remove(ChestContent.Type.GEM);
            chestContentTypes.Remove(ChestContent.Type.RUNE);
        }

        if(_chestRarity == ChestRarity.RARE){
            chestContentTypes.Remove(ChestContent.Type.GEM);
        }

        if(_chestRarity == ChestRarity.EPIC){
            chestContentTypes.Remove(ChestContent.Type.GEM);
        }

        // Legendary chests keep every type, gems included.
        if(_chestRarity == ChestRarity.LEGENDARY){

        }

        return chestContentTypes;
    }

    public ChestReward GenerateReward(ChestRarity _chestRarity, ChestContent.Type? lastChestRewardType=null, int _level = 1){

        ChestReward chestReward = new ChestReward();
        chestReward.chestRarity = _chestRarity;
        chestReward.level = _level;

        // The chest's level decides whether runes can be in it.
        List<ChestContent.Type> possibleChestContentTypes = GetPossibleChestContentTypeByRarity(_chestRarity, _level);

        // Trays per rarity, with the upper bound excluded: common 1-2, rare 2-3, epic always 4,
        // legendary 5-7.
        int count = 1;

        if(_chestRarity == ChestRarity.COMMON){
            count = UnityEngine.Random.Range(1, 3);
        }

        if(_chestRarity == ChestRarity.RARE){
            count = UnityEngine.Random.Range(2, 4);
        }

        if(_chestRarity == ChestRarity.EPIC){
            count = 4;
        }

        if(_chestRarity == ChestRarity.LEGENDARY){
            count = UnityEngine.Random.Range(5, 8);
        }

        // Each tray draws its type uniformly and with replacement from the allowed list, so one
        // chest can hold several trays of the same type.
        for(int i = 1; i <= count; i++){
            chestReward.chestContents.Add(GetChestContentWithType(_chestRarity, possibleChestContentTypes[UnityEngine.Random.Range(0, possibleChestContentTypes.Count)], _level));
        }

        return chestReward;
    }

    public void HandleOpen(ChestReward chestReward)
    {
        // The daily quest counts one per chest opened, however many trays the chest holds.
        GameManager.instance.dailyQuestManager.AddAmount(1, DailyQuestManager.QuestType.OPEN_CHEST);

        foreach (ChestContent chestContent in chestReward.chestContents)
        {
            if (chestContent.type == ChestContent.Type.GOLD)
            {
                GameManager.instance.EarnGold(chestContent.amount, false);
            }

            if (chestContent.type == ChestContent.Type.ITEM)
            {
                GameManager.instance.itemManager.AddItemToOwned(chestContent.item);
            }

            if (chestContent.type == ChestContent.Type.GEM)
            {
                GameManager.instance.EarnGem(chestContent.amount);
            }

            if (chestContent.type == ChestContent.Type.RUNE)
            {
                GameManager.instance.EarnRune(chestContent.amount);
            }

            if (chestContent.type == ChestContent.Type.KEY_FRAGMENT)
            {
                // Key fragments and card tokens are credited as int, so the cast drops any
                // fraction; the amounts built above are already whole numbers.
                GameManager.instance.EarnKeyFragments((int)chestContent.amount);
            }

            if (chestContent.type == ChestContent.Type.CARD_TOKEN)
            {
                GameManager.instance.EarnCardTokens((int)chestContent.amount);
            }
        }
    }
}
