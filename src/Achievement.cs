/*
 * Serializable data for one achievement: its id, texts, image key, gem reward, target amount and
 * type.
 */
#pragma warning disable 0649
using System;

[Serializable]
public class Achievement
{
    public int id = 1;

    public string name = "name";
    public string description = "desc";
    public string image = string.Empty;

    public int gemReward = 1;

    public double amountToCollect;
    public AchievementManager.AchievementType achievementType; 
}
