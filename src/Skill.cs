/*
 * Describes one purchasable skill tier: its display data, the percentage modifiers it grants, and
 * whether it unlocks a gear slot or a spell. Its price is the owning Companion's baseCost scaled
 * by a fixed multiplier chosen by the skill's required level. GetPriceString formats that price
 * for display.
 */
using System;
using UnityEngine;

public class Skill
{
    public double baseCost = 1;

    private int[] costAtLevel;

    public int id = 1;
    public int requiredLevel = 1;
    public string name = "name";
    public string description = "desc";
    public string image = string.Empty;
    public float goldAmountDropModifierPercentage = 0.0f;
    public float criticalClickModifierPercentage = 0.0f;
    public float clickDamageModifierPercentage = 0.0f;
    public float dpsModifierInPercentage = 0.0f;
    public bool unlockGearSlot = false;
    public int unlockSpellId;

    public string GetImagePath()
    {
        return "skills/" + image;
    }

    public string GetPriceString(Companion companion)
    {
        return GameManager.ToScientificString(GetPrice(companion), false, "0.000e-0");
    }

    public double GetPrice(Companion companion)
    {
        int[] costAtLevel = {
            1, 8, 12, 20, 25, 28, 40, 61, 72, 122, 755, 2500,
            6900, 43600, 245500, 445500
        };
        int[] requiredLevels = {
            1, 6, 8, 15, 17, 20, 23, 27, 30, 40, 70, 80, 100,
            130, 140, 160
        };

        // requiredLevel must be one of the listed levels, since otherwise IndexOf returns -1 and
        // the lookup below throws. For example, requiredLevel 15 sits at index 3, so the price is
        // companion.baseCost times 20.
        int index = Array.IndexOf(requiredLevels, this.requiredLevel);

        return companion.baseCost * costAtLevel[index];
    }

    public int GetRequiredLevel()
    {
        return requiredLevel;
    }

    public virtual float GetDPSModifierInPercentage()
    {
        return dpsModifierInPercentage;
    }

    public virtual float GetClickDamageModifierInPercentage()
    {
        return clickDamageModifierPercentage;
    }

    public virtual int UnlockSpell()
    {
        return unlockSpellId;
    }

    public virtual bool UnlockGearSlot()
    {
        return unlockGearSlot;
    }
}
