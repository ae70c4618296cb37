/*
 * Turns the summed companion levels into life stones on rebirth; each owned stone adds a flat DPS
 * percentage.
 */
using UnityEngine;

public class RebirthManager
{
    public int lifeStoneOwned;
    public int rebirthCount;
    public int oneLifeStoneCost = 1250;
    int additionalDpsPerLifeStone = 5;

    public double GetAdditionalDpsPercentage()
    {
        // For example, 7 stones give a 35 percent boost.
        return lifeStoneOwned * additionalDpsPerLifeStone;
    }

    public void Rebirth()
    {
        int lifeStonesGained = GetLifeStoneCountForCompanions();

        lifeStoneOwned += lifeStonesGained;
        rebirthCount++;

        GameManager.instance.Rebirth();

        GameManager.instance.OpenCommonAlertPopup("You got " + lifeStonesGained + " life stones.", GameManager.instance.atlasCommon.GetSprite("runestone_t_03"));
    }

    public int GetLifeStoneCountForCompanions()
    {
        // The division is between integers, so it truncates before rounding: 3000 levels at 1250
        // per stone give 2.
        return Mathf.RoundToInt(GetCompanionLevelSum() / oneLifeStoneCost);
    }

    public int GetCompanionLevelSum()
    {
        int sum = 0;

        foreach (var companion in GameManager.instance.companions)
        {
            sum += companion.level;
        }

        return sum;
    }
}
