/*
 * Models an upgradable building whose price and effect both grow exponentially with level. Each
 * building sets one effect field, and GetBaseEffect returns the first nonzero field in declaration
 * order.
 */
using UnityEngine;

public class Building
{
    
    public int level;
    public int id = 1;
    public string name = "name";
    public string description = "desc";
    public string image = string.Empty;

    public int requiredLevel = 1;
    public int maxLevel = 20;

    public float baseCost = 20f;
    protected float priceGrowthRate = 1.22f;
    public float effectGrowtRate = 1.22f;

    //Effects
    public float increasesCommonCraftingOdds;
    public float increasesChestDropRate;
    public float increasesKeyDropRate;
    public float increasesRuneDropRate;
    public float increasesGemDropRate;
    public float decreasesCooldownOnCommonCrafting;
    public float decreasesCooldownOnSpells;
    public float incresesCriticalClickChance;
    public float incresesDps;

    /// <summary>
    /// Computes baseCost × priceGrowthRate^level, floored to an int. With the defaults, level 0
    /// costs 20, and level 2 gives 20 × 1.4884 = 29.77, which floors to 29.
    /// </summary>
    public double GetPrice()
    {
        var growthFactor = Mathf.Pow(priceGrowthRate, level);
        return (int)Mathf.Floor(baseCost * growthFactor);
    }

    /// <summary>
    /// If more than one effect field is nonzero, the earlier one in this order wins. If all are
    /// zero, the result is 0.
    /// </summary>
    public float GetBaseEffect()
    {
        if (increasesCommonCraftingOdds != 0)
        {
            return increasesCommonCraftingOdds;
        }
        if (increasesChestDropRate != 0)
        {
            return increasesChestDropRate;
        }
        if (increasesKeyDropRate != 0)
        {
            return increasesKeyDropRate;
        }
        if (increasesRuneDropRate != 0)
        {
            return increasesRuneDropRate;
        }
        if (increasesGemDropRate != 0)
        {
            return increasesGemDropRate;
        }
        if (decreasesCooldownOnCommonCrafting != 0)
        {
            return decreasesCooldownOnCommonCrafting;
        }
        if (decreasesCooldownOnSpells != 0)
        {
            return decreasesCooldownOnSpells;
        }
        if (incresesCriticalClickChance != 0)
        {
            return incresesCriticalClickChance;
        }
        if (incresesDps != 0)
        {
            return incresesDps;
        }

        return 0;

    }

    /// <summary>
    /// Multiplies the base effect by effectGrowtRate^level and drops the fraction. For example, a
    /// base of 2.5 at level 1 gives 3.05, which becomes 3.
    /// </summary>
    public double GetCurrentEffect()
    {
        var growthFactor = Mathf.Pow(effectGrowtRate, level);
        return (int)Mathf.Floor(GetBaseEffect() * growthFactor);
    }
}
