/*
 * Serializable record of one companion quest, filled in by CompanionQuestUIManager.AddNewQuest and
 * kept in its companionQuests list.
 */
using System;

[Serializable]
public class CompanionQuest
{
  public int slotId;
  public int companionId;
  public DateTime availableAt;
  public double availableUntil;
  public CompanionQuestUIManager.CompanionQuestType questType;
  public double questPrice;
  public bool isOnQuest;
  public DateTime questStartedAt;
}
