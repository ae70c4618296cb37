/*
 * Runs a six-day login reward. CheckDailyReward decides whether the streak goes on and whether to
 * show a wiggling chest, and OpenDailyRewardPopup marks the days already claimed. GetDailyReward
 * records today's claim and builds a chest whose rarity depends on the day, and AcceptDailyReward
 * hands that chest to the chest reward manager. dailyRewardUsedCount and lastDailyRewardUsed are
 * the streak state all four share. chestReward carries the reward from GetDailyReward to
 * AcceptDailyReward, so those two run in that order.
 */
using System;
using System.Globalization;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DailyRewardManager : MonoBehaviour
{
    /// <summary>
    /// Days claimed in the current streak; day N's check image is lit when the count is at least N.
    /// </summary>
    [NonSerialized] public int dailyRewardUsedCount;
    /// <summary>
    /// Starts in the year 2000, which CheckDailyReward takes to mean no reward was ever claimed.
    /// </summary>
    [NonSerialized] public DateTime lastDailyRewardUsed = DateTime.ParseExact("2000-01-01 20:20", "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
    public GameObject dailyRewardChestGO;
    public GameObject dailyRewardPopupOverlayGO;
    public GameObject dailyRewardAcceptOverlayGO;
    public Button getRewardButton;
    public Image day1CheckImage;
    public Image day2CheckImage;
    public Image day3CheckImage;
    public Image day4CheckImage;
    public Image day5CheckImage;
    public Image day6CheckImage;
    public Text rewardText;
    public Image rewardImage;

    /// <summary>
    /// Content type of the last generated chest, passed into each GenerateReward call.
    /// </summary>
    public ChestContent.Type lastChestRewardType = ChestContent.Type.RUNE;
    private ChestReward chestReward;
    private Sequence visibilitySequence;

    public void CheckDailyReward()
    {
        // A never-claimed state is moved to yesterday. With today as day D, D-1 plus one day is
        // not before D, so the streak is kept, and D-1 is before D, so the chest is offered.
        if (lastDailyRewardUsed.Year == 2000)
        {
            lastDailyRewardUsed = DateTime.Now.AddDays(-1);
        }

        // The streak restarts after day 6, or when a day was missed: a claim on Monday keeps it
        // going on Tuesday, and on Wednesday or later it starts again at day 1.
        if (dailyRewardUsedCount >= 6 || lastDailyRewardUsed.Date.AddDays(1) < DateTime.Now.Date)
        {
            dailyRewardUsedCount = 0;
        }

        // The chest is offered on any calendar day after the last claim.
        if (
            lastDailyRewardUsed.Date < DateTime.Now.Date
        )
        {
            ShowDailyRewardChestAlert();
        }
    }

    private void ShowDailyRewardChestAlert()
    {
        dailyRewardChestGO.SetActive(true);
        // The wiggle is a 1 s pause and then four 0.1 s rotations. The pause is part of the
        // sequence, so every loop of the repeat lasts 1.4 s; it runs until the chest is claimed.
        visibilitySequence?.Kill();
        // Any earlier sequence is killed above, so repeated alerts do not run two loops on the
        // same chest.
        visibilitySequence = DOTween.Sequence();
        visibilitySequence.Append(dailyRewardChestGO.transform.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 3f), .1f).SetEase(Ease.InOutQuad));
        visibilitySequence.Append(dailyRewardChestGO.transform.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, -3f), .1f).SetEase(Ease.InOutQuad));
        visibilitySequence.Append(dailyRewardChestGO.transform.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 3f), .1f).SetEase(Ease.InOutQuad));
        visibilitySequence.Append(dailyRewardChestGO.transform.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 0f), .1f).SetEase(Ease.InOutQuad));
        visibilitySequence.SetLoops(-1);
        visibilitySequence.PrependInterval(1f);
        visibilitySequence.Play();
    }

    public void OpenDailyRewardPopup()
    {
        AudioManager.instance.Click();
        // Re-enabled on every open, since GetDailyReward disables it.
        getRewardButton.interactable = true;

        day1CheckImage.enabled = false;
        day2CheckImage.enabled = false;
        day3CheckImage.enabled = false;
        day4CheckImage.enabled = false;
        day5CheckImage.enabled = false;
        day6CheckImage.enabled = false;

        // Checks mark the days already claimed: a count of 3 lights days 1 to 3 and leaves days 4
        // to 6 off.
        if (dailyRewardUsedCount > 0) { day1CheckImage.enabled = true; }
        if (dailyRewardUsedCount > 1) { day2CheckImage.enabled = true; }
        if (dailyRewardUsedCount > 2) { day3CheckImage.enabled = true; }
        if (dailyRewardUsedCount > 3) { day4CheckImage.enabled = true; }
        if (dailyRewardUsedCount > 4) { day5CheckImage.enabled = true; }
        if (dailyRewardUsedCount > 5) { day6CheckImage.enabled = true; }
        GameManager.instance.ShowTransformWithAnimation(dailyRewardPopupOverlayGO);
    }

    public void GetDailyReward()
    {
        // Disabled at once, so a second tap during the fill animation does not claim again.
        getRewardButton.interactable = false;
        AudioManager.instance.Click();
        lastDailyRewardUsed = DateTime.Now;
        // The new count picks both the check image and the chest rarity below.
        dailyRewardUsedCount++;

        // The day-1 image is the default, so a count outside 1 to 6 animates it.
        Image imageForShowCheck = day1CheckImage;
        if (dailyRewardUsedCount == 1) { imageForShowCheck = day1CheckImage; }
        if (dailyRewardUsedCount == 2) { imageForShowCheck = day2CheckImage; }
        if (dailyRewardUsedCount == 3) { imageForShowCheck = day3CheckImage; }
        if (dailyRewardUsedCount == 4) { imageForShowCheck = day4CheckImage; }
        if (dailyRewardUsedCount == 5) { imageForShowCheck = day5CheckImage; }
        if (dailyRewardUsedCount == 6) { imageForShowCheck = day6CheckImage; }

        imageForShowCheck.enabled = true;
        imageForShowCheck.fillAmount = 0;
        // The check fills over 0.2 s. Only then are the chest and its wiggle removed and the popup
        // replaced by the accept overlay.
        imageForShowCheck.DOFillAmount(1, .2f).OnComplete(() =>
        {
            dailyRewardChestGO.SetActive(false);
            visibilitySequence?.Kill();
            dailyRewardPopupOverlayGO.SetActive(false);
            GameManager.instance.ShowTransformWithAnimation(dailyRewardAcceptOverlayGO);
        });

        // Rarity by day: days 1 to 4 give COMMON, day 5 EPIC and day 6 LEGENDARY; for any other
        // count the COMMON chest from this first call stays.
        chestReward = GameManager.instance.chestRewardManager.GenerateReward(ChestRewardManager.ChestRarity.COMMON, lastChestRewardType);
        if (dailyRewardUsedCount <= 4)
        {
            chestReward = GameManager.instance.chestRewardManager.GenerateReward(ChestRewardManager.ChestRarity.COMMON, lastChestRewardType);
        }
        if (dailyRewardUsedCount == 5)
        {
            chestReward = GameManager.instance.chestRewardManager.GenerateReward(ChestRewardManager.ChestRarity.EPIC, lastChestRewardType);
        }
        if (dailyRewardUsedCount == 6)
        {
            chestReward = GameManager.instance.chestRewardManager.GenerateReward(ChestRewardManager.ChestRarity.LEGENDARY, lastChestRewardType);
        }

        // The first content's type is kept for the next GenerateReward call.
        lastChestRewardType = chestReward.chestContents[0].type;
        rewardText.text = chestReward.GetRewardDescription();
        rewardImage.sprite = chestReward.GetImageSprite();
    }

    public void AcceptDailyReward()
    {
        AudioManager.instance.Click();
        // Opens the chest stored by the latest GetDailyReward, the only place chestReward is set.
        GameManager.instance.chestRewardManager.HandleOpen(chestReward);
        GameManager.instance.HideTransformWithAnimation(dailyRewardAcceptOverlayGO);
    }
}
