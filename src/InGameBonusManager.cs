/*
 * Runs the timed in-game blessing offer. Awake starts a repeating CheckBonus roll, and a hit makes
 * ShowBonus slide in a panel with a random reward type. Tapping the panel opens a popup through
 * BonusClicked, where the player can optionally watch an ad (WatchAd, then AdCallback) to triple
 * the reward. Activation either grants gold, runes or key fragments at once or starts a
 * spell-backed timed buff. The shared bonusState field gates each step, and Update counts down the
 * panel and buff timers.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using UnityEngine.Analytics;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class InGameBonusManager : MonoBehaviour
{
    /// <summary>
    /// Singleton reference. Awake always replaces it with the newest instance.
    /// </summary>
    public static InGameBonusManager instance = null;

    /// <summary>
    /// Lifecycle: NO_BONUS → PANEL_ACTIVE (ShowBonus) → POPUP_ACTIVE (BonusClicked) → optionally
    /// WAITING_FOR_AD_END (WatchAd) → ACTIVATED (Activate) → NO_BONUS. The last step happens at
    /// once for instant rewards, or when Update runs out the buff timer.
    /// </summary>
    public enum BonusState
    {
        NO_BONUS,
        PANEL_ACTIVE, 
        POPUP_ACTIVE,
        WAITING_FOR_AD_END,
        ACTIVATED
    }

    public enum BonusType
    {
        CLICK_DAMAGE,
        DPS,
        GOLD_DROP_FROM_ENEMY,
        GOLD,
        RUNE,
        CHEST_DROP_CHANCE,
        KEY_DROP_CHANCE,
        KEY_FRAGMENT
    }

    public GameObject bonusPanelGO;
    public GameObject bonusPanelSpellContainerGO;
    public Text bonusPanelText;

    public GameObject bonusPopupGO;
    public Text bonusPopupText;
    public GameObject bonusPopupActivateNormalButtonGO;
    public GameObject bonusPopupWatchAdButtonGO;
    public GameObject bonusPopupActivateDoubleButtonGO;
    public GameObject bonusPopupDoubledTextGO;
    public GameObject bonusPopupDoublingFailedTextGO;
    public GameObject bonusPopupNoThanksButtonGo;

    public Image blessingImage;

    public bool isBonusPanelActive;
    public bool isBonusActive;
    public bool isBonusDouble;

	/// <summary>
	/// Read only once, by InvokeRepeating in Awake, so changing it later has no effect on the roll
	/// period.
	/// </summary>
	private float bonusInterval = 40f;
    /// <summary>
    /// Roll threshold used by CheckBonus. With 60, rolls of 41 to 99 succeed, which is 59 of the 99
    /// possible values.
    /// </summary>
    private float bonusAppearPercentage = 60f;

    /// <summary>
    /// Reward amounts are rolled in BonusClicked, shown in the popup, and then granted (possibly
    /// tripled in place) by Activate.
    /// </summary>
    private double goldAmount;
    private double runeAmount;
    private int keyFragmentAmount;

	/// <summary>
	/// Seconds the panel stays up before Update hides it. Copied into bonusPanelRemainingTime on
	/// every ShowBonus.
	/// </summary>
	private double bonusPanelStartTime = 10f;
	public double bonusPanelRemainingTime = 10f;

	public double bonusStartTime = 30f;
	/// <summary>
	/// Overwritten from the activated spell's activeTime in Activate, then counted down in Update
	/// while ACTIVATED.
	/// </summary>
	public double bonusRemainingTime = 30f;

    public BonusState bonusState = BonusState.NO_BONUS;
    public BonusType currenBonusType;

    /// <summary>
    /// If an instance already exists, its whole GameObject is destroyed at once, and this component
    /// takes over the singleton.
    /// </summary>
    void Awake ()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            DestroyImmediate(instance.gameObject);
            instance = this;
        }

		// The first roll happens immediately, then one roll every bonusInterval seconds, for as
		// long as this component lives.
		InvokeRepeating("CheckBonus", 0f, bonusInterval);

    }

    /// <summary>
    /// True if any spell is both active and hidden. CheckBonus uses this to avoid offering a new
    /// blessing while one is still running.
    /// </summary>
    bool IsBonusSpellActive ()
    {
		foreach(Spell spell in GameManager.instance.spellManager.spells)
		{
            if (spell.isActive && spell.isHidden)
            {
                return true;
            }
		}

        return false;
    }

    /// <summary>
    /// Periodic roll. It only proceeds from NO_BONUS with no hidden spell active, so a panel,
    /// popup, ad or running buff is never interrupted.
    /// </summary>
    void CheckBonus ()
    {
        if (bonusState != BonusState.NO_BONUS)
        {
            return;
        }
        else if (IsBonusSpellActive())
        {
            return;
        }

        // The int overload of Random.Range excludes the upper bound, so roll is 1 to 99.
        int roll = UnityEngine.Random.Range(1, 100);
        if (roll > (100f - bonusAppearPercentage))
        {
            ShowBonus();
        }
    }


	/// <summary>
	/// Restarts the panel timer, enters PANEL_ACTIVE and picks the reward type. It can also be
	/// called directly, which skips the checks in CheckBonus.
	/// </summary>
	public void ShowBonus ()
	{
        AudioManager.instance.InGameBonusAppear();

	    bonusPanelRemainingTime = bonusPanelStartTime;

        bonusState = BonusState.PANEL_ACTIVE;

        BonusType[] offeredBonusTypes = new BonusType[] {BonusType.CLICK_DAMAGE, BonusType.DPS, BonusType.GOLD_DROP_FROM_ENEMY, BonusType.GOLD, BonusType.RUNE, BonusType.CHEST_DROP_CHANCE, BonusType.KEY_DROP_CHANCE, BonusType.KEY_FRAGMENT};

        // Reward pool grows with maximumLevelReached. Up to 3 it has 4 types, up to 8 it has 5, up
        // to 50 it has 7, and above 50 all 8 types are offered.
        if (GameManager.instance.maximumLevelReached <= 3)
        {
            offeredBonusTypes = new BonusType[] {BonusType.CLICK_DAMAGE, BonusType.GOLD_DROP_FROM_ENEMY, BonusType.GOLD, BonusType.KEY_FRAGMENT};  // For early users remove DPS and Rune reward to not make it too easy
        }
        else if (GameManager.instance.maximumLevelReached <= 8)
        {
            offeredBonusTypes = new BonusType[] {BonusType.CLICK_DAMAGE, BonusType.DPS, BonusType.GOLD_DROP_FROM_ENEMY, BonusType.GOLD, BonusType.KEY_FRAGMENT}; // For early users remove Rune reward don't make it too easy
        }
        else if (GameManager.instance.maximumLevelReached <= 50)
        {
            offeredBonusTypes = new BonusType[] {BonusType.CLICK_DAMAGE, BonusType.DPS, BonusType.GOLD_DROP_FROM_ENEMY, BonusType.GOLD, BonusType.CHEST_DROP_CHANCE, BonusType.KEY_DROP_CHANCE, BonusType.KEY_FRAGMENT}; // For early users remove Rune reward from the bonus types
        }

        currenBonusType = offeredBonusTypes[UnityEngine.Random.Range(0, offeredBonusTypes.Length)];

        // Resets the panel to its off-screen start each time, so the bounce tween always slides in
        // from the same spot.
        bonusPanelGO.GetComponent<RectTransform>().anchoredPosition = new Vector2(-420,-340);

        bonusPanelGO.SetActive(true);
        bonusPanelGO.GetComponent<RectTransform>().DOAnchorPosX(-25f, 0.8f).SetEase(Ease.OutBounce);
    }

    /// <summary>
    /// Moving to POPUP_ACTIVE stops Update's panel countdown, so the panel no longer expires while
    /// the popup is open.
    /// </summary>
    public void BonusClicked ()
    {
        AudioManager.instance.Click();

        bonusState = BonusState.POPUP_ACTIVE;
        bool isReady = true;
        if (!Advertisement.IsReady())
        {
            isReady = false;
            Debug.Log("Ads not ready for default placement");
        }
        else 
        {
            Debug.Log("Ad is ready");
        }

        // Records whether an ad was available when the blessing was tapped.
        Analytics.CustomEvent("inGameBonusClicked", new Dictionary<string, object>
        {
            { "isAdAvailable", isReady }
        });

        // Clears the leftovers of any earlier ad result before choosing which buttons to show.
        bonusPopupDoubledTextGO.SetActive(false);
        bonusPopupDoublingFailedTextGO.SetActive(false);

        bonusPopupActivateDoubleButtonGO.SetActive(false);

        bonusPopupWatchAdButtonGO.SetActive(false);
        bonusPopupActivateNormalButtonGO.SetActive(false);

        // With an ad ready, the player sees watch-ad and no-thanks. Otherwise only the normal
        // activate button is offered.
        if (isReady)
        {
            bonusPopupWatchAdButtonGO.SetActive(true);
            bonusPopupNoThanksButtonGo.SetActive(true);
            bonusPopupActivateNormalButtonGO.SetActive(false);
        }
        else
        {
            bonusPopupWatchAdButtonGO.SetActive(false);
            bonusPopupNoThanksButtonGo.SetActive(false);
            bonusPopupActivateNormalButtonGO.SetActive(true);
        }        

        GameManager.instance.ShowTransformWithAnimation( bonusPopupGO );

        // Fills the icon and texts for the chosen type. For instant rewards the amount is rolled
        // here, so it is fixed before any ad is watched.
        if (currenBonusType == BonusType.CLICK_DAMAGE)
        {
            blessingImage.sprite = GameManager.instance.atlasSkills.GetSprite("s_040");

            bonusPopupText.text = "+50% tap damage for 30 seconds";
            bonusPopupDoubledTextGO.GetComponent<Text>().text = "Triple blessing activated!\n+ 150% tap damage for 90 seconds";
        }
        else if (currenBonusType == BonusType.DPS)
        {
            blessingImage.sprite = GameManager.instance.atlasSkills.GetSprite("s_099");
            bonusPopupText.text = "+50% DPS for 30 seconds";
            bonusPopupDoubledTextGO.GetComponent<Text>().text = "Triple blessing activated!\n+ 150% DPS for 90 seconds";
        }
        else if (currenBonusType == BonusType.GOLD)
        {
            blessingImage.sprite = GameManager.instance.atlasCommon.GetSprite("coins");
            // The multiplier is 4 to 6. For example, 1000 gold per enemy × 5 gives 5000, shown as
            // 15000 in the tripled text.
            goldAmount = Math.Floor(GameManager.instance.GetGoldForEnemyAtMaximumLevel() * UnityEngine.Random.Range(4, 7));
            bonusPopupText.text = "+" + GameManager.ToScientificString(goldAmount, false) + " gold";
            bonusPopupDoubledTextGO.GetComponent<Text>().text = "Triple blessing activated!\n+" + GameManager.ToScientificString(goldAmount * 3, false) + " gold";
        }
        else if (currenBonusType == BonusType.GOLD_DROP_FROM_ENEMY)
        {
            blessingImage.sprite = GameManager.instance.atlasSkills.GetSprite("s_073");
            bonusPopupText.text = "+50% gold drop from killed enmies";
            bonusPopupDoubledTextGO.GetComponent<Text>().text = "Triple blessing activated!\n+150% gold drop from killed enmies";
        }
        else if (currenBonusType == BonusType.RUNE)
        {
            blessingImage.sprite = GameManager.instance.atlasCommon.GetSprite("runed_stone_green");
            // 1 to 3 runes, because the upper bound is excluded.
            runeAmount = UnityEngine.Random.Range(1, 4);
            bonusPopupText.text = "+" + runeAmount + " rune";
            bonusPopupDoubledTextGO.GetComponent<Text>().text = "Triple blessing activated!\n+" + (runeAmount * 3) + " rune";
        }
        else if (currenBonusType == BonusType.CHEST_DROP_CHANCE)
        {
            blessingImage.sprite = GameManager.instance.atlasSkills.GetSprite("s_007");
            bonusPopupText.text = "+80% chest drop chance from 40 seconds.";
            bonusPopupDoubledTextGO.GetComponent<Text>().text = "Triple blessing activated!\n+240% chest drop chance from 120 seconds.";
        }
        else if (currenBonusType == BonusType.KEY_DROP_CHANCE)
        {
            blessingImage.sprite = GameManager.instance.atlasSkills.GetSprite("s_109");
            bonusPopupText.text = "+60% key drop chance from 50 seconds.";
            bonusPopupDoubledTextGO.GetComponent<Text>().text = "Triple blessing activated!\n+180% key drop chance from 150 seconds.";
        }
        else if (currenBonusType == BonusType.KEY_FRAGMENT)
        {
            blessingImage.sprite = GameManager.instance.atlasCommon.GetSprite("rivets");
            keyFragmentAmount = UnityEngine.Random.Range(1, 4);
            bonusPopupText.text = "+" + keyFragmentAmount + " key fragments";
            bonusPopupDoubledTextGO.GetComponent<Text>().text = "Triple blessing activated!\n+" + (keyFragmentAmount * 3) + " key fragments";
        }
    }

    /// <summary>
    /// Counts a normal blessing in stats and daily quests, then grants the untripled reward.
    /// </summary>
    public void ActivateNormal ()
    {
        AudioManager.instance.Click();
        GameManager.instance.statsManager.IncreaseStat("statBlessingReceived", 1);

        GameManager.instance.dailyQuestManager.AddAmount(1, DailyQuestManager.QuestType.COLLECT_BLESS_AMOUNT);

        Activate(false);
    }

    /// <summary>
    /// Counts a tripled blessing in stats and daily quests. It is reachable only after AdCallback
    /// shows its button on a finished ad.
    /// </summary>
    public void ActivateDouble ()        
    {
        AudioManager.instance.Click();
        GameManager.instance.statsManager.IncreaseStat("statDoubleBlessingReceived", 1);
        GameManager.instance.dailyQuestManager.AddAmount(1, DailyQuestManager.QuestType.COLLECT_DOUBLE_BLESS_AMOUNT);
        Activate(true);
    }

    /// <summary>
    /// Closes the popup and panel. Instant rewards are granted and return to NO_BONUS at once, so
    /// the next CheckBonus tick can offer again. Timed types activate a spell whose id depends on
    /// isDoubled, and then stay ACTIVATED until Update runs out bonusRemainingTime.
    /// </summary>
    void Activate (bool isDoubled)        
    {
        bonusState = BonusState.ACTIVATED;
        GameManager.instance.HideTransformWithAnimation( bonusPopupGO );
        bonusPanelGO.SetActive(false);

        if (currenBonusType == BonusType.GOLD)
        {
            if (isDoubled)
            {
                // Tripling changes the stored field in place. This is not compounded, because
                // BonusClicked rolls a fresh value for each offer.
                goldAmount = goldAmount * 3;
            }
            GameManager.instance.EarnGold(goldAmount, false);
            bonusState = BonusState.NO_BONUS;
        }

        if (currenBonusType == BonusType.RUNE)
        {
            if (isDoubled)
            {
                runeAmount = runeAmount * 3;
            }
            GameManager.instance.EarnRune(runeAmount);
            bonusState = BonusState.NO_BONUS;
        }

        if (currenBonusType == BonusType.DPS)
        {
            int spellId = 1000;
            if (isDoubled)
            {
                spellId = 1010;
            }

            // Each timed type maps to a pair of spell ids, one for normal and one for tripled. The
            // spell is placed under the panel's spell container, and its activeTime drives the
            // countdown.
            Spell spell = GameManager.instance.spellManager.GetSpellById(spellId);
            GameManager.instance.spellManager.ActivateSpell(spell, bonusPanelSpellContainerGO.transform);
            bonusRemainingTime = spell.activeTime;
        }

        if (currenBonusType == BonusType.CLICK_DAMAGE)
        {
            int spellId = 1001;
            if (isDoubled)
            {
                spellId = 1011;
            }

            Spell spell = GameManager.instance.spellManager.GetSpellById(spellId);
            GameManager.instance.spellManager.ActivateSpell(spell, bonusPanelSpellContainerGO.transform);
            bonusRemainingTime = spell.activeTime;
        }

        if (currenBonusType == BonusType.GOLD_DROP_FROM_ENEMY)
        {
            int spellId = 1002;
            if (isDoubled)
            {
                spellId = 1012;
            }

            Spell spell = GameManager.instance.spellManager.GetSpellById(spellId);
            GameManager.instance.spellManager.ActivateSpell(spell, bonusPanelSpellContainerGO.transform);
            bonusRemainingTime = spell.activeTime;
        }

        if (currenBonusType == BonusType.CHEST_DROP_CHANCE)
        {
            int spellId = 1013;
            if (isDoubled)
            {
                spellId = 1014;
            }

            Spell spell = GameManager.instance.spellManager.GetSpellById(spellId);
            GameManager.instance.spellManager.ActivateSpell(spell, bonusPanelSpellContainerGO.transform);
            bonusRemainingTime = spell.activeTime;
        }

        if (currenBonusType == BonusType.KEY_DROP_CHANCE)
        {
            int spellId = 1015;
            if (isDoubled)
            {
                spellId = 1016;
            }

            Spell spell = GameManager.instance.spellManager.GetSpellById(spellId);
            GameManager.instance.spellManager.ActivateSpell(spell, bonusPanelSpellContainerGO.transform);
            bonusRemainingTime = spell.activeTime;
        }

        if (currenBonusType == BonusType.KEY_FRAGMENT)
        {
            if (isDoubled)
            {
                keyFragmentAmount = keyFragmentAmount * 3;
            }
            GameManager.instance.EarnKeyFragments(keyFragmentAmount);
            bonusState = BonusState.NO_BONUS;
        }
    }

    /// <summary>
    /// Disabling the button blocks repeat taps while the ad plays. In WAITING_FOR_AD_END, Update
    /// runs no timers, so the offer waits for the callback.
    /// </summary>
    public void WatchAd ()
    {
        Analytics.CustomEvent("inGameBonusAdStarted");
        bonusPopupWatchAdButtonGO.GetComponent<Button>().interactable = false;
        bonusState = BonusState.WAITING_FOR_AD_END;
        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallback;
        Advertisement.Show(options);
    }

    /// <summary>
    /// Only a finished ad counts as success. A skipped or failed ad counts as not watched. The
    /// state stays WAITING_FOR_AD_END in both cases, until an activate call.
    /// </summary>
    public void AdCallback (ShowResult result) 
    {
        bool wasSucceeded = false;

        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                wasSucceeded = true;
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }

        Analytics.CustomEvent("inGameBonusAdFinished", new Dictionary<string, object>
        {
            { "watched", wasSucceeded }
        });

        // Re-enabled so the player can retry after a skip or a failure.
        bonusPopupWatchAdButtonGO.GetComponent<Button>().interactable = true;

        if (wasSucceeded)
        {
            bonusPopupDoubledTextGO.SetActive(true);
            bonusPopupDoublingFailedTextGO.SetActive(false);

            bonusPopupActivateDoubleButtonGO.SetActive(true);
            bonusPopupActivateNormalButtonGO.SetActive(false);

            bonusPopupWatchAdButtonGO.SetActive(false);    
            bonusPopupNoThanksButtonGo.SetActive(false);  
        }
        else
        {
            bonusPopupDoubledTextGO.SetActive(false);
            bonusPopupDoublingFailedTextGO.SetActive(true);

            bonusPopupActivateDoubleButtonGO.SetActive(false);
            bonusPopupActivateNormalButtonGO.SetActive(false);

            bonusPopupWatchAdButtonGO.SetActive(true);     
        }  
    }

    /// <summary>
    /// Frame-based countdowns. They run only in PANEL_ACTIVE (panel expiry) and ACTIVATED (buff
    /// expiry). Other states freeze both timers.
    /// </summary>
    void Update ()
    {
        if (bonusState == BonusState.PANEL_ACTIVE)
        {
            bonusPanelRemainingTime -= Time.deltaTime;

            if (bonusPanelRemainingTime <= 0)
            {
                bonusPanelGO.SetActive(false);
                bonusState = BonusState.NO_BONUS;
            }
        }

        if (bonusState == BonusState.ACTIVATED)
        {
            bonusRemainingTime -= Time.deltaTime;

            if (bonusRemainingTime <= 0)
            {
                bonusState = BonusState.NO_BONUS;
            }
        }
    }
}
