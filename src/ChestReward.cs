/*
 * Holds one chest's rarity, level and contents, and turns the contents into a rich-text summary
 * with one line per tray.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

[System.Serializable]
public class ChestReward
{
    public ChestRewardManager.ChestRarity chestRarity;
    public int level = 1;
    public List<ChestContent> chestContents = new List<ChestContent>();

    public Sprite GetImageSprite()
    {
        return GameManager.instance.chestRewardManager.GetRaritySprite(chestRarity);
    }

    /// <summary>
    /// Gold, gems, key fragments and card tokens each get their own color tag, and runes get none.
    /// Items use GetColoredName. Gold is written in scientific form through
    /// GameManager.ToScientificString.
    /// </summary>
    public string GetRewardDescription(){

        List<string> results = new List<string>();
        
        foreach(ChestContent chestContent in chestContents){
            if(chestContent.type == ChestContent.Type.GOLD){
                results.Add("<color=#FFED00FF>" + GameManager.ToScientificString(chestContent.amount, false, "0.000e-0") + " gold" + "</color>");
            }

            if(chestContent.type == ChestContent.Type.ITEM){
                results.Add("" + chestContent.item.GetColoredName());
            }

            if(chestContent.type == ChestContent.Type.RUNE){
                results.Add(chestContent.amount + " rune");
            }

            if(chestContent.type == ChestContent.Type.GEM){
                results.Add("<color=#FF06E3FF>" + chestContent.amount + " gems" + "</color>");
            }

            if(chestContent.type == ChestContent.Type.KEY_FRAGMENT){
                results.Add("<color=#AEFCFFFF>" + chestContent.amount + " key fragments" + "</color>");
            }

            if(chestContent.type == ChestContent.Type.CARD_TOKEN){
                results.Add("<color=#3EFF00FF>" + chestContent.amount + " card tokens" + "</color>");
            }            
        }

        // Only a count above one takes the plural: 1 gives "1 tray", 3 gives "3 trays", and an
        // empty chest reads "0 tray" followed by an empty list.
        return "The chest contains " + chestContents.Count + " tray" + (chestContents.Count <= 1 ? "" : "s") + ".\nYou found:\n\n" + string.Join("\n", results.ToArray());
    }
}
