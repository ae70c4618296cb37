/*
 * Owns the fixed catalogue of spells built in the constructor and the count of non-hidden spells
 * now active. ActivateSpell is the entry for casting: it refuses spells still active or cooling
 * down, and for visible spells it also feeds the daily quest and stats. UpdateSpells has to be
 * polled for any timer to expire. GameLoaded rebuilds the counter and icons from spells already
 * marked active, so it expects the counter at zero. The spells with ids from 1000 up are hidden
 * timed bonuses with no cooldown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SpellManager {
    /// <summary>
    /// Counts only non-hidden active spells; Spell.Activate and Spell.UpdateTimes change it, and
    /// GameLoaded rebuilds it.
    /// </summary>
    public int activatedSpellsCount = 0;
    public List<Spell> spells = new List<Spell>();
    /// <summary>
    /// ActivateSpell does not check this limit; SpellUI.CastButtonClicked does before casting.
    /// </summary>
    public int maxActivatedSpellsCount = 5;

    public SpellManager() {
        this.CreateSpells();
    }

    /// <summary>
    /// Icons are restored without going through Activate, so the loaded timestamps and cooldowns
    /// stay as they are.
    /// </summary>
    public void GameLoaded() {
        foreach(Spell spell in this.spells) {
            if(spell.isActive && !spell.isHidden) {
                this.activatedSpellsCount++;
                GameManager.instance.AddSpellIcon(spell, null);
            }
        }

        GameManager.instance.spellBonusManager.UpdateActivatedSpellsCountText();
    }

    public void ActivateSpell(Spell _spell, Transform parent) {
        // Hidden bonus spells have cooldown 0, so their cooldown flag clears on the next
        // UpdateTimes, but they still cannot be recast until isActive clears.
        if(!_spell.isOnCooldown && !_spell.isActive) {

            _spell.Activate(parent);

            // Refreshed right after activation so the new modifier shows at once.
            GameManager.instance.UpdateDpsText();

            if(!_spell.isHidden) {
                GameManager.instance.dailyQuestManager.AddAmount(1, DailyQuestManager.QuestType.USE_SPELL_AMOUNT);
                GameManager.instance.statsManager.IncreaseStat("statSpellsCasted", 1);
            }
        }
    }

    /// <summary>
    /// Matches by id, not by reference, so a different Spell object with the same id finds its
    /// catalogue entry; gives -1 when no id matches.
    /// </summary>
    public int GetIndexBySpell(Spell _spell) {
        var result = spells.FindIndex((Spell spell) => {
            return spell.id == _spell.id;
        });
        return result;
    }

    /// <summary>
    /// List.Find gives null when no spell has this id.
    /// </summary>
    public Spell GetSpellById(int id) {
        var result = spells.Find((Spell spell) => {
            return spell.id == id;
        });
        return result;
    }

    /// <summary>
    /// Spells only expire on the first call after their window passes, so the poll rate sets how
    /// late an expiry can be.
    /// </summary>
    public void UpdateSpells() {
        foreach(Spell spell in spells) {
            spell.UpdateTimes();
        }
    }

    private void CreateSpells() {
        // Ids must stay unique since lookups take the first match; names and images do repeat
        // between visible and hidden spells.
        Spell spell;

        // 1 AUTO TAP DMG FOR 40 SEC, CD 8 MIN
        spell = new Spell {
            id = 1,
            name = "Thunder Arrows",
            description = "Damages enemies for 40 seconds with tap damage",
            autoAttackRate = 0.1f,
            image = "s_002",
            cooldownTime = 8 * 60,
            activeTime = 40
        };
        // autoAttackRate is this spell's only effect; its modifier percentages all stay 0, so
        // every modifier getter returns 0 for it.
        this.spells.Add(spell);

        // 2 +30% DPS FOR 50 SEC, CD 7 MIN
        spell = new Spell {
            id = 2,
            name = "Blessing of the Night",
            description = "+30% DPS for 50 seconds.",
            dpsModifierInPercentage = 30,
            image = "s_099",
            cooldownTime = 7 * 60,
            activeTime = 50
        };
        this.spells.Add(spell);

        // 3 +250% TAP DMG FOR 40 SEC, CD 30 MIN
        spell = new Spell {
            id = 3,
            name = "Bolt of Blood",
            description = "+250% tap damage for 40 seconds.",
            clickDamageModifierPercentage = 250,
            image = "s_040",
            cooldownTime = 30 * 60,
            activeTime = 40
        };
        this.spells.Add(spell);

        // 4 250% GOLD DROP FOR 60 SEC, CD 30 MIN
        spell = new Spell {
            id = 4,
            name = "Corruption",
            description = "+250% gold drop from killed enemies for 60 seconds.",
            goldDropModifierPercentage = 250,
            image = "s_073",
            cooldownTime = 30 * 60,
            activeTime = 60
        };
        this.spells.Add(spell);

        // 5 +30% DPS FOR 45 SEC, CD 14 MINS
        spell = new Spell {
            id = 5,
            name = "Hammer of Energy",
            description = "+30% DPS for 45 seconds.",
            dpsModifierInPercentage = 30,
            image = "s_076",
            cooldownTime = 14 * 60,
            activeTime = 45
        };
        this.spells.Add(spell);

        // 6 300% CRITICAL TAP CHANCE FOR 110 SEC, CD 20 MINS
        spell = new Spell {
            id = 6,
            name = "Spirit Rage",
            description = "+300% critical tap chance for 110 seconds.",
            criticalClickModifierPercentage = 300,
            image = "s_084",
            cooldownTime = 20 * 60,
            activeTime = 110
        };
        this.spells.Add(spell);

        // 7 +110% DPS FOR 25 SEC, CD 8 MINS
        spell = new Spell {
            id = 7,
            name = "Hellfire Fury",
            description = "+110% DPS for 25 seconds.",
            dpsModifierInPercentage = 110,
            image = "s_015",
            cooldownTime = 8 * 60,
            activeTime = 25
        };
        this.spells.Add(spell);

        // 8 +250% TAP DMG FOR 78 SEC, CD 12 MINS
        spell = new Spell {
            id = 8,
            name = "Frost Nova",
            description = "+250% tap damage for 78 seconds.",
            clickDamageModifierPercentage = 250,
            image = "s_057",
            cooldownTime = 12 * 60,
            activeTime = 78
        };
        this.spells.Add(spell);

        // 9 +30% GOLD DROP FOR 120 SEC, CD 9 MINS
        spell = new Spell {
            id = 9,
            name = "Calm of the Sun",
            description = "+30% gold drop from killed enemies for 120 seconds.",
            goldDropModifierPercentage = 30,
            image = "s_006",
            cooldownTime = 9 * 60,
            activeTime = 120
        };
        this.spells.Add(spell);

        // 10 200% CHEST DROP FOR 110 SEC, CD 11 MINS
        spell = new Spell {
            id = 10,
            name = "Paralyzing Orb",
            description = "+200% chest drop chance from 110 seconds.",
            chestDropModifierPercentage = 200,
            image = "s_007",
            cooldownTime = 11 * 60,
            activeTime = 110
        };
        this.spells.Add(spell);

        // 11 180% KEY DROP FOR 60 SEC, CD 7 MINS
        spell = new Spell {
            id = 11,
            name = "Tremor",
            description = "+180% key drop chance from 60 seconds.",
            keyDropModifierPercentage = 180,
            image = "s_109",
            cooldownTime = 7 * 60 + 7,
            activeTime = 60
        };
        // This cooldown works out to 7 * 60 + 7 = 427 seconds.
        this.spells.Add(spell);

        // SPECIAL 3
        // 50% DPS, 50% TAP DMG, 50% GOLD DROP FOR 3 MIN, CD 32 HOURS
        spell = new Spell {
            id = 12,
            name = "Extortion of Energy",
            description = "+50% DPS, +50% tap damage and +50% gold drop from killed enemies for 180 seconds.",
            dpsModifierInPercentage = 50,
            clickDamageModifierPercentage = 50,
            goldDropModifierPercentage = 50,
            image = "s_108",
            cooldownTime = 32 * 60 * 60,
            activeTime = 3 * 60
        };
        // Cooldown is 32 * 3600 = 115200 s; with effect level 3 (60%) each of the three 50%
        // modifiers becomes 50 + 50 * 0.6 = 80%.
        this.spells.Add(spell);

        // 70% DPS, 70% TAP DMG FOR 70 SEC, CD 36 HOURS
        spell = new Spell {
            id = 13,
            name = "Rage of Vitality",
            description = "+70% DPS and +70% tap damage for 70 seconds.",
            dpsModifierInPercentage = 70,
            clickDamageModifierPercentage = 70,
            image = "s_107",
            cooldownTime = 36 * 60 * 60,
            activeTime = 70
        };
        // Cooldown is 36 * 3600 = 129600 s.
        this.spells.Add(spell);





        // SPECIAL BONUS
        // DPS 30 SEC, 50%
        spell = new Spell {
            id = 1000,
            name = "BONUS DPS",
            description = "+50% DPS for 30 seconds.",
            dpsModifierInPercentage = 50,
            image = "s_099",
            cooldownTime = 0,
            activeTime = 30,
            isHidden = true
        };
        // Cooldown 0 lets bonus spells be reapplied as soon as the previous one expires.
        this.spells.Add(spell);
        // TAP DMG 30 SEC, 50%
        spell = new Spell {
            id = 1001,
            name = "BONUS TAP DAMAGE",
            description = "+50% tap damage for 30 seconds.",
            clickDamageModifierPercentage = 50,
            image = "s_040",
            cooldownTime = 0,
            activeTime = 30,
            isHidden = true
        };
        this.spells.Add(spell);
        // GOLD DROP 30 SEC, 50%
        spell = new Spell {
            id = 1002,
            name = "BONUS GOLD DROP",
            description = "+50% gold drop from killed enemies for 30 seconds.",
            goldDropModifierPercentage = 50,
            image = "s_073",
            cooldownTime = 0,
            activeTime = 30,
            isHidden = true
        };
        this.spells.Add(spell);
        // DPS 90 SEC, 150%
        spell = new Spell {
            id = 1010,
            name = "BONUS DPS",
            description = "+150% DPS for 90 seconds.",
            dpsModifierInPercentage = 150,
            image = "s_099",
            cooldownTime = 0,
            activeTime = 90,
            isHidden = true
        };
        // Same name and image as spell 1000 but 150% for 90 s instead of 50% for 30 s; only the id
        // tells them apart.
        this.spells.Add(spell);
        // TAP DMG 90 SEC, 150%
        spell = new Spell {
            id = 1011,
            name = "BONUS TAP DAMAGE",
            description = "+150% tap damage for 90 seconds.",
            clickDamageModifierPercentage = 150,
            image = "s_040",
            cooldownTime = 0,
            activeTime = 90,
            isHidden = true
        };
        this.spells.Add(spell);
        // GOLD DROP 90 SEC, 150%
        spell = new Spell {
            id = 1012,
            name = "BONUS GOLD DROP",
            description = "+150% gold drop from killed enemies for 90 seconds.",
            goldDropModifierPercentage = 150,
            image = "s_073",
            cooldownTime = 0,
            activeTime = 90,
            isHidden = true
        };
        this.spells.Add(spell);
        // CHEST DROP 40 SEC, 80%
        spell = new Spell {
            id = 1013,
            name = "Paralyzing Orb",
            description = "+80% chest drop chance for 40 seconds.",
            chestDropModifierPercentage = 80,
            image = "s_007",
            cooldownTime = 0,
            activeTime = 40,
            isHidden = true
        };
        // Shares its name and image with spell 10 but is hidden, so activating it uses no
        // active-spell slot and raises no notification.
        this.spells.Add(spell);
        // CHEST DROP 120 SEC, 240%
        spell = new Spell {
            id = 1014,
            name = "Paralyzing Orb double",
            description = "+240% chest drop chance for 120 seconds.",
            chestDropModifierPercentage = 240,
            image = "s_007",
            cooldownTime = 0,
            activeTime = 120,
            isHidden = true
        };
        this.spells.Add(spell);
        // KEY DROP 50 SEC, 60%
        spell = new Spell {
            id = 1015,
            name = "Tremor",
            description = "+60% key drop chance for 50 seconds.",
            keyDropModifierPercentage = 60,
            image = "s_109",
            cooldownTime = 0,
            activeTime = 50,
            isHidden = true
        };
        this.spells.Add(spell);
        // KEY DROP 150 SEC, 180%
        spell = new Spell {
            id = 1016,
            name = "Tremor Double",
            description = "+180% key drop chance for 150 seconds.",
            keyDropModifierPercentage = 180,
            image = "s_109",
            cooldownTime = 0,
            activeTime = 150,
            isHidden = true
        };
        // Duration scaling applies to hidden spells too: at duration level 3 (75%) this 150 s
        // bonus lasts 150 + 112.5 = 262.5 s.
        this.spells.Add(spell);
    }

}
