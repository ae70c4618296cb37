/*
 * Defines a serializable, cloneable equipment item with a type, a rarity and percentage stat
 * modifiers. It also has helpers that build Unity rich-text strings colored by rarity, an image
 * path under "items/", and a description listing each non-zero modifier.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

[System.Serializable()]
public class Item : ICloneable
{
    public enum ItemType
    {
        SWORD,
        HAMMER,
        AXE,
        HELMET,
        RING,
        GLOVE,
        PANT,
        BOOT
    }

    public enum Rarity
    {
        [Description("Common")]
        COMMON,
        [Description("Rare")]
        RARE,
        [Description("Epic")]
        EPIC,
        [Description("Legendary")]
        LEGENDARY
    }

    /// <summary>
    /// Hex RGB per rarity. The helpers append "ff" as alpha to form an #RRGGBBAA color tag. This is
    /// an instance field, so each item has its own dictionary.
    /// </summary>
    public Dictionary<Rarity, string> rarityColors = new Dictionary<Rarity, string> {
        { Rarity.COMMON, "ffffff" },
        { Rarity.RARE, "0070dd" },
        { Rarity.EPIC, "a335ee" },
        { Rarity.LEGENDARY, "ff8000" }
    };

    public int id;
    public bool isGenerated;
    public string generatedId;
    public int index;

    public string name;
    public string description;

    public ItemType itemType;
    public Rarity rarity;
    public string image;


    public float dpsModifier;
    public float globalDpsModifier;
    public float goldDropModifier;

    public float clickDamageModifier;
    public float criticalClickDamageModifier;
    public float criticalClickChanceModifier;

    public int maxLevel;

    public bool isHidden;

    /// <summary>
    /// Starts with empty texts and a maxLevel of 10. Every other field keeps its default.
    /// </summary>
    public Item()
    {
        this.name = string.Empty;
        this.description = string.Empty;
        this.maxLevel = 10;
    }

    /// <summary>
    /// Uses the enum member name, not the Description attribute. For example, EPIC gives
    /// "&lt;color=#a335eeff&gt;EPIC&lt;/color&gt;".
    /// </summary>
    public string GetColoredRarity()
    {
        string rarityColor = rarityColors[rarity];
        string rarityText = Enum.GetName(typeof(Rarity), rarity);
        return "<color=#" + rarityColor + "ff>" + rarityText + "</color>";
    }

    public string GetImagePath()
    {
        return "items/" + image;
    }

    public string GetColoredName()
    {
        string rarityColor = rarityColors[rarity];
        return "<color=#" + rarityColor + "ff>" + name + "</color>";
    }

    /// <summary>
    /// Appends one clause for each non-zero modifier, in a fixed order, with the value cast to int.
    /// For example, a dpsModifier of 12.7 gives "Increases DPS by 12% ". Each clause ends with a
    /// space. If all modifiers are zero, the result is just "Increases ".
    /// </summary>
    public string GetDescription()
    {
        string descriptionText = "Increases ";

        if (dpsModifier != 0)
        {
            descriptionText += "DPS by " + (int) dpsModifier + "% ";
        }
        
        if (globalDpsModifier != 0)
        {
            descriptionText += "global DPS by " + (int) globalDpsModifier + "% ";
        }

        if (goldDropModifier != 0)
        {
            descriptionText += "gold drop by " + (int) goldDropModifier + "% ";
        }

        if (clickDamageModifier != 0)
        {
            descriptionText += "tap damage by " + (int) clickDamageModifier + "% ";
        }

        if (criticalClickDamageModifier != 0)
        {
            descriptionText += "critical tap damage by " + (int) criticalClickDamageModifier + "% ";
        }

        if (criticalClickChanceModifier != 0)
        {
            descriptionText += "critical tap chance by " + (int) criticalClickChanceModifier + "% ";
        }

        return descriptionText; 
    }

    /// <summary>
    /// MemberwiseClone makes a shallow copy, so the clone shares the same rarityColors dictionary
    /// object.
    /// </summary>
    public object Clone()
    {
        return this.MemberwiseClone();
    }
}
