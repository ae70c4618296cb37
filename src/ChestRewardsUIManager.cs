/*
 * Shows the player's dropped chests, common keys and key fragments, and lets the player open,
 * discard or earn them. Every action changes the lists and fragment count held on
 * GameManager.instance and then calls UpdateTexts, which rebuilds every label and button state
 * from those values. Opening a chest spends common keys, hands the chest to the chest reward
 * manager and shows a reward popup. Watching a rewarded ad goes through Advertisement.Show and
 * pays fragments in AdCallback, and ten fragments can be combined into one key.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;

/// <summary>
/// Holds no chest or key data itself apart from the ad counter; all counts are read from
/// GameManager on demand, so the UI can't drift from the shared lists as long as UpdateTexts runs
/// after each change.
/// </summary>
public class ChestRewardsUIManager : MonoBehaviour
{
    #region Member Variables
    public Text commonChestCountText, rareChestCountText, epicChestCountText, legendaryChestCountText;
    public Text commonKeyCount, rareKeyCount, epicKeyCount, legendaryKeyCount, keyFragmentsText;
    public Button openCommon, openRare, openEpic, openLegendary;
    public Button dropCommon, dropRare, dropEpic, dropLegendary;
    public Text commonLevelText, rareLevelText, epicLevelText, legendaryLevelText;
    public Button getKeyFragmentsButton;
    public Text getKeyFragmentsButtonText;

    /// <summary>
    /// Number of finished ad views rewarded so far; it raises each payout by one and caps the views
    /// at keyFragmentAdCountMax.
    /// </summary>
    private int keyFragmentAdCount = 0;
    private int keyFragmentAdCountMax = 5;

    /// <summary>
    /// Base payout per finished ad, before keyFragmentAdCount is added; with the defaults the five
    /// views pay 5, 6, 7, 8 and 9 fragments, 35 in all.
    /// </summary>
    private int keyFragmentsPerAdView = 5;
    #endregion

    #region Unity Methods
    // Start is called before the first frame update
    void Start()
    {
        UpdateTexts();
    }
    #endregion

    #region Public Methods
    private int GetChestCountByRarity(ChestRewardManager.ChestRarity _rarity)
    {
        // Counts entries in the shared list whose rarity matches, so it is 0 when none are held.
        return GameManager.instance.droppedChestRewards.Count(item => item.chestRarity == _rarity);
    }

    private int GetKeyCountByRarity(KeyManager.KeyRarity _rarity)
    {
        // Counts keys of any one rarity, but only COMMON keys are ever counted or spent in this
        // class.
        return GameManager.instance.droppedKeys.Count(item => item.keyRarity == _rarity);
    }

    private int GetCommonKeyCount()
    {
        return GetKeyCountByRarity(KeyManager.KeyRarity.COMMON);
    }

    private void RemoveKeyByRarity(KeyManager.KeyRarity _rarity)
    {
        // Takes the first key of that rarity in list order.
        Key key = GameManager.instance.droppedKeys.Find(item => item.keyRarity == _rarity);
        GameManager.instance.droppedKeys.Remove(key);
    }

    /// <summary>
    /// Removes one common key per iteration, so _amount keys leave the list.
    /// </summary>
    private void RemoveCommonKeys(int _amount)
    {
        // Callers check the common key count first.
        for (int i = 0; i < _amount; i++)
        {
            RemoveKeyByRarity(KeyManager.KeyRarity.COMMON);
        }
    }

    private ChestReward GetAndRemoveChestByRarity(ChestRewardManager.ChestRarity _rarity)
    {
        // Looked up before removal so the caller still holds the chest after it leaves the list.
        ChestReward chestReward = GetNextChestByRarity(_rarity);
        GameManager.instance.droppedChestRewards.Remove(chestReward);
        return chestReward;
    }

    private ChestReward GetNextChestByRarity(ChestRewardManager.ChestRarity _rarity)
    {
        // Returns the first chest of that rarity in list order, the same one the level label shows
        // and Open or Drop takes.
        return GameManager.instance.droppedChestRewards.Find(item => item.chestRarity == _rarity);
    }

    private void DropNextChestByRarity(ChestRewardManager.ChestRarity _rarity)
    {
        // Discards the chest without opening it or spending any keys.
        GameManager.instance.droppedChestRewards.Remove(GetNextChestByRarity(_rarity));
    }

    public void DropNextCommonChest()
    {
        AudioManager.instance.Click();
        DropNextChestByRarity(ChestRewardManager.ChestRarity.COMMON);
        UpdateTexts();
    }
    public void DropNextRareChest()
    {
        AudioManager.instance.Click();
        DropNextChestByRarity(ChestRewardManager.ChestRarity.RARE);
        UpdateTexts();
    }
    public void DropNextEpicChest()
    {
        AudioManager.instance.Click();
        DropNextChestByRarity(ChestRewardManager.ChestRarity.EPIC);
        UpdateTexts();
    }
    public void DropNextLegendaryChest()
    {
        AudioManager.instance.Click();
        DropNextChestByRarity(ChestRewardManager.ChestRarity.LEGENDARY);
        UpdateTexts();
    }

    /// <summary>
    /// Called from Start and after every open, drop, ad result and fragment conversion, since
    /// nothing else refreshes these labels or buttons.
    /// </summary>
    public void UpdateTexts()
    {
        if (Advertisement.IsReady() && keyFragmentAdCount < keyFragmentAdCountMax)
        {
            // Shows the payout the next view would give and the views left, e.g. after 2 views it
            // offers 7 fragments with 3 uses left.
            getKeyFragmentsButtonText.text = "Watch a video to get " + (keyFragmentsPerAdView + keyFragmentAdCount) + " key fragments." + "\n" + "(" + (keyFragmentAdCountMax - keyFragmentAdCount) + " uses left)";
            getKeyFragmentsButton.interactable = true;
        }
        else
        {
            getKeyFragmentsButton.interactable = false;
            // Also taken when no ad is ready, not only when the cap is reached.
            getKeyFragmentsButtonText.text = "Watch a video to get " + (keyFragmentsPerAdView + keyFragmentAdCount) + " key fragments." + "\n" + "Not available";
        }

        // Concatenating onto string.Empty turns the count into a string.
        commonChestCountText.text = string.Empty + GetChestCountByRarity(ChestRewardManager.ChestRarity.COMMON);
        rareChestCountText.text = string.Empty + GetChestCountByRarity(ChestRewardManager.ChestRarity.RARE);
        epicChestCountText.text = string.Empty + GetChestCountByRarity(ChestRewardManager.ChestRarity.EPIC);
        legendaryChestCountText.text = string.Empty + GetChestCountByRarity(ChestRewardManager.ChestRarity.LEGENDARY);

        commonKeyCount.text = "Keys: " + GetKeyCountByRarity(KeyManager.KeyRarity.COMMON);

        // When no chest of a rarity is held, its level label is cleared instead of showing a
        // level.
        ChestReward commonReward = GetNextChestByRarity(ChestRewardManager.ChestRarity.COMMON);
        if(commonReward != null)
        {
            commonLevelText.text = "Chest level: " + commonReward.level;
        }
        else
        {
            commonLevelText.text = string.Empty;
        }

        ChestReward rareReward = GetNextChestByRarity(ChestRewardManager.ChestRarity.RARE);
        if (rareReward != null)
        {
            rareLevelText.text = "Chest level: " + rareReward.level;
        }
        else
        {
            rareLevelText.text = string.Empty;
        }

        ChestReward epicReward = GetNextChestByRarity(ChestRewardManager.ChestRarity.EPIC);
        if (epicReward != null)
        {
            epicLevelText.text = "Chest level: " + epicReward.level;
        }
        else
        {
            epicLevelText.text = string.Empty;
        }

        ChestReward legendaryReward = GetNextChestByRarity(ChestRewardManager.ChestRarity.LEGENDARY);
        if (legendaryReward != null)
        {
            legendaryLevelText.text = "Chest level: " + legendaryReward.level;
        }
        else
        {
            legendaryLevelText.text = string.Empty;
        }

        // Discarding needs only a chest of that rarity, never a key.
        if (GetChestCountByRarity(ChestRewardManager.ChestRarity.COMMON) >= 1)
        {
            dropCommon.interactable = true;
        }
        else
        {
            dropCommon.interactable = false;
        }

        if (GetChestCountByRarity(ChestRewardManager.ChestRarity.RARE) >= 1)
        {
            dropRare.interactable = true;
        }
        else
        {
            dropRare.interactable = false;
        }

        if (GetChestCountByRarity(ChestRewardManager.ChestRarity.EPIC) >= 1)
        {
            dropEpic.interactable = true;
        }
        else
        {
            dropEpic.interactable = false;
        }

        if (GetChestCountByRarity(ChestRewardManager.ChestRarity.LEGENDARY) >= 1)
        {
            dropLegendary.interactable = true;
        }
        else
        {
            dropLegendary.interactable = false;
        }

        keyFragmentsText.text = "Key fragments: " + GameManager.instance.keyFragments.ToString();

        // The open buttons follow the common key count at thresholds of 1, 2, 4 and 6, which match
        // the key amounts OpenCommonChest, OpenRareChest, OpenEpicChest and OpenLegendaryChest
        // require. A button also needs at least one chest of that rarity.
        if (GetCommonKeyCount() < 1)
        {
            openCommon.interactable = false;
            openRare.interactable = false;
            openEpic.interactable = false;
            openLegendary.interactable = false;
        }
        else if (GetCommonKeyCount() >= 1 && GetCommonKeyCount() < 2)
        {
            if (GetChestCountByRarity(ChestRewardManager.ChestRarity.COMMON) >= 1)
            {
                openCommon.interactable = true;
            }
            else
            {
                openCommon.interactable = false;
            }

            openRare.interactable = false;
            openEpic.interactable = false;
            openLegendary.interactable = false;
        }
        else if (GetCommonKeyCount() >= 2 && GetCommonKeyCount() < 4)
        {
            if (GetChestCountByRarity(ChestRewardManager.ChestRarity.COMMON) >= 1)
            {
                openCommon.interactable = true;
            }
            else
            {
                openCommon.interactable = false;
            }

            if (GetChestCountByRarity(ChestRewardManager.ChestRarity.RARE) >= 1)
            {
                openRare.interactable = true;
            }
            else
            {
                openRare.interactable = false;
            }

            openEpic.interactable = false;
            openLegendary.interactable = false;
        }
        else if (GetCommonKeyCount() >= 4 && GetCommonKeyCount() < 6)
        {
            if (GetChestCountByRarity(ChestRewardManager.ChestRarity.COMMON) >= 1)
            {
                openCommon.interactable = true;
            }
            else
            {
                openCommon.interactable = false;
            }

            if (GetChestCountByRarity(ChestRewardManager.ChestRarity.RARE) >= 1)
            {
                openRare.interactable = true;
            }
            else
            {
                openRare.interactable = false;
            }

            if (GetChestCountByRarity(ChestRewardManager.ChestRarity.EPIC) >= 1)
            {
                openEpic.interactable = true;
            }
            else
            {
                openEpic.interactable = false;
            }

            openLegendary.interactable = false;
        }
        else
        {
            // Six or more common keys: each open button depends only on whether a chest of its
            // rarity is held.
            if (GetChestCountByRarity(ChestRewardManager.ChestRarity.COMMON) >= 1)
            {
                openCommon.interactable = true;
            }
            else
            {
                openCommon.interactable = false;
            }

            if (GetChestCountByRarity(ChestRewardManager.ChestRarity.RARE) >= 1)
            {
                openRare.interactable = true;
            }
            else
            {
                openRare.interactable = false;
            }

            if (GetChestCountByRarity(ChestRewardManager.ChestRarity.EPIC) >= 1)
            {
                openEpic.interactable = true;
            }
            else
            {
                openEpic.interactable = false;
            }

            if (GetChestCountByRarity(ChestRewardManager.ChestRarity.LEGENDARY) >= 1)
            {
                openLegendary.interactable = true;
            }
            else
            {
                openLegendary.interactable = false;
            }
        }
    }
    
    /// <summary>
    /// Callers must first check that a chest of this rarity exists and that enough common keys are
    /// held, since the chest is used for the popup without a null check. The chest and keys are
    /// removed before HandleOpen runs, and UpdateTexts runs last so the counts shown include the
    /// spend.
    /// </summary>
    private void OpenChestWithRarity(ChestRewardManager.ChestRarity _rarity, int _commonKeyAmountToOpen)
    {
        ChestReward chestReward = GetAndRemoveChestByRarity(_rarity);
        RemoveCommonKeys(_commonKeyAmountToOpen);
        GameManager.instance.chestRewardManager.HandleOpen(chestReward);

        GameManager.instance.ShowChestRewardPopup(chestReward.GetImageSprite(), chestReward.GetRewardDescription());
        UpdateTexts();
    }
    public void OpenCommonChest()
    {
        AudioManager.instance.Click();
        // The chest check comes first, so when both chests and keys are lacking the player is told
        // about the chest.
        if (GetChestCountByRarity(ChestRewardManager.ChestRarity.COMMON) <= 0)
        {
            GameManager.instance.OpenCommonAlertPopup("You don't have any common chests.");
            return;
        }

        if (GetKeyCountByRarity(KeyManager.KeyRarity.COMMON) <= 0)
        {
            GameManager.instance.OpenCommonAlertPopup("You don't have enough key.");
            return;
        }

        // A common chest costs 1 common key.
        OpenChestWithRarity(ChestRewardManager.ChestRarity.COMMON, 1);
    }

    public void OpenRareChest()
    {
        AudioManager.instance.Click();
        if (GetChestCountByRarity(ChestRewardManager.ChestRarity.RARE) <= 0)
        {
            GameManager.instance.OpenCommonAlertPopup("You don't have any rare chests.");
            return;
        }

        // Rare, epic and legendary chests are also paid only with common keys: 2 here, 4 for epic
        // and 6 for legendary.
        if (GetKeyCountByRarity(KeyManager.KeyRarity.COMMON) < 2)
        {
            GameManager.instance.OpenCommonAlertPopup("You don't have enough key.");
            return;
        }

        OpenChestWithRarity(ChestRewardManager.ChestRarity.RARE, 2);
    }

    public void OpenEpicChest()
    {
        AudioManager.instance.Click();
        if (GetChestCountByRarity(ChestRewardManager.ChestRarity.EPIC) <= 0)
        {
            GameManager.instance.OpenCommonAlertPopup("You don't have any epic chests.");
            return;
        }

        if (GetKeyCountByRarity(KeyManager.KeyRarity.COMMON) < 4)
        {
            GameManager.instance.OpenCommonAlertPopup("You don't have enough key.");
            return;
        }

        OpenChestWithRarity(ChestRewardManager.ChestRarity.EPIC, 4);
    }

    public void OpenLegendaryChest()
    {
        AudioManager.instance.Click();
        if (GetChestCountByRarity(ChestRewardManager.ChestRarity.LEGENDARY) <= 0)
        {
            GameManager.instance.OpenCommonAlertPopup("You don't have any legendary chests.");
            return;
        }

        if (GetKeyCountByRarity(KeyManager.KeyRarity.COMMON) < 6)
        {
            GameManager.instance.OpenCommonAlertPopup("You don't have enough key.");
            return;
        }

        OpenChestWithRarity(ChestRewardManager.ChestRarity.LEGENDARY, 6);
    }

    public void GetKeyFragmentsButtonPress()
    {
        // The fragments are paid in AdCallback, once the video has finished.
        Analytics.CustomEvent("getKeyFragmentsAdStarted", new Dictionary<string, object>
        {
            { "keyFragments", GameManager.instance.keyFragments },
            { "keyFragmentAdCount", keyFragmentAdCount },
            { "keysCount" , GameManager.instance.droppedKeys.Count}
        });

        AudioManager.instance.Click();
        // Disabled while the ad plays so a second tap can't start another show; AdCallback enables
        // it again.
        getKeyFragmentsButton.interactable = false;

        Advertisement.Show(new ShowOptions() { resultCallback = AdCallback });
    }

    /// <summary>
    /// Pays the same amount as the Finished branch of AdCallback, but takes a bool instead of a
    /// ShowResult and does not call UpdateTexts, so the button label keeps its old amount until the
    /// next refresh.
    /// </summary>
    public void AdMobCallback(bool _isFinished)
    {
        getKeyFragmentsButton.interactable = true;

        if (_isFinished)
        {
            // The payout is computed before the counter is incremented, so the first finished view
            // pays 5 and the next one pays 6.
            GameManager.instance.keyFragments += keyFragmentsPerAdView + keyFragmentAdCount;
            GameManager.instance.OpenCommonAlertPopup("You got " + (keyFragmentsPerAdView + keyFragmentAdCount) + " key fragments", GameManager.instance.atlasCommon.GetSprite("rivets"));
            keyFragmentAdCount++;
        }
        else
        {
            GameManager.instance.OpenCommonAlertPopup("You need to watch the advertisement to earn the fragments.");
            Debug.Log("The ad was skipped before reaching the end.");
        }
    }

    public void AdCallback(ShowResult result)
    {
        // Enabled for every result; the UpdateTexts call at the end disables it again if the cap
        // is reached or no ad is ready.
        getKeyFragmentsButton.interactable = true;

        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                GameManager.instance.keyFragments += keyFragmentsPerAdView + keyFragmentAdCount;
                GameManager.instance.OpenCommonAlertPopup("You got " + (keyFragmentsPerAdView + keyFragmentAdCount) + " key fragments", GameManager.instance.atlasCommon.GetSprite("rivets"));
                keyFragmentAdCount++;
                break;
            case ShowResult.Skipped:
                // A skipped view pays nothing and does not use up one of the views.
                GameManager.instance.OpenCommonAlertPopup("You need to watch the advertisement to earn the fragments.");
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                // A failed show also leaves the fragments and the view counter unchanged.
                Debug.LogError("The ad failed to be shown.");
                break;
        }

        UpdateTexts();
    }

    public void ConvertFragmentsToCommonKeyButtonPress()
	{
        AudioManager.instance.Click();
        // Checked before subtracting, so the fragment count never drops below zero here.
        if (GameManager.instance.keyFragments < 10)
        {
            GameManager.instance.OpenCommonAlertPopup("You don't have enough key fragments to combine.");
            return;
        }

        // Ten fragments make one key, e.g. 23 fragments become 13 plus one key.
        GameManager.instance.keyFragments -= 10;
        GameManager.instance.EarnKeys(1);
        UpdateTexts();
	}
	#endregion
}
