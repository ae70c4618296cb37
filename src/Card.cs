/*
 * Serializable card data: four base side values, element flags, bonuses, and a rarity mapped to a
 * colour for rich-text labels. The side getters add attackBonus and cap at 9, while GetRank sums
 * the raw sides. Clone is shallow, so copies share the rarityColors dictionary.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.ComponentModel;

[Serializable]
public class Card : ICloneable
{
    public enum Rarity
    {
        [Description ("Common")]
        COMMON,
        [Description ("Uncommon")]
        UNCOMMON,
        [Description ("Rare")]
        RARE,
        [Description ("Epic")]
        EPIC,
        [Description ("Legendary")]
        LEGENDARY,
        [Description ("Ancient")]
        ANCIENT
    }

    /// <summary>
    /// Each instance fills this in its constructor, with one hex RGB string for every Rarity value.
    /// </summary>
    public Dictionary<Rarity, string> rarityColors;

    public int id;
    public string name;
    public Rarity rarity;
    public string image;
    public int aL;
    public int aT;
    public int aR;
    public int aB;
    public bool isFire;
    public bool isWater;
    public bool isEarth;
    public bool isAir;

    public int attackBonus;
    public int defenseBonus;

    public Card ()
    {
        rarityColors = new Dictionary<Rarity, string>
        {
            { Rarity.COMMON, "ffffff"},
            { Rarity.UNCOMMON, "5E98D9"},
            { Rarity.RARE, "0070dd"},
            { Rarity.EPIC, "a335ee"},
            { Rarity.LEGENDARY, "ff8000"},
            { Rarity.ANCIENT, "EB4B4B"}
        };

        name = string.Empty;
    }

    public string GetColoredRarity ()
    {
        string color = rarityColors [rarity];
        string rarityName = Enum.GetName (typeof(Rarity), rarity);
        // Appending ff supplies the alpha for a Unity rich-text colour tag around the enum name,
        // such as EPIC, not the Description text.
        return "<color=#" + color + "ff>" + rarityName + "</color>";
    }

    public int GetRank ()
    {
        // Uses raw sides without attackBonus: sides 2, 3, 4, 1 give 10, or 11 on a fire card.
        int result = aL + aT + aR + aB;
        if (isFire) {
            result++;
        }
        return result;
    }

    public int GetaL ()
    {
        // For example, aL 8 with attackBonus 3 gives 11, which is capped to 9.
        return Math.Min (aL + attackBonus, 9);
    }

    public int GetaT ()
    {
        return Math.Min (aT + attackBonus, 9);
    }

    public int GetaR ()
    {
        return Math.Min (aR + attackBonus, 9);
    }

    public int GetaB ()
    {
        return Math.Min (aB + attackBonus, 9);
    }

    public object Clone ()
    {
        return this.MemberwiseClone ();
    }
}
