/*
 * Keeps a list of up to three companion quests; Init runs a check that adds at most one new quest
 * per call while fewer than three exist. A new quest goes to a random companion at level 10 or
 * above that has no quest in the list yet, with a price drawn at random between 10 and 50 times
 * the gold of an enemy at maximum level.
 */
using System.Collections.Generic;
using UnityEngine;

public class CompanionQuestUIManager : MonoBehaviour {

  public List<CompanionQuest> companionQuests = new List<CompanionQuest>();
  int maxQuestsCount = 3;
  int minCompanionLevelForQuest = 10;
  public void Init() {
    CheckQuests();
  }

  private void CheckQuests() {
    foreach (CompanionQuest companionQuest in companionQuests) {
      
    }

    // Only one quest is added per check, so filling all three slots takes three calls.
    if(companionQuests.Count < maxQuestsCount) {
      AddNewQuest();
    }
  }

  private void AddNewQuest() {
    Companion randomCompanion = GetRandomCompanionForNewQuest();
    if(randomCompanion != null) {
      CompanionQuest companionQuest = new CompanionQuest();
      companionQuest.companionId = randomCompanion.id;
      companionQuest.availableAt = System.DateTime.Now;
      companionQuest.availableUntil = 60;
      companionQuest.questType = CompanionQuestType.CHEST_COMMON;
      companionQuest.questPrice = GameManager.instance.GetRandomDoubleNumber(GameManager.instance.GetGoldForEnemyAtMaximumLevel() * 10, GameManager.instance.GetGoldForEnemyAtMaximumLevel() * 50);
      companionQuests.Add(companionQuest);
    }
  }

  private Companion GetRandomCompanionForNewQuest() {
    List<Companion> companions = new List<Companion>();
    foreach (Companion companion in GameManager.instance.companions) {
      if (companion.level >= minCompanionLevelForQuest && !IsOnList(companion.id)) {
        companions.Add(companion);
      }
    }
    // No companion qualifies when none has reached level 10 or all qualifying ones already have a
    // quest; AddNewQuest then adds nothing.
    if (companions.Count == 0) {
      return null;
    }
    return companions[Random.Range(0, companions.Count)];
  }

  private bool IsOnList(int _companionId) {
    foreach (CompanionQuest companionQuest in companionQuests) {
      if(companionQuest.companionId == _companionId) {
        return true;
      }
    }
    return false;
  }

  public enum CompanionQuestType {
    CHEST_COMMON,
    CHEST_RARE,
    CHEST_EPIC,
    CHEST_LEGENDARY
  }
}
