using System;

/// <summary>
/// One round of three daily goals. Saved in SaveData.currentDailyQuest.
/// </summary>
[Serializable]
public class DailyQuest {
    public DailyQuestManager.QuestType quest1Type;
    public DailyQuestManager.QuestType quest2Type;
    public DailyQuestManager.QuestType quest3Type;

    public double quest1RequiredAmount;
    public double quest2RequiredAmount;
    public double quest3RequiredAmount;

    public double quest1CollectedAmount;
    public double quest2CollectedAmount;
    public double quest3CollectedAmount;

    public bool quest1CompletedByGems;
    public bool quest2CompletedByGems;
    public bool quest3CompletedByGems;

    public bool isClaimed;

    // Kill quests count only enemies at this level or higher.
    public int minLevel;
}
