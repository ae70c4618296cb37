/*
 * Holds one spell's definition, its timed state and the math for its effects. Activate stamps
 * lastActivatedDateTime and sets both the cooldown and active flags; UpdateTimes, polled from
 * outside, clears each flag once its wall-clock window has passed and tells GameManager when the
 * effect expires. Non-hidden spells move the shared activated-spells counter up on activation and
 * down on expiry. The modifier getters scale their base percentage by the current effect bonus,
 * and the active duration is scaled by the duration bonus.
 */
using System;
using UnityEngine;

[Serializable]
public class Spell {
    // DATA VARIABLES
    public int id = 1;
    public string name = "name";
    public string description = "desc";
    public string image = string.Empty;
    public float cooldownTime = 5;
    public float activeTime = 3;
    // OPTIONS
    public float criticalClickModifierPercentage;
    public float goldDropModifierPercentage;
    public float clickDamageModifierPercentage;
    public float dpsModifierInPercentage;
    public float chestDropModifierPercentage;
    public float keyDropModifierPercentage;
    // STATE
    public bool isOnCooldown;
    public bool isActive;
    /// <summary>
    /// Both the cooldown and the active window are measured from this local-time stamp.
    /// </summary>
    public DateTime lastActivatedDateTime;
    // BONUSES

    public float autoAttackRate;

    /// <summary>
    /// Hidden spells skip the activated-spells counter and the spells-menu notification, so they
    /// take no slot of the active-spell limit.
    /// </summary>
    public bool isHidden;

    public void Activate(Transform parent = null) {
        GameManager.instance.AddSpellIcon(this, parent);

        this.isOnCooldown = true;
        this.isActive = true;
        this.lastActivatedDateTime = DateTime.Now;

        if(!isHidden) {
            GameManager.instance.spellManager.activatedSpellsCount += 1;
            GameManager.instance.spellBonusManager.UpdateActivatedSpellsCountText();
        }
    }

    public float GetActiveTimeWithBonuses() {
        // Example: duration level 2 at 25 per level gives 50, so a 40 s spell lasts 40 + 40 * 0.5
        // = 60 s.
        float percent = (GameManager.instance.spellBonusManager.durationBonusLevel * GameManager.instance.spellBonusManager.durationBonusPerLevel);
        return activeTime + (activeTime * (percent / 100));
    }

    public void UpdateTimes() {
        if(isOnCooldown) {
            // This difference is the seconds of cooldown left: activated at t = 0 with
            // cooldownTime 480, at t = 300 it is 0 - (300 - 480) = 180 s, and it drops to zero or
            // below once the cooldown has run.
            TimeSpan ts = (lastActivatedDateTime) - (DateTime.Now.AddSeconds(-(cooldownTime)));
            if(ts.TotalSeconds <= 0) {
                isOnCooldown = false;

                // The notification only appears while the spells panel is closed, for visible
                // spells, and once that menu is unlocked.
                if(!GameManager.instance.spellsPanelGO.activeSelf && !isHidden && GameManager.instance.featuresUnlockManager.isSpellsMenuUnlocked) {
                    GameManager.instance.menuSpellsButtonGONotification.SetActive(true);
                }
            }
        }
        if(isActive) {
            // The end is compared with the bonus-scaled duration at the moment of each check, so a
            // duration bonus that changes or expires mid-cast moves the end.
            if((DateTime.Now - lastActivatedDateTime).TotalSeconds >= GetActiveTimeWithBonuses()) {
                isActive = false;
                GameManager.instance.SpellExpired(this);

                if(!isHidden) {
                    GameManager.instance.spellManager.activatedSpellsCount -= 1;
                    GameManager.instance.spellBonusManager.UpdateActivatedSpellsCountText();
                }
            }
        }
    }

    /// <summary>
    /// Can return a negative value between the window passing and the next UpdateTimes call
    /// clearing isActive.
    /// </summary>
    public double GetReminingActiveTime() {
        if(isActive) {
            TimeSpan timeSpan = DateTime.Now - lastActivatedDateTime;
            return GetActiveTimeWithBonuses() - timeSpan.TotalSeconds;
        }
        return 0;
    }

    public double GetReminingCooldown() {
        if(isOnCooldown) {
            return (lastActivatedDateTime - DateTime.Now.AddSeconds(-cooldownTime)).TotalSeconds;
        }
        return 0;
    }

    public virtual float GetDPSModifierInPercentage() {
        // Example: effect level 3 at 20 per level is 60, so a 30% DPS spell yields 30 + 30 * 0.6 =
        // 48%; a base of 0 stays 0.
        var percent = GameManager.instance.spellBonusManager.effectBonusLevel * GameManager.instance.spellBonusManager.effectBonusPerLevel;
        return this.dpsModifierInPercentage + (dpsModifierInPercentage * (percent / 100f));
    }

    public virtual float GetGoldDropModifierPercentage() {
        var percent = (GameManager.instance.spellBonusManager.effectBonusLevel * GameManager.instance.spellBonusManager.effectBonusPerLevel);
        return this.goldDropModifierPercentage + (goldDropModifierPercentage * (percent / 100f));
    }

    public virtual float GetClickDamageModifierInPercentage() {
        var percent = (GameManager.instance.spellBonusManager.effectBonusLevel * GameManager.instance.spellBonusManager.effectBonusPerLevel);
        return this.clickDamageModifierPercentage + (clickDamageModifierPercentage * (percent / 100f));
    }

    public virtual float GetKeyDropModifierInPercentage() {
        var percent = (GameManager.instance.spellBonusManager.effectBonusLevel * GameManager.instance.spellBonusManager.effectBonusPerLevel);
        return this.keyDropModifierPercentage + (keyDropModifierPercentage * (percent / 100f));
    }

    public virtual float GetChestDropModifierInPercentage() {
        var percent = (GameManager.instance.spellBonusManager.effectBonusLevel * GameManager.instance.spellBonusManager.effectBonusPerLevel);
        return this.chestDropModifierPercentage + (chestDropModifierPercentage * (percent / 100f));
    }

    public virtual float GetCriticalClickModifierPercentage() {
        var percent = (GameManager.instance.spellBonusManager.effectBonusLevel * GameManager.instance.spellBonusManager.effectBonusPerLevel);
        return this.criticalClickModifierPercentage + (criticalClickModifierPercentage * (percent / 100f));
    }
}
