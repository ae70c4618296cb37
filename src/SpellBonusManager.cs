/*
 * Runs two ad-funded spell boosts, duration and effect, that Spell reads through
 * durationBonusLevel and effectBonusLevel. Each Add method shows a rewarded video, and only a
 * Finished result raises that level by one and restarts its expiry clock. Update counts down from
 * the last time a level was added and drops the level straight to zero when the window ends.
 * UpdateButtons keeps labels, interactivity and bonus texts in step with ad readiness and the
 * level caps, and reschedules itself every second while no ad is ready.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using UnityEngine.UI;

public class SpellBonusManager : MonoBehaviour {

    public Text activatedSpellsCountText;

    public Text durationBonusText;
    public Text durationBonusExpiresText;
    public Text durationAddButtonText;
    public Button durationAddButton;

    [NonSerialized]
    public int durationBonusPerLevel = 25;
    public int durationBonusMaxLevel = 3;

    [NonSerialized]
    public int durationBonusLevel = 0;
    /// <summary>
    /// The expiry counts from the last addition, so each new level restarts the whole window for
    /// all levels gained.
    /// </summary>
    public DateTime durationBonusLastAdded;

    /// <summary>
    /// Two hours in seconds; being public, this one can be changed in the scene, unlike the private
    /// effectBonusLength.
    /// </summary>
    public double durationBonusLength = 2 * 60 * 60;

    public Text effectBonusText;
    public Text effectBonusExpiresText;
    public Text effectAddButtonText;
    public Button effectAddButton;

    [NonSerialized]
    public int effectBonusPerLevel = 20;
    public int effectBonusMaxLevel = 3;

    [NonSerialized]
    public int effectBonusLevel = 0;
    public DateTime effectBonusLastAdded;

    private double effectBonusLength = 2 * 60 * 60;

    public void Init() {
        this.UpdateButtons();
        GameManager.instance.spellBonusManager.UpdateActivatedSpellsCountText();
    }

    public void UpdateActivatedSpellsCountText() {
        this.activatedSpellsCountText.text = "Active spells: " + GameManager.instance.spellManager.activatedSpellsCount + "/" + GameManager.instance.spellManager.maxActivatedSpellsCount;
    }

    private void UpdateButtons() {
        if(Advertisement.IsReady() && this.durationBonusLevel < this.durationBonusMaxLevel) {
            // Example: max 3 at level 1 shows "Watch a video to add 25% (2 left)".
            this.durationAddButtonText.text = "Watch a video to add " + this.durationBonusPerLevel + "% (" + (this.durationBonusMaxLevel - this.durationBonusLevel) + " left)";
            this.durationAddButton.interactable = true;
        } else {
            this.durationAddButton.interactable = false;
            this.durationAddButtonText.text = "Not available";
        }

        // Shows the total, e.g. level 2 gives 50%.
        this.durationBonusText.text = "Spell duration bonus: " + (this.durationBonusPerLevel * durationBonusLevel) + "%";

        // While the level is above zero, Update rewrites the expiry text every frame instead.
        if(durationBonusLevel == 0) {
            this.durationBonusExpiresText.text = string.Empty;
        }

        if(Advertisement.IsReady() && this.effectBonusLevel < this.effectBonusMaxLevel) {
            this.effectAddButtonText.text = "Watch a video to add " + this.effectBonusPerLevel + "% (" + (this.effectBonusMaxLevel - this.effectBonusLevel) + " left)";
            this.effectAddButton.interactable = true;
        } else {
            this.effectAddButton.interactable = false;
            this.effectAddButtonText.text = "Not available";
        }

        this.effectBonusText.text = "Spell effect bonus: " + (this.effectBonusPerLevel * effectBonusLevel) + "%";

        if(effectBonusLevel == 0) {
            this.effectBonusExpiresText.text = string.Empty;
        }

        // Ads often load after Init, so readiness is looked at again each second until one is.
        if(!Advertisement.IsReady()) {
            // Cancelling first keeps a single pending retry even when UpdateButtons is called
            // again from a callback or from Update.
            CancelInvoke("UpdateButtons");
            Invoke("UpdateButtons", 1f);
        }
    }

    public void AddDurationBonus() {
        AudioManager.instance.Click();

        Analytics.CustomEvent("addDurationBonusAdStarted", new System.Collections.Generic.Dictionary<string, object>
        {
            { "durationBonusLevel", durationBonusLevel }
        });

        // Disabled while the ad plays so it cannot be shown twice; the callback turns it back on
        // and UpdateButtons then sets the final state.
        this.durationAddButton.interactable = false;

        var options = new ShowOptions { resultCallback = AdCallbackDuration };
        Advertisement.Show(options);
    }

    public void AddEffectBonus() {
        AudioManager.instance.Click();

        Analytics.CustomEvent("addEffectBonusAdStarted", new System.Collections.Generic.Dictionary<string, object>
        {
            { "effectBonusLevel", effectBonusLevel }
        });

        this.effectAddButton.interactable = false;

        var options = new ShowOptions { resultCallback = AdCallbackEffect };
        Advertisement.Show(options);
    }

    public void AdCallbackEffect(ShowResult result) {

        this.effectAddButton.interactable = true;

        switch(result) {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                // The cap is enforced only by UpdateButtons disabling the button at the maximum
                // level.
                this.effectBonusLevel += 1;
                this.effectBonusLastAdded = DateTime.Now;
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }

        this.UpdateButtons();
    }

    public void AdCallbackDuration(ShowResult result) {
        this.durationAddButton.interactable = true;

        switch(result) {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                this.durationBonusLevel += 1;
                this.durationBonusLastAdded = DateTime.Now;
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }

        this.UpdateButtons();
    }

    private void Start() {
    }

    private void Update() {
        if(durationBonusLevel != 0) {
            var timePassed = DateTime.Now - durationBonusLastAdded;
            // Example: 30 minutes after the last addition, 7200 - 1800 = 5400 s, shown as
            // 01h:30m:00s.
            var remaining = TimeSpan.FromSeconds(this.durationBonusLength - timePassed.TotalSeconds);

            durationBonusExpiresText.text = "Expires in " + string.Format("{0:D2}h:{1:D2}m:{2:D2}s", remaining.Hours, remaining.Minutes, remaining.Seconds);

            // Under one second left ends the bonus; all levels are cleared at once, and
            // UpdateButtons then blanks the expiry text and re-enables adding.
            if(remaining.TotalSeconds < 1) {
                this.durationBonusLevel = 0;
                this.UpdateButtons();
            }
        }

        if(effectBonusLevel != 0) {
            var timePassed = DateTime.Now - effectBonusLastAdded;
            var remaining = TimeSpan.FromSeconds(this.effectBonusLength - timePassed.TotalSeconds);

            effectBonusExpiresText.text = "Expires in " + string.Format("{0:D2}h:{1:D2}m:{2:D2}s", remaining.Hours, remaining.Minutes, remaining.Seconds);

            if(remaining.TotalSeconds < 1) {
                this.effectBonusLevel = 0;
                this.UpdateButtons();
            }
        }
    }
}
