/*
 * Drives the daily quest panel: it shows the three quests held by
 * GameManager.instance.dailyQuestManager, with their progress, two countdowns and the chest
 * reward, and lets the player spend gems to finish one quest or draw a new set. Each action checks
 * gems with GetGemAmount and takes them with SpendGem before telling the quest manager. It then
 * calls UpdateUI, which rebuilds the whole panel from the manager's state, so the panel keeps no
 * quest data of its own. The claim button is the one widget whose visibility is also set outside
 * UpdateUI.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DailyQuestUIManager : MonoBehaviour
{
    public Text quest1Name;
    public Text quest2Name;
    public Text quest3Name;
    public Image quest1Image;
    public Image quest2Image;
    public Image quest3Image;
    public GameObject quest1CompletedText;
    public GameObject quest2CompletedText;
    public GameObject quest3CompletedText;
    public GameObject quest1CompleteButtonGO;
    public GameObject quest2CompleteButtonGO;
    public GameObject quest3CompleteButtonGO;
    public GameObject check1ImageGO;
    public GameObject check2ImageGO;
    public GameObject check3ImageGO;

    /// <summary>
    /// Gem price to finish one quest at once; Awake copies it into all three price labels, so
    /// changing it here also changes the shown price.
    /// </summary>
    private int gemAmountToComplete = 3;
    public Text gemAmountToComplete1Text;
    public Text gemAmountToComplete2Text;
    public Text gemAmountToComplete3Text;

    /// <summary>
    /// Gem price for a fresh set of quests, written into gemAmountToGetNewQuestText by Awake.
    /// </summary>
    private int gemAmountToGetNewQuest = 20;
    public Text gemAmountToGetNewQuestText;

    public GameObject claimRewardButtonGO;
    public Text nextQuestCountdownTimeText;
    public Text nextDayCountdownTimeText;
    public Text questCompletedCountText;

    // Daily Chest Reward
    public Image rewardChestImage;
    public Text rewardChestRarityText;

    /// <summary>
    /// Fills the price labels once; the prices are private constants, so nothing refreshes these
    /// labels later.
    /// </summary>
    private void Awake()
    {
        gemAmountToGetNewQuestText.text = gemAmountToGetNewQuest.ToString();

        gemAmountToComplete1Text.text = gemAmountToComplete.ToString();
        gemAmountToComplete2Text.text = gemAmountToComplete.ToString();
        gemAmountToComplete3Text.text = gemAmountToComplete.ToString();
    }

    /// <summary>
    /// Opening the panel only refreshes it; every shown value comes from UpdateUI.
    /// </summary>
    public void Open()
    {
        UpdateUI();
    }

    public void ClaimReward()
    {
        // Does nothing unless all three quests report complete, the same test UpdateUI uses to
        // make the button interactable.
        if (
            GameManager.instance.dailyQuestManager.IsCompleted(1)
            && GameManager.instance.dailyQuestManager.IsCompleted(2)
            && GameManager.instance.dailyQuestManager.IsCompleted(3)
        )
        {
            claimRewardButtonGO.SetActive(false);
            AudioManager.instance.Click();

            // The stat is raised before posting, so the posted value already counts this claim: 4
            // earlier claims post 5.
            GameManager.instance.statsManager.IncreaseStat("statDailyQuestCompleted");
            GameManager.instance.googlePlayManager.PostDailyQuestCompleted((int)GameManager.instance.statsManager.GetStat("statDailyQuestCompleted"));

            // The popup reads the sprite and description from currentChestReward before the quest
            // manager's ClaimReward runs.
            GameManager.instance.ShowChestRewardPopup(
                GameManager.instance.dailyQuestManager.currentChestReward.GetImageSprite(),
                GameManager.instance.dailyQuestManager.currentChestReward.GetRewardDescription()
            );

            GameManager.instance.dailyQuestManager.ClaimReward();
            
            claimRewardButtonGO.SetActive(true);
            // After the claim, UpdateUI hides the button again once currentDailyQuest.isClaimed is
            // set.
            UpdateUI();
        }
    }

    public void GetNewQuestForGems()
    {
        // The click sound plays whether or not the purchase goes through.
        AudioManager.instance.Click();

        if(GameManager.instance.GetGemAmount() >= gemAmountToGetNewQuest) {
            GameManager.instance.SpendGem(gemAmountToGetNewQuest);
            GameManager.instance.dailyQuestManager.GetNewQuest();
            // UpdateUI only ever hides the claim button, so it is shown again here for the new
            // set, non-interactable until all three new quests are done.
            claimRewardButtonGO.GetComponent<Button>().interactable = false;
            claimRewardButtonGO.SetActive(true);
            UpdateUI();
        } else {
            GameManager.instance.ShowDontHaveEnooughGemPopup();
        }
    }

    /// <summary>
    /// _questId is passed straight to the quest manager; the slots this panel shows are 1, 2 and 3.
    /// </summary>
    public void CompleteByGems(int _questId)
    {
        AudioManager.instance.Click();

        if(GameManager.instance.GetGemAmount() >= gemAmountToComplete) {
            GameManager.instance.SpendGem(gemAmountToComplete);
            GameManager.instance.dailyQuestManager.CompleteByGems(_questId);
            UpdateUI();
        } else {
            GameManager.instance.ShowDontHaveEnooughGemPopup();
        }
    }

    public void UpdateUI()
    {
        // Times are updated first, so the countdowns, progress and completion flags below read
        // current values.
        GameManager.instance.dailyQuestManager.UpdateTimes();

        // Daily Chest Reward
        rewardChestImage.sprite = GameManager.instance.chestRewardManager.GetRaritySprite(GameManager.instance.dailyQuestManager.currentChestReward.chestRarity);
        rewardChestRarityText.text = GameManager.instance.chestRewardManager.GetRarityDescription(GameManager.instance.dailyQuestManager.currentChestReward.chestRarity) + " chest";

        TimeSpan timeSpan = DateTime.Now - GameManager.instance.dailyQuestManager.currentDailyQuestStartedAt;
        // Example: with dailyQuestLenth 7200 and a start 600 s ago, 6600 s remain, shown as
        // "01:50:00".
        double leftSecondsToCompleteQuest = GameManager.instance.dailyQuestManager.dailyQuestLenth - timeSpan.TotalSeconds;
        TimeSpan timeLeftToNextQuest = TimeSpan.FromSeconds(leftSecondsToCompleteQuest);
        nextQuestCountdownTimeText.text = "Next quest in: " + string.Format("{0:D2}:{1:D2}:{2:D2}", timeLeftToNextQuest.Hours, timeLeftToNextQuest.Minutes, timeLeftToNextQuest.Seconds);
        
        TimeSpan timeSpanDaily = DateTime.Now - GameManager.instance.dailyQuestManager.currentDayStartedAt;
        // Same arithmetic against the day: with dailyQuestDayLenth 86400 and a day started 3600 s
        // ago, 82800 s remain, shown as "23:00:00".
        double leftSecondsToNextDay = GameManager.instance.dailyQuestManager.dailyQuestDayLenth - timeSpanDaily.TotalSeconds;
        TimeSpan timeLeftToNextDay = TimeSpan.FromSeconds(leftSecondsToNextDay);
        nextDayCountdownTimeText.text = "Time left: " + string.Format("{0:D2}:{1:D2}:{2:D2}", timeLeftToNextDay.Hours, timeLeftToNextDay.Minutes, timeLeftToNextDay.Seconds);

        questCompletedCountText.text = "Quests completed: " + GameManager.instance.dailyQuestManager.questsCompletedAtCurrentDay;
        
        quest1Name.text = GameManager.instance.dailyQuestManager.GetQuestName(1);
        quest2Name.text = GameManager.instance.dailyQuestManager.GetQuestName(2);
        quest3Name.text = GameManager.instance.dailyQuestManager.GetQuestName(3);

        // Progress is written first; for a completed quest the fill is then forced to 1 below,
        // whatever its progress value.
        quest1Image.fillAmount = GameManager.instance.dailyQuestManager.GetProgress(1);
        quest2Image.fillAmount = GameManager.instance.dailyQuestManager.GetProgress(2);
        quest3Image.fillAmount = GameManager.instance.dailyQuestManager.GetProgress(3);
        
        // A completed quest swaps its gem button for the completed label and check mark; an open
        // quest shows the gem button again.
        if(GameManager.instance.dailyQuestManager.IsCompleted(1)) {
            quest1CompleteButtonGO.SetActive(false);
            quest1CompletedText.SetActive(true);
            quest1Image.fillAmount = 1;
            check1ImageGO.SetActive(true);
        } else {
            quest1CompleteButtonGO.SetActive(true);
            quest1CompletedText.SetActive(false);
            check1ImageGO.SetActive(false);
        }

        if(GameManager.instance.dailyQuestManager.IsCompleted(2)) {
            quest2CompleteButtonGO.SetActive(false);
            quest2CompletedText.SetActive(true);
            quest2Image.fillAmount = 1;
            check2ImageGO.SetActive(true);
        } else {
            quest2CompleteButtonGO.SetActive(true);
            quest2CompletedText.SetActive(false);
            check2ImageGO.SetActive(false);
        }

        if(GameManager.instance.dailyQuestManager.IsCompleted(3)) {
            quest3CompleteButtonGO.SetActive(false);
            quest3CompletedText.SetActive(true);
            quest3Image.fillAmount = 1;
            check3ImageGO.SetActive(true);
        } else {
            quest3CompleteButtonGO.SetActive(true);
            quest3CompletedText.SetActive(false);
            check3ImageGO.SetActive(false);
        }

        // The claim button is interactable only when all three quests are complete.
        if(GameManager.instance.dailyQuestManager.IsCompleted(1) && GameManager.instance.dailyQuestManager.IsCompleted(2) && GameManager.instance.dailyQuestManager.IsCompleted(3)) {
            claimRewardButtonGO.GetComponent<Button>().interactable = true;
        } else {
            claimRewardButtonGO.GetComponent<Button>().interactable = false;
        }

        // Once claimed, the button is hidden; this method never shows it again, and only
        // ClaimReward and GetNewQuestForGems set it active.
        if(GameManager.instance.dailyQuestManager.currentDailyQuest.isClaimed) {
            claimRewardButtonGO.SetActive(false);
        }
        
    }
}
