/*
 * Builds a fixed catalogue of Skill entries in memory when a SkillManager is constructed, and
 * answers lookups by numeric id. The constructor runs CreateSkills once. CreateSkills appends
 * every entry to the public skills list in a set order. GetSkillById scans that list, and
 * GetSkillsByIds maps an array of ids onto it one id at a time. Entries form families, told apart
 * by which field they set: tap damage percentage, companion DPS percentage, critical tap chance,
 * gold amount, a spell id to unlock, or a gear slot flag; each entry also has a requiredLevel. The
 * fifteen-tier families use consecutive ids, so tier n of such a family has id base + n − 1.
 */
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Holds no state besides the skill list, so two managers never share a list. Each construction
/// repeats all the object creation in CreateSkills, which makes building a manager cost one pass
/// over every entry in the catalogue.
/// </summary>
public class SkillManager
{
    /// <summary>
    /// Public and mutable, so any caller can add, remove or reorder entries, and the lookups below
    /// see the change at once. Order matters: Find returns the first entry whose id matches, so if
    /// another entry with an existing id were appended, the earlier one would keep being returned.
    /// Because the constructor fills the list, a freshly built manager never has an empty list.
    /// </summary>
    public List<Skill> skills = new List<Skill>();

    /// <summary>
    /// Construction is the only place the catalogue is filled, and the filling happens at once
    /// rather than on first use. A lookup made right after new SkillManager() therefore already
    /// sees every entry.
    /// </summary>
    public SkillManager()
    {
        // Runs after the field initializer has created the empty list, so CreateSkills can append
        // straight into skills without a null check or its own allocation.
        CreateSkills();
    }

    /// <summary>
    /// Linear search by id through the whole list in insertion order, so the cost grows with the
    /// entry's position: tap damage ids such as 2 are found within the first few items, while the
    /// gear slot entries up to 3114 are found last. For example, GetSkillById(1104) returns Wind
    /// Zone T5, with a 48 percent companion DPS modifier and requiredLevel 20. An id with no entry,
    /// such as 5, gives back the default value of Skill, which is null when Skill is a class, so
    /// callers must check the result before reading its fields.
    /// </summary>
    public Skill GetSkillById(int id)
    {
        // List.Find stops at the first match and returns default(Skill) when nothing matches; it
        // does not throw for an unknown id.
        return skills.Find(item => item.id == id);
    }

    /// <summary>
    /// Resolves each id in the given order through GetSkillById, so the result always has exactly
    /// as many items as the input array, keeps duplicates and keeps the caller's order. For the
    /// input {4, 5, 4} the result is Blazing Strike, then the default value for the unknown id 5,
    /// then Blazing Strike again. An empty array yields an empty list, and a null array makes the
    /// foreach throw before anything is returned.
    /// </summary>
    public List<Skill> GetSkillsByIds(int[] skillIds)
    {
        // A new list on every call, so adding to or removing from the result never changes the
        // shared skills list or a result handed out earlier.
        List<Skill> result = new List<Skill>();

        // Each id costs up to one full scan of the catalogue, so n ids can mean up to n passes
        // over the list; ids near the end, such as the gear slot entries, cost the most.
        foreach (int skillId in skillIds)
        {
            // Adds the lookup result even when it is the default for an unmatched id. This keeps
            // the positions in the result lined up one to one with the positions in skillIds, so a
            // caller can pair them by index.
            result.Add(GetSkillById(skillId));
        }

        return result;
    }

    /// <summary>
    /// Fills skills with every entry in one pass, and the order of the Add calls becomes the order
    /// of the list and of any scan over it. Each initializer names only the fields its family uses;
    /// the rest keep whatever Skill gives them by default. That is how one type carries several
    /// kinds of effect: a tap damage entry leaves the DPS, critical, gold, spell and gear slot
    /// fields alone, and likewise for the other families. Running this a second time on the same
    /// instance would append a second copy of every id, and Find would still return the first copy.
    /// </summary>
    void CreateSkills()
    {
        // One local is reused for every entry. Each assignment builds a new object before the Add,
        // so reassigning the local afterwards does not alter any entry already in the list.
        Skill skill;

        // First tap damage entry. The tap damage entries set only clickDamageModifierPercentage,
        // and their ids are scattered (2, 4, 6, 7, 8, 9, 12001, 12002) rather than forming one
        // consecutive block, so an id between them, such as 3 or 5, finds no entry.
        skill = new Skill
        {
            id = 2,
            clickDamageModifierPercentage = 90f,
            image = "J_01",
            name = "Avalanche Gush",
            description = "Increases your tap damage by 90%",
            requiredLevel = 8,
        };
        // Each Add appends at the end, so this entry sits first in the list and is the quickest
        // one for GetSkillById to reach.
        skills.Add(skill);

        // Needs level 20 for 80 percent, while the entry before it needs only level 8 for 90
        // percent. Among these entries the modifier does not rise with requiredLevel, so code here
        // may not assume that a higher level means a larger value.
        skill = new Skill
        {
            id = 4,
            clickDamageModifierPercentage = 80f,
            image = "J_03",
            name = "Blazing Strike",
            description = "Increases your tap damage by 80%",
            requiredLevel = 20,
        };
        skills.Add(skill);

        // 120 percent at level 40, the same value Feather Fall T1 gives at level 130. Two entries
        // with equal modifiers are still separate items, each with its own id, image and level.
        skill = new Skill
        {
            id = 6,
            clickDamageModifierPercentage = 120f,
            image = "J_08",
            name = "Cute Barricade",
            description = "Increases your tap damage by 120%",
            requiredLevel = 40,
        };
        skills.Add(skill);

        // 150 percent at level 70. The value is stored as a float percentage, and the description
        // only repeats it as display text, so changing one leaves the other unchanged.
        skill = new Skill
        {
            id = 7,
            clickDamageModifierPercentage = 150f,
            image = "s_004",
            name = "Infernal Surge",
            description = "Increases your tap damage by 150%",
            requiredLevel = 70,
        };
        skills.Add(skill);

        // The largest tap damage value among these entries, 190 percent at level 100. It is added
        // before the three Feather Fall tiers, which restart lower at 120 percent even though they
        // need higher levels.
        skill = new Skill
        {
            id = 8,
            clickDamageModifierPercentage = 190f,
            image = "s_041",
            name = "Mage Fury",
            description = "Increases your tap damage by 190%",
            requiredLevel = 100,
        };
        skills.Add(skill);

        // Feather Fall T1 uses id 9, right after the single entries, while its later tiers jump to
        // 12001 and 12002. The tier number appears only in the name, so the next tier cannot be
        // found by adding 1 to this id.
        skill = new Skill
        {
            id = 9,
            clickDamageModifierPercentage = 120f,
            image = "s_077",
            name = "Feather Fall T1",
            description = "Increases your tap damage by 120%",
            requiredLevel = 130,
        };
        skills.Add(skill);

        // Tier 2 of Feather Fall gives 150 percent at level 140, 30 points above T1. All three
        // tiers share one image key, so the picture alone does not tell them apart; the name and
        // id do.
        skill = new Skill
        {
            id = 12001,
            clickDamageModifierPercentage = 150f,
            image = "s_077",
            name = "Feather Fall T2",
            description = "Increases your tap damage by 150%",
            requiredLevel = 140,
        };
        skills.Add(skill);

        // Tier 3 gives 180 percent at level 160, continuing the step of 30 from 120 and 150. Ids
        // 12001 and 12002 are consecutive with each other, but T1's id is not.
        skill = new Skill
        {
            id = 12002,
            clickDamageModifierPercentage = 180f,
            image = "s_077",
            name = "Feather Fall T3",
            description = "Increases your tap damage by 180%",
            requiredLevel = 160,
        };
        // Last tap damage entry; the spell unlock entries follow, starting at id 2001.
        skills.Add(skill);

        // Spell unlock entries carry no modifier values. Their effect is only unlockSpellId, and
        // the durations in the descriptions are display text. Level requirements
        // in this group are not in ascending order; for example, 2004 needs 30 while 2003 needs
        // 40.
        skill = new Skill
        {
            id = 2001,
            image = "s_002",
            name = "Thunder Arrows",
            description = "Unlocks Thunder Arrows spell. Damages enemies for 25 seconds with tap damage",
            requiredLevel = 6,
            unlockSpellId = 1
        };
        // In every spell unlock entry, unlockSpellId equals id − 2000: here 2001 gives spell 1,
        // and 2013 further down gives spell 13. A new spell entry that keeps this pairing can be
        // looked up either way by subtracting or adding 2000.
        skills.Add(skill);

        // Blessing of the Night, id 2002 → spell 2, needs level 15. Thunder Arrows needs 6 and
        // Hellfire Fury (2007) also needs 6, so several spells can become available at the same
        // level.
        skill = new Skill
        {
            id = 2002,
            unlockSpellId = 2,
            image = "s_099",
            name = "Blessing of the Night",
            description = "Unlocks Blessing of the Night spell. +30% DPS for 40 seconds.",
            requiredLevel = 15,
        };
        skills.Add(skill);

        // Bolt of Blood, id 2003 → spell 3, at level 40. The 250 percent in its description is not
        // stored in clickDamageModifierPercentage, so reading that field on this entry gives
        // Skill's default rather than 250.
        skill = new Skill
        {
            id = 2003,
            unlockSpellId = 3,
            image = "s_040",
            name = "Bolt of Blood",
            description = "Unlocks Bolt of Blood spell. +250% tap damage for 20 seconds.",
            requiredLevel = 40,
        };
        skills.Add(skill);

        // Id 2004 → spell 4 at level 30. Five spell entries share level 30: 2004, 2005, 2006, 2011
        // and 2012.
        skill = new Skill
        {
            id = 2004,
            unlockSpellId = 4,
            image = "s_073",
            name = "Corruption",
            description = "Unlocks Corruption spell. +250% gold drop from killed enemies for 35 seconds.",
            requiredLevel = 30,
        };
        skills.Add(skill);

        // Hammer of Energy, id 2005 → spell 5, also at level 30. Its description gives a DPS
        // bonus, but that number lives only in the text, like the numbers in the other spell
        // descriptions.
        skill = new Skill
        {
            id = 2005,
            unlockSpellId = 5,
            image = "s_076",
            name = "Hammer of Energy",
            description = "Unlocks Hammer of Energy spell. +30% DPS for 20 seconds.",
            requiredLevel = 30,
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 2006,
            unlockSpellId = 6,
            image = "s_084",
            name = "Spirit Rage",
            description = "Unlocks Spirit Rage spell. +300% critical tap chance for 20 seconds.",
            requiredLevel = 30,
        };
        skills.Add(skill);

        // Hellfire Fury, id 2007 → spell 7. It shares level 6 with Thunder Arrows, the lowest
        // level among the spell entries.
        skill = new Skill
        {
            id = 2007,
            unlockSpellId = 7,
            image = "s_015",
            name = "Hellfire Fury",
            description = "Unlocks Hellfire Fury spell. +110% DPS for 10 seconds.",
            requiredLevel = 6,
        };
        skills.Add(skill);

        // Frost Nova and Calm of the Sun both use the image key "s_057", which the Mystic Hail
        // tiers also use, so an image key is not unique to one entry or even to one family.
        skill = new Skill
        {
            id = 2008,
            unlockSpellId = 8,
            image = "s_057",
            name = "Frost Nova",
            description = "Unlocks Frost Nova spell. +250% tap damage for 60 seconds.",
            requiredLevel = 15,
        };
        skills.Add(skill);

        // Calm of the Sun, id 2009 → spell 9, at level 20. Sharing an image with Frost Nova does
        // not link the two entries in any way; each keeps its own id and unlockSpellId.
        skill = new Skill
        {
            id = 2009,
            unlockSpellId = 9,
            image = "s_057",
            name = "Calm of the Sun",
            description = "Unlocks Calm of the Sun spell. +30% gold drop from killed enemies for 120 seconds.",
            requiredLevel = 20,
        };
        skills.Add(skill);

        // Id 2010 → spell 10 at level 40, the same level as Bolt of Blood and the highest level
        // among the spell entries.
        skill = new Skill
        {
            id = 2010,
            unlockSpellId = 10,
            image = "s_007",
            name = "Paralyzing Orb",
            description = "Unlocks Paralyzing Orb spell. +200% chest drop chance from 110 seconds.",
            requiredLevel = 40,
        };
        skills.Add(skill);

        // Tremor, id 2011 → spell 11 at level 30; its chance bonus exists only in the description
        // text.
        skill = new Skill
        {
            id = 2011,
            unlockSpellId = 11,
            image = "s_109",
            name = "Tremor",
            description = "Unlocks Tremor spell. +180% key drop chance from 60 seconds.",
            requiredLevel = 30,
        };
        skills.Add(skill);

        // Extortion of Energy lists three bonuses in its description but, like the other spell
        // entries, stores only unlockSpellId = 12.
        skill = new Skill
        {
            id = 2012,
            unlockSpellId = 12,
            image = "s_108",
            name = "Extortion of Energy",
            description = "Unlocks Extortion of Energy. +50% DPS, +50% tap damage and +50% gold drop.",
            requiredLevel = 30,
        };
        skills.Add(skill);

        // Last spell entry: id 2013 → spell 13 at level 17. The companion DPS families follow,
        // with ids starting at 1100.
        skill = new Skill
        {
            id = 2013,
            unlockSpellId = 13,
            image = "s_107",
            name = "Rage of Vitality",
            description = "Unlocks Rage of Vitality. +70% DPS and +70% tap damage for 70 seconds.",
            requiredLevel = 17,
        };
        skills.Add(skill);

        //Wind Zone
        skill = new Skill
        {
            id = 1100,
            dpsModifierInPercentage = 40f,
            image = "s_054", name = "Wind Zone T1",
            description = "Increases companion's DPS by 40%",
            requiredLevel = 6
        };
        // Wind Zone T1 opens the companion DPS families. Each of these families has fifteen tiers
        // with ids from base to base + 14, one image shared by all its tiers, and the same
        // requiredLevel ladder: 6, 8, 15, 17, 20, 23, 27, 30, 40, 70, 80, 100, 130, 140, 160. Here
        // the base is 1100 and the value starts at 40 percent.
        skills.Add(skill);

        // The value rises by 2 per tier in this family: T2 = 40 + 2 = 42 percent at level 8, so
        // tier n holds 40 + 2(n − 1).
        skill = new Skill
        {
            id = 1101,
            dpsModifierInPercentage = 42f,
            image = "s_054", name = "Wind Zone T2",
            description = "Increases companion's DPS by 42%",
            requiredLevel = 8
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1102,
            dpsModifierInPercentage = 44f,
            image = "s_054",
            name = "Wind Zone T3",
            description = "Increases companion's DPS by 44%",
            requiredLevel = 15
        };
        skills.Add(skill);

        // T4, id 1103, holds 46 percent at level 17, only 2 levels after T3. The gaps in the level
        // ladder are 2, 7, 2, 3, 3, 4, 3, 10, 30, 10, 20, 30, 10 and 20, so tiers are not evenly
        // spaced by level even though their values are.
        skill = new Skill
        {
            id = 1103,
            dpsModifierInPercentage = 46f,
            image = "s_054",
            name = "Wind Zone T4",
            description = "Increases companion's DPS by 46%",
            requiredLevel = 17
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1104,
            dpsModifierInPercentage = 48f,
            image = "s_054",
            name = "Wind Zone T5",
            description = "Increases companion's DPS by 48%",
            requiredLevel = 20
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1105,
            dpsModifierInPercentage = 50f,
            image = "s_054",
            name = "Wind Zone T6",
            description = "Increases companion's DPS by 50%",
            requiredLevel = 23
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1106,
            dpsModifierInPercentage = 52f,
            image = "s_054",
            name = "Wind Zone T7",
            description = "Increases companion's DPS by 52%",
            requiredLevel = 27
        };
        skills.Add(skill);

        // T8 is id 1100 + 7 = 1107, with 40 + 2·7 = 54 percent at level 30. Up to level 40 the
        // ladder moves in small steps; after that it jumps to 70 at T10.
        skill = new Skill
        {
            id = 1107,
            dpsModifierInPercentage = 54f,
            image = "s_054", name = "Wind Zone T8",
            description = "Increases companion's DPS by 54%",
            requiredLevel = 30
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1108,
            dpsModifierInPercentage = 56f,
            image = "s_054",
            name = "Wind Zone T9",
            description = "Increases companion's DPS by 56%",
            requiredLevel = 40
        };
        skills.Add(skill);

        // T10 needs level 70, 30 more than T9's 40, while its value still climbs by only 2, to 58
        // percent.
        skill = new Skill
        {
            id = 1109,
            dpsModifierInPercentage = 58f,
            image = "s_054",
            name = "Wind Zone T10",
            description = "Increases companion's DPS by 58%",
            requiredLevel = 70
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1110,
            dpsModifierInPercentage = 60f,
            image = "s_054",
            name = "Wind Zone T11",
            description = "Increases companion's DPS by 60%",
            requiredLevel = 80
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1111,
            dpsModifierInPercentage = 62f,
            image = "s_054",
            name = "Wind Zone T12",
            description = "Increases companion's DPS by 62%",
            requiredLevel = 100
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1112,
            dpsModifierInPercentage = 64f,
            image = "s_054",
            name = "Wind Zone T13",
            description = "Increases companion's DPS by 64%",
            requiredLevel = 130
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1113,
            dpsModifierInPercentage = 66f,
            image = "s_054",
            name = "Wind Zone T14",
            description = "Increases companion's DPS by 66%",
            requiredLevel = 140
        };
        skills.Add(skill);

        // Last Wind Zone tier: id 1114, 40 + 2·14 = 68 percent at level 160.
        skill = new Skill
        {
            id = 1114,
            dpsModifierInPercentage = 68f,
            image = "s_054",
            name = "Wind Zone T15",
            description = "Increases companion's DPS by 68%",
            requiredLevel = 160
        };
        skills.Add(skill);

        //Mystic Hail
        skill = new Skill
        {
            id = 1120,
            dpsModifierInPercentage = 39f,
            image = "s_057",
            name = "Mystic Hail T1",
            description = "Increases companion's DPS by 39%",
            requiredLevel = 6
        };
        // Mystic Hail starts at base 1120 with 39 percent, one point below Wind Zone T1 and the
        // lowest starting value of any companion DPS family. It uses the same +2 step and the same
        // level ladder.
        skills.Add(skill);

        skill = new Skill
        {
            id = 1121,
            dpsModifierInPercentage = 41f,
            image = "s_057",
            name = "Mystic Hail T2",
            description = "Increases companion's DPS by 41%",
            requiredLevel = 8
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1122,
            dpsModifierInPercentage = 43f,
            image = "s_057",
            name = "Mystic Hail T3",
            description = "Increases companion's DPS by 43%",
            requiredLevel = 15
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1123,
            dpsModifierInPercentage = 45f,
            image = "s_057",
            name = "Mystic Hail T4",
            description = "Increases companion's DPS by 45%",
            requiredLevel = 17
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1124,
            dpsModifierInPercentage = 47f,
            image = "s_057",
            name = "Mystic Hail T5",
            description = "Increases companion's DPS by 47%",
            requiredLevel = 20
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1125,
            dpsModifierInPercentage = 49f,
            image = "s_057",
            name = "Mystic Hail T6",
            description = "Increases companion's DPS by 49%",
            requiredLevel = 23
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1126,
            dpsModifierInPercentage = 51f,
            image = "s_057",
            name = "Mystic Hail T7",
            description = "Increases companion's DPS by 51%",
            requiredLevel = 27
        };
        skills.Add(skill);

        // T8 is id 1127, with 39 + 14 = 53 percent at level 30, which is one point below Wind Zone
        // T8 at the same level.
        skill = new Skill
        {
            id = 1127,
            dpsModifierInPercentage = 53f,
            image = "s_057",
            name = "Mystic Hail T8",
            description = "Increases companion's DPS by 53%",
            requiredLevel = 30
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1128,
            dpsModifierInPercentage = 55f,
            image = "s_057",
            name = "Mystic Hail T9",
            description = "Increases companion's DPS by 55%",
            requiredLevel = 40
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1129,
            dpsModifierInPercentage = 57f,
            image = "s_057",
            name = "Mystic Hail T10",
            description = "Increases companion's DPS by 57%",
            requiredLevel = 70
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1130,
            dpsModifierInPercentage = 59f,
            image = "s_057",
            name = "Mystic Hail T11",
            description = "Increases companion's DPS by 59%",
            requiredLevel = 80
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1131,
            dpsModifierInPercentage = 61f,
            image = "s_057",
            name = "Mystic Hail T12",
            description = "Increases companion's DPS by 61%",
            requiredLevel = 100
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1132,
            dpsModifierInPercentage = 63f,
            image = "s_057",
            name = "Mystic Hail T13",
            description = "Increases companion's DPS by 63%",
            requiredLevel = 130
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1133,
            dpsModifierInPercentage = 65f,
            image = "s_057",
            name = "Mystic Hail T14",
            description = "Increases companion's DPS by 65%",
            requiredLevel = 140
        };
        skills.Add(skill);

        // Last Mystic Hail tier: id 1134, 39 + 28 = 67 percent at level 160.
        skill = new Skill
        {
            id = 1134,
            dpsModifierInPercentage = 67f,
            image = "s_057",
            name = "Mystic Hail T15",
            description = "Increases companion's DPS by 67%",
            requiredLevel = 160
        };
        skills.Add(skill);

        //Frost Salvo
        skill = new Skill
        {
            id = 1150,
            dpsModifierInPercentage = 42f,
            image = "s_019",
            name = "Frost Salvo T1",
            description = "Increases companion's DPS by 42%",
            requiredLevel = 6
        };
        // Frost Salvo starts at base 1150, not 1140, so ids 1135 to 1149 have no entry, and
        // stepping past the last Mystic Hail id finds nothing. The value runs from 42 to 70
        // percent in steps of 2.
        skills.Add(skill);

        skill = new Skill
        {
            id = 1151,
            dpsModifierInPercentage = 44f,
            image = "s_019",
            name = "Frost Salvo T2",
            description = "Increases companion's DPS by 44%",
            requiredLevel = 8
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1152,
            dpsModifierInPercentage = 46f,
            image = "s_019",
            name = "Frost Salvo T3",
            description = "Increases companion's DPS by 46%",
            requiredLevel = 15
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1153,
            dpsModifierInPercentage = 48f,
            image = "s_019",
            name = "Frost Salvo T4",
            description = "Increases companion's DPS by 48%",
            requiredLevel = 17
        };
        skills.Add(skill);

        // T5 is id 1154, with 42 + 8 = 50 percent at level 20. Several fields share one line here;
        // that does not change the result, because each field is assigned on its own.
        skill = new Skill
        {
            id = 1154,
            dpsModifierInPercentage = 50f,
            image = "s_019", name = "Frost Salvo T5", description = "Increases companion's DPS by 50%",
            requiredLevel = 20
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1155,
            dpsModifierInPercentage = 52f,
            image = "s_019",
            name = "Frost Salvo T6",
            description = "Increases companion's DPS by 52%",
            requiredLevel = 23
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1156,
            dpsModifierInPercentage = 54f,
            image = "s_019", name = "Frost Salvo T7", description = "Increases companion's DPS by 54%",
            requiredLevel = 27
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1157,
            dpsModifierInPercentage = 56f,
            image = "s_019",
            name = "Frost Salvo T8",
            description = "Increases companion's DPS by 56%",
            requiredLevel = 30
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1158,
            dpsModifierInPercentage = 58f,
            image = "s_019", name = "Frost Salvo T9", description = "Increases companion's DPS by 58%",
            requiredLevel = 40
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1159,
            dpsModifierInPercentage = 60f,
            image = "s_019", name = "Frost Salvo T10", description = "Increases companion's DPS by 60%",
            requiredLevel = 70
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1160,
            dpsModifierInPercentage = 62f,
            image = "s_019",
            name = "Frost Salvo T11",
            description = "Increases companion's DPS by 62%",
            requiredLevel = 80
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1161,
            dpsModifierInPercentage = 64f,
            image = "s_019", name = "Frost Salvo T12", description = "Increases companion's DPS by 64%",
            requiredLevel = 100
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1162,
            dpsModifierInPercentage = 66f,
            image = "s_019",
            name = "Frost Salvo T13",
            description = "Increases companion's DPS by 66%",
            requiredLevel = 130
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1163,
            dpsModifierInPercentage = 68f,
            image = "s_019", name = "Frost Salvo T14", description = "Increases companion's DPS by 68%",
            requiredLevel = 140
        };
        skills.Add(skill);

        // Last Frost Salvo tier: id 1164, 42 + 28 = 70 percent at level 160.
        skill = new Skill
        {
            id = 1164,
            dpsModifierInPercentage = 70f,
            image = "s_019", name = "Frost Salvo T15", description = "Increases companion's DPS by 70%",
            requiredLevel = 160
        };
        skills.Add(skill);

        //Annihilate
        skill = new Skill
        {
            id = 1170,
            dpsModifierInPercentage = 43f,
            image = "s_037",
            name = "Annihilate T1",
            description = "Increases companion's DPS by 43%",
            requiredLevel = 6
        };
        // Annihilate starts at base 1170, with values from 43 to 71 percent. From here the family
        // bases step by 20 (1170, 1190, 1210, and so on) up to Sunfire Rage at 1450.
        skills.Add(skill);

        skill = new Skill
        {
            id = 1171,
            dpsModifierInPercentage = 45f,
            image = "s_037",
            name = "Annihilate T2",
            description = "Increases companion's DPS by 45%",
            requiredLevel = 8
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1172,
            dpsModifierInPercentage = 47f,
            image = "s_037",
            name = "Annihilate T3",
            description = "Increases companion's DPS by 47%",
            requiredLevel = 15
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1173,
            dpsModifierInPercentage = 49f,
            image = "s_037",
            name = "Annihilate T4",
            description = "Increases companion's DPS by 49%",
            requiredLevel = 17
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1174,
            dpsModifierInPercentage = 51f,
            image = "s_037",
            name = "Annihilate T5",
            description = "Increases companion's DPS by 51%",
            requiredLevel = 20
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1175,
            dpsModifierInPercentage = 53f,
            image = "s_037",
            name = "Annihilate T6",
            description = "Increases companion's DPS by 53%",
            requiredLevel = 23
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1176,
            dpsModifierInPercentage = 55f,
            image = "s_037",
            name = "Annihilate T7",
            description = "Increases companion's DPS by 55%",
            requiredLevel = 27
        };
        skills.Add(skill);

        // T8 is id 1177, with 43 + 14 = 57 percent at level 30.
        skill = new Skill
        {
            id = 1177,
            dpsModifierInPercentage = 57f,
            image = "s_037",
            name = "Annihilate T8",
            description = "Increases companion's DPS by 57%",
            requiredLevel = 30
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1178,
            dpsModifierInPercentage = 59f,
            image = "s_037",
            name = "Annihilate T9",
            description = "Increases companion's DPS by 59%",
            requiredLevel = 40
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1179,
            dpsModifierInPercentage = 61f,
            image = "s_037",
            name = "Annihilate T10",
            description = "Increases companion's DPS by 61%",
            requiredLevel = 70
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1180,
            dpsModifierInPercentage = 63f,
            image = "s_037",
            name = "Annihilate T11",
            description = "Increases companion's DPS by 63%",
            requiredLevel = 80
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1181,
            dpsModifierInPercentage = 65f,
            image = "s_037", name = "Annihilate T12", description = "Increases companion's DPS by 65%",
            requiredLevel = 100
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1182,
            dpsModifierInPercentage = 67f,
            image = "s_037",
            name = "Annihilate T13",
            description = "Increases companion's DPS by 67%",
            requiredLevel = 130
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1183,
            dpsModifierInPercentage = 69f,
            image = "s_037", name = "Annihilate T14", description = "Increases companion's DPS by 69%",
            requiredLevel = 140
        };
        skills.Add(skill);

        // Last Annihilate tier: id 1184, 71 percent at level 160.
        skill = new Skill
        {
            id = 1184,
            dpsModifierInPercentage = 71f,
            image = "s_037", name = "Annihilate T15", description = "Increases companion's DPS by 71%",
            requiredLevel = 160
        };
        skills.Add(skill);

        //Demonic Form
        skill = new Skill
        {
            id = 1190,
            dpsModifierInPercentage = 44f,
            image = "s_066",
            name = "Demonic Form T1",
            description = "Increases companion's DPS by 44%",
            requiredLevel = 6
        };
        // Demonic Form starts at base 1190, with values from 44 to 72 percent. Its later tiers run
        // through 1200 to 1204, so ids are not grouped by hundreds and the hundreds digit does not
        // name the family.
        skills.Add(skill);

        skill = new Skill
        {
            id = 1191,
            dpsModifierInPercentage = 46f,
            image = "s_066",
            name = "Demonic Form T2",
            description = "Increases companion's DPS by 46%",
            requiredLevel = 8
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1192,
            dpsModifierInPercentage = 48f,
            image = "s_066",
            name = "Demonic Form T3",
            description = "Increases companion's DPS by 48%",
            requiredLevel = 15
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1193,
            dpsModifierInPercentage = 50f,
            image = "s_066",
            name = "Demonic Form T4",
            description = "Increases companion's DPS by 50%",
            requiredLevel = 17
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1194,
            dpsModifierInPercentage = 52f,
            image = "s_066",
            name = "Demonic Form T5",
            description = "Increases companion's DPS by 52%",
            requiredLevel = 20
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1195,
            dpsModifierInPercentage = 54f,
            image = "s_066",
            name = "Demonic Form T6",
            description = "Increases companion's DPS by 54%",
            requiredLevel = 23
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1196,
            dpsModifierInPercentage = 56f,
            image = "s_066",
            name = "Demonic Form T7",
            description = "Increases companion's DPS by 56%",
            requiredLevel = 27
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1197,
            dpsModifierInPercentage = 58f,
            image = "s_066", name = "Demonic Form T8", description = "Increases companion's DPS by 58%",
            requiredLevel = 30
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1198,
            dpsModifierInPercentage = 60f,
            image = "s_066",
            name = "Demonic Form T9",
            description = "Increases companion's DPS by 60%",
            requiredLevel = 40
        };
        skills.Add(skill);

        // T10 is id 1199, with 44 + 18 = 62 percent at level 70.
        skill = new Skill
        {
            id = 1199,
            dpsModifierInPercentage = 62f,
            image = "s_066",
            name = "Demonic Form T10",
            description = "Increases companion's DPS by 62%",
            requiredLevel = 70
        };
        skills.Add(skill);

        // T11 is id 1200, with 64 percent at level 80. It still belongs to Demonic Form, as its
        // name shows, even though the id crosses a round number.
        skill = new Skill
        {
            id = 1200,
            dpsModifierInPercentage = 64f,
            image = "s_066",
            name = "Demonic Form T11",
            description = "Increases companion's DPS by 64%",
            requiredLevel = 80
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1201,
            dpsModifierInPercentage = 66f,
            image = "s_066", name = "Demonic Form T12", description = "Increases companion's DPS by 66%",
            requiredLevel = 100
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1202,
            dpsModifierInPercentage = 68f,
            image = "s_066",
            name = "Demonic Form T13",
            description = "Increases companion's DPS by 68%",
            requiredLevel = 130
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1203,
            dpsModifierInPercentage = 70f,
            image = "s_066", name = "Demonic Form T14", description = "Increases companion's DPS by 70%",
            requiredLevel = 140
        };
        skills.Add(skill);

        // Last Demonic Form tier: id 1204, 72 percent at level 160.
        skill = new Skill
        {
            id = 1204,
            dpsModifierInPercentage = 72f,
            image = "s_066", name = "Demonic Form T15", description = "Increases companion's DPS by 72%",
            requiredLevel = 160
        };
        skills.Add(skill);

        //Tranquility
        skill = new Skill
        {
            id = 1210,
            dpsModifierInPercentage = 45f,
            image = "s_027",
            name = "Tranquility T1",
            description = "Increases companion's DPS by 45%",
            requiredLevel = 6
        };
        // Tranquility starts at base 1210, with values from 45 to 73 percent and the usual +2 step
        // and level ladder.
        skills.Add(skill);

        skill = new Skill
        {
            id = 1211,
            dpsModifierInPercentage = 47f,
            image = "s_027",
            name = "Tranquility T2",
            description = "Increases companion's DPS by 47%",
            requiredLevel = 8
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1212,
            dpsModifierInPercentage = 49f,
            image = "s_027", name = "Tranquility T3", description = "Increases companion's DPS by 49%",
            requiredLevel = 15
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1213,
            dpsModifierInPercentage = 51f,
            image = "s_027",
            name = "Tranquility T4",
            description = "Increases companion's DPS by 51%",
            requiredLevel = 17
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1214,
            dpsModifierInPercentage = 53f,
            image = "s_027", name = "Tranquility T5", description = "Increases companion's DPS by 53%",
            requiredLevel = 20
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1215,
            dpsModifierInPercentage = 55f,
            image = "s_027",
            name = "Tranquility T6",
            description = "Increases companion's DPS by 55%",
            requiredLevel = 23
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1216,
            dpsModifierInPercentage = 57f,
            image = "s_027", name = "Tranquility T7", description = "Increases companion's DPS by 57%",
            requiredLevel = 27
        };
        skills.Add(skill);

        // T8 is id 1217, with 45 + 14 = 59 percent at level 30.
        skill = new Skill
        {
            id = 1217,
            dpsModifierInPercentage = 59f,
            image = "s_027", name = "Tranquility T8", description = "Increases companion's DPS by 59%",
            requiredLevel = 30
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1218,
            dpsModifierInPercentage = 61f,
            image = "s_027", name = "Tranquility T9", description = "Increases companion's DPS by 61%",
            requiredLevel = 40
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1219,
            dpsModifierInPercentage = 63f,
            image = "s_027",
            name = "Tranquility T10",
            description = "Increases companion's DPS by 63%",
            requiredLevel = 70
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1220,
            dpsModifierInPercentage = 65f,
            image = "s_027",
            name = "Tranquility T11",
            description = "Increases companion's DPS by 65%",
            requiredLevel = 80
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1221,
            dpsModifierInPercentage = 67f,
            image = "s_027", name = "Tranquility T12", description = "Increases companion's DPS by 67%",
            requiredLevel = 100
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1222,
            dpsModifierInPercentage = 69f,
            image = "s_027",
            name = "Tranquility T13",
            description = "Increases companion's DPS by 69%",
            requiredLevel = 130
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1223,
            dpsModifierInPercentage = 71f,
            image = "s_027", name = "Tranquility T14", description = "Increases companion's DPS by 71%",
            requiredLevel = 140
        };
        skills.Add(skill);

        // Last Tranquility tier: id 1224, 73 percent at level 160.
        skill = new Skill
        {
            id = 1224,
            dpsModifierInPercentage = 73f,
            image = "s_027", name = "Tranquility T15", description = "Increases companion's DPS by 73%",
            requiredLevel = 160
        };
        skills.Add(skill);

        //Delay Flash
        skill = new Skill
        {
            id = 1230,
            dpsModifierInPercentage = 46f,
            image = "s_028",
            name = "Delay Flash T1",
            description = "Increases companion's DPS by 46%",
            requiredLevel = 6
        };
        // Delay Flash starts at base 1230, with values from 46 to 74 percent. Its T1 value equals
        // Wind Zone T4's 46 percent, but the two are separate entries: Wind Zone T4 needs level 17
        // where this needs 6.
        skills.Add(skill);

        skill = new Skill
        {
            id = 1231,
            dpsModifierInPercentage = 48f,
            image = "s_028",
            name = "Delay Flash T2",
            description = "Increases companion's DPS by 48%",
            requiredLevel = 8
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1232,
            dpsModifierInPercentage = 50f,
            image = "s_028",
            name = "Delay Flash T3",
            description = "Increases companion's DPS by 50%",
            requiredLevel = 15
        };
        skills.Add(skill);

        // T4 is id 1233, with 46 + 6 = 52 percent at level 17.
        skill = new Skill
        {
            id = 1233,
            dpsModifierInPercentage = 52f,
            image = "s_028",
            name = "Delay Flash T4",
            description = "Increases companion's DPS by 52%",
            requiredLevel = 17
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1234,
            dpsModifierInPercentage = 54f,
            image = "s_028",
            name = "Delay Flash T5",
            description = "Increases companion's DPS by 54%",
            requiredLevel = 20
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1235,
            dpsModifierInPercentage = 56f,
            image = "s_028",
            name = "Delay Flash T6",
            description = "Increases companion's DPS by 56%",
            requiredLevel = 23
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1236,
            dpsModifierInPercentage = 58f,
            image = "s_028",
            name = "Delay Flash T7",
            description = "Increases companion's DPS by 58%",
            requiredLevel = 27
        };
        skills.Add(skill);

        // T8 is id 1237, with 60 percent at level 30.
        skill = new Skill
        {
            id = 1237,
            dpsModifierInPercentage = 60f,
            image = "s_028",
            name = "Delay Flash T8",
            description = "Increases companion's DPS by 60%",
            requiredLevel = 30
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1238,
            dpsModifierInPercentage = 62f,
            image = "s_028",
            name = "Delay Flash T9",
            description = "Increases companion's DPS by 62%",
            requiredLevel = 40
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1239,
            dpsModifierInPercentage = 64f,
            image = "s_028",
            name = "Delay Flash T10",
            description = "Increases companion's DPS by 64%",
            requiredLevel = 70
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1240,
            dpsModifierInPercentage = 66f,
            image = "s_028",
            name = "Delay Flash T11",
            description = "Increases companion's DPS by 66%",
            requiredLevel = 80
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1241,
            dpsModifierInPercentage = 68f,
            image = "s_028",
            name = "Delay Flash T12",
            description = "Increases companion's DPS by 68%",
            requiredLevel = 100
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1242,
            dpsModifierInPercentage = 70f,
            image = "s_028",
            name = "Delay Flash T13",
            description = "Increases companion's DPS by 70%",
            requiredLevel = 130
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1243,
            dpsModifierInPercentage = 72f,
            image = "s_028",
            name = "Delay Flash T14",
            description = "Increases companion's DPS by 72%",
            requiredLevel = 140
        };
        skills.Add(skill);

        // Last Delay Flash tier: id 1244, 74 percent at level 160.
        skill = new Skill
        {
            id = 1244,
            dpsModifierInPercentage = 74f,
            image = "s_028",
            name = "Delay Flash T15",
            description = "Increases companion's DPS by 74%",
            requiredLevel = 160
        };
        skills.Add(skill);

        //Hex of Awakening
        skill = new Skill
        {
            id = 1250,
            dpsModifierInPercentage = 47f,
            image = "s_029",
            name = "Hex of Awakening T1",
            description = "Increases companion's DPS by 47%",
            requiredLevel = 6
        };
        // Hex of Awakening starts at base 1250, with values from 47 to 75 percent.
        skills.Add(skill);

        skill = new Skill
        {
            id = 1251,
            dpsModifierInPercentage = 49f,
            image = "s_029",
            name = "Hex of Awakening T2",
            description = "Increases companion's DPS by 49%",
            requiredLevel = 8
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1252,
            dpsModifierInPercentage = 51f,
            image = "s_029",
            name = "Hex of Awakening T3",
            description = "Increases companion's DPS by 51%",
            requiredLevel = 15
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1253,
            dpsModifierInPercentage = 53f,
            image = "s_029",
            name = "Hex of Awakening T4",
            description = "Increases companion's DPS by 53%",
            requiredLevel = 17
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1254,
            dpsModifierInPercentage = 55f,
            image = "s_029",
            name = "Hex of Awakening T5",
            description = "Increases companion's DPS by 55%",
            requiredLevel = 20
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1255,
            dpsModifierInPercentage = 57f,
            image = "s_029",
            name = "Hex of Awakening T6",
            description = "Increases companion's DPS by 57%",
            requiredLevel = 23
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1256,
            dpsModifierInPercentage = 59f,
            image = "s_029",
            name = "Hex of Awakening T7",
            description = "Increases companion's DPS by 59%",
            requiredLevel = 27
        };
        skills.Add(skill);

        // T8 is id 1257, with 47 + 14 = 61 percent at level 30.
        skill = new Skill
        {
            id = 1257,
            dpsModifierInPercentage = 61f,
            image = "s_029",
            name = "Hex of Awakening T8",
            description = "Increases companion's DPS by 61%",
            requiredLevel = 30
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1258,
            dpsModifierInPercentage = 63f,
            image = "s_029",
            name = "Hex of Awakening T9",
            description = "Increases companion's DPS by 63%",
            requiredLevel = 40
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1259,
            dpsModifierInPercentage = 65f,
            image = "s_029",
            name = "Hex of Awakening T10",
            description = "Increases companion's DPS by 65%",
            requiredLevel = 70
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1260,
            dpsModifierInPercentage = 67f,
            image = "s_029",
            name = "Hex of Awakening T11",
            description = "Increases companion's DPS by 67%",
            requiredLevel = 80
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1261,
            dpsModifierInPercentage = 69f,
            image = "s_029",
            name = "Hex of Awakening T12",
            description = "Increases companion's DPS by 69%",
            requiredLevel = 100
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1262,
            dpsModifierInPercentage = 71f,
            image = "s_029",
            name = "Hex of Awakening T13",
            description = "Increases companion's DPS by 71%",
            requiredLevel = 130
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1263,
            dpsModifierInPercentage = 73f,
            image = "s_029",
            name = "Hex of Awakening T14",
            description = "Increases companion's DPS by 73%",
            requiredLevel = 140
        };
        skills.Add(skill);

        // Last Hex of Awakening tier: id 1264, 75 percent at level 160.
        skill = new Skill
        {
            id = 1264,
            dpsModifierInPercentage = 75f,
            image = "s_029",
            name = "Hex of Awakening T15",
            description = "Increases companion's DPS by 75%",
            requiredLevel = 160
        };
        skills.Add(skill);

        //Field of Fire
        skill = new Skill
        {
            id = 1270,
            dpsModifierInPercentage = 48f,
            image = "s_110",
            name = "Field of Fire T1",
            description = "Increases companion's DPS by 48%",
            requiredLevel = 6
        };
        // Field of Fire starts at base 1270, with values from 48 to 76 percent.
        skills.Add(skill);

        skill = new Skill
        {
            id = 1271,
            dpsModifierInPercentage = 50f,
            image = "s_110", name = "Field of Fire T2", description = "Increases companion's DPS by 50%",
            requiredLevel = 8
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1272,
            dpsModifierInPercentage = 52f,
            image = "s_110",
            name = "Field of Fire T3",
            description = "Increases companion's DPS by 52%",
            requiredLevel = 15
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1273,
            dpsModifierInPercentage = 54f,
            image = "s_110",
            name = "Field of Fire T4",
            description = "Increases companion's DPS by 54%",
            requiredLevel = 17
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1274,
            dpsModifierInPercentage = 56f,
            image = "s_110", name = "Field of Fire T5", description = "Increases companion's DPS by 56%",
            requiredLevel = 20
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1275,
            dpsModifierInPercentage = 58f,
            image = "s_110",
            name = "Field of Fire T6",
            description = "Increases companion's DPS by 58%",
            requiredLevel = 23
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1276,
            dpsModifierInPercentage = 60f,
            image = "s_110", name = "Field of Fire T7", description = "Increases companion's DPS by 60%",
            requiredLevel = 27
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1277,
            dpsModifierInPercentage = 62f,
            image = "s_110",
            name = "Field of Fire T8",
            description = "Increases companion's DPS by 62%",
            requiredLevel = 30
        };
        skills.Add(skill);

        // T9 is id 1278, with 48 + 16 = 64 percent at level 40, the last tier before the ladder
        // jumps to 70.
        skill = new Skill
        {
            id = 1278,
            dpsModifierInPercentage = 64f,
            image = "s_110", name = "Field of Fire T9", description = "Increases companion's DPS by 64%",
            requiredLevel = 40
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1279,
            dpsModifierInPercentage = 66f,
            image = "s_110", name = "Field of Fire T10", description = "Increases companion's DPS by 66%",
            requiredLevel = 70
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1280,
            dpsModifierInPercentage = 68f,
            image = "s_110", name = "Field of Fire T11", description = "Increases companion's DPS by 68%",
            requiredLevel = 80
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1281,
            dpsModifierInPercentage = 70f,
            image = "s_110",
            name = "Field of Fire T12",
            description = "Increases companion's DPS by 70%",
            requiredLevel = 100
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1282,
            dpsModifierInPercentage = 72f,
            image = "s_110", name = "Field of Fire T13", description = "Increases companion's DPS by 72%",
            requiredLevel = 130
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1283,
            dpsModifierInPercentage = 74f,
            image = "s_110", name = "Field of Fire T14", description = "Increases companion's DPS by 74%",
            requiredLevel = 140
        };
        skills.Add(skill);

        // Last Field of Fire tier: id 1284, 76 percent at level 160.
        skill = new Skill
        {
            id = 1284,
            dpsModifierInPercentage = 76f,
            image = "s_110", name = "Field of Fire T15", description = "Increases companion's DPS by 76%",
            requiredLevel = 160
        };
        skills.Add(skill);

        //Aura of Force
        skill = new Skill
        {
            id = 1290,
            dpsModifierInPercentage = 49f,
            image = "s_075",
            name = "Aura of Force T1",
            description = "Increases companion's DPS by 49%",
            requiredLevel = 6
        };
        // Aura of Force starts at base 1290, with values from 49 to 77 percent; its ids cross 1300
        // at T11.
        skills.Add(skill);

        skill = new Skill
        {
            id = 1291,
            dpsModifierInPercentage = 51f,
            image = "s_075",
            name = "Aura of Force T2",
            description = "Increases companion's DPS by 51%",
            requiredLevel = 8
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1292,
            dpsModifierInPercentage = 53f,
            image = "s_075",
            name = "Aura of Force T3",
            description = "Increases companion's DPS by 53%",
            requiredLevel = 15
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1293,
            dpsModifierInPercentage = 55f,
            image = "s_075", name = "Aura of Force T4", description = "Increases companion's DPS by 55%",
            requiredLevel = 17
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1294,
            dpsModifierInPercentage = 57f,
            image = "s_075", name = "Aura of Force T5", description = "Increases companion's DPS by 57%",
            requiredLevel = 20
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1295,
            dpsModifierInPercentage = 59f,
            image = "s_075", name = "Aura of Force T6", description = "Increases companion's DPS by 59%",
            requiredLevel = 23
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1296,
            dpsModifierInPercentage = 61f,
            image = "s_075",
            name = "Aura of Force T7",
            description = "Increases companion's DPS by 61%",
            requiredLevel = 27
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1297,
            dpsModifierInPercentage = 63f,
            image = "s_075",
            name = "Aura of Force T8",
            description = "Increases companion's DPS by 63%",
            requiredLevel = 30
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1298,
            dpsModifierInPercentage = 65f,
            image = "s_075", name = "Aura of Force T9", description = "Increases companion's DPS by 65%",
            requiredLevel = 40
        };
        skills.Add(skill);

        // T10 is id 1299, with 49 + 18 = 67 percent at level 70.
        skill = new Skill
        {
            id = 1299,
            dpsModifierInPercentage = 67f,
            image = "s_075", name = "Aura of Force T10", description = "Increases companion's DPS by 67%",
            requiredLevel = 70
        };
        skills.Add(skill);

        // T11 is id 1300, with 69 percent at level 80; like Demonic Form, the family continues
        // past a round id.
        skill = new Skill
        {
            id = 1300,
            dpsModifierInPercentage = 69f,
            image = "s_075", name = "Aura of Force T11", description = "Increases companion's DPS by 69%",
            requiredLevel = 80
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1301,
            dpsModifierInPercentage = 71f,
            image = "s_075",
            name = "Aura of Force T12",
            description = "Increases companion's DPS by 71%",
            requiredLevel = 100
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1302,
            dpsModifierInPercentage = 73f,
            image = "s_075", name = "Aura of Force T13", description = "Increases companion's DPS by 73%",
            requiredLevel = 130
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1303,
            dpsModifierInPercentage = 75f,
            image = "s_075", name = "Aura of Force T14", description = "Increases companion's DPS by 75%",
            requiredLevel = 140
        };
        skills.Add(skill);

        // Last Aura of Force tier: id 1304, 77 percent at level 160.
        skill = new Skill
        {
            id = 1304,
            dpsModifierInPercentage = 77f,
            image = "s_075", name = "Aura of Force T15", description = "Increases companion's DPS by 77%",
            requiredLevel = 160
        };
        skills.Add(skill);

        //Enhance
        skill = new Skill
        {
            id = 1310,
            dpsModifierInPercentage = 49f,
            image = "s_102",
            name = "Enhance T1",
            description = "Increases companion's DPS by 49%",
            requiredLevel = 6
        };
        // Enhance starts at base 1310 with 49 percent, like Aura of Force T1, but this family
        // steps by 10 per tier instead of 2, so tier n holds 49 + 10(n − 1).
        skills.Add(skill);

        // T2 = 49 + 10 = 59 percent at level 8, already well past Aura of Force T2's 51 percent at
        // the same level.
        skill = new Skill
        {
            id = 1311,
            dpsModifierInPercentage = 59f,
            image = "s_102",
            name = "Enhance T2",
            description = "Increases companion's DPS by 59%",
            requiredLevel = 8
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1312,
            dpsModifierInPercentage = 69f,
            image = "s_102",
            name = "Enhance T3",
            description = "Increases companion's DPS by 69%",
            requiredLevel = 15
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1313,
            dpsModifierInPercentage = 79f,
            image = "s_102",
            name = "Enhance T4",
            description = "Increases companion's DPS by 79%",
            requiredLevel = 17
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1314,
            dpsModifierInPercentage = 89f,
            image = "s_102",
            name = "Enhance T5",
            description = "Increases companion's DPS by 89%",
            requiredLevel = 20
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1315,
            dpsModifierInPercentage = 99f,
            image = "s_102",
            name = "Enhance T6",
            description = "Increases companion's DPS by 99%",
            requiredLevel = 23
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1316,
            dpsModifierInPercentage = 109f,
            image = "s_102",
            name = "Enhance T7",
            description = "Increases companion's DPS by 109%",
            requiredLevel = 27
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1317,
            dpsModifierInPercentage = 119f,
            image = "s_102",
            name = "Enhance T8",
            description = "Increases companion's DPS by 119%",
            requiredLevel = 30
        };
        skills.Add(skill);

        // T9 is id 1318, with 49 + 80 = 129 percent at level 40. The value passes 100 and is
        // stored as given; no cap is applied here.
        skill = new Skill
        {
            id = 1318,
            dpsModifierInPercentage = 129f,
            image = "s_102",
            name = "Enhance T9",
            description = "Increases companion's DPS by 129%",
            requiredLevel = 40
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1319,
            dpsModifierInPercentage = 139f,
            image = "s_102",
            name = "Enhance T10",
            description = "Increases companion's DPS by 139%",
            requiredLevel = 70
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1320,
            dpsModifierInPercentage = 149f,
            image = "s_102",
            name = "Enhance T11",
            description = "Increases companion's DPS by 149%",
            requiredLevel = 80
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1321,
            dpsModifierInPercentage = 159f,
            image = "s_102",
            name = "Enhance T12",
            description = "Increases companion's DPS by 159%",
            requiredLevel = 100
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1322,
            dpsModifierInPercentage = 169f,
            image = "s_102",
            name = "Enhance T13",
            description = "Increases companion's DPS by 169%",
            requiredLevel = 130
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1323,
            dpsModifierInPercentage = 179f,
            image = "s_102",
            name = "Enhance T14",
            description = "Increases companion's DPS by 179%",
            requiredLevel = 140
        };
        skills.Add(skill);

        // Last Enhance tier: id 1324, 49 + 140 = 189 percent at level 160. It is the largest
        // companion DPS value in the catalogue, more than double the 87 percent top tier of any +2
        // family.
        skill = new Skill
        {
            id = 1324,
            dpsModifierInPercentage = 189f,
            image = "s_102",
            name = "Enhance T15",
            description = "Increases companion's DPS by 189%",
            requiredLevel = 160
        };
        skills.Add(skill);

        //Mind Spike
        skill = new Skill
        {
            id = 1330,
            dpsModifierInPercentage = 52f,
            image = "s_046",
            name = "Mind Spike T1",
            description = "Increases companion's DPS by 52%",
            requiredLevel = 6
        };
        // Mind Spike starts at base 1330, with values from 52 to 80 percent and the +2 step.
        skills.Add(skill);

        skill = new Skill
        {
            id = 1331,
            dpsModifierInPercentage = 54f,
            image = "s_046",
            name = "Mind Spike T2",
            description = "Increases companion's DPS by 54%",
            requiredLevel = 8
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1332,
            dpsModifierInPercentage = 56f,
            image = "s_046",
            name = "Mind Spike T3",
            description = "Increases companion's DPS by 56%",
            requiredLevel = 15
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1333,
            dpsModifierInPercentage = 58f,
            image = "s_046",
            name = "Mind Spike T4",
            description = "Increases companion's DPS by 58%",
            requiredLevel = 17
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1334,
            dpsModifierInPercentage = 60f,
            image = "s_046",
            name = "Mind Spike T5",
            description = "Increases companion's DPS by 60%",
            requiredLevel = 20
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1335,
            dpsModifierInPercentage = 62f,
            image = "s_046",
            name = "Mind Spike T6",
            description = "Increases companion's DPS by 62%",
            requiredLevel = 23
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1336,
            dpsModifierInPercentage = 64f,
            image = "s_046",
            name = "Mind Spike T7",
            description = "Increases companion's DPS by 64%",
            requiredLevel = 27
        };
        skills.Add(skill);

        // T8 is id 1337, with 52 + 14 = 66 percent at level 30.
        skill = new Skill
        {
            id = 1337,
            dpsModifierInPercentage = 66f,
            image = "s_046",
            name = "Mind Spike T8",
            description = "Increases companion's DPS by 66%",
            requiredLevel = 30
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1338,
            dpsModifierInPercentage = 68f,
            image = "s_046",
            name = "Mind Spike T9",
            description = "Increases companion's DPS by 68%",
            requiredLevel = 40
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1339,
            dpsModifierInPercentage = 70f,
            image = "s_046",
            name = "Mind Spike T10",
            description = "Increases companion's DPS by 70%",
            requiredLevel = 70
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1340,
            dpsModifierInPercentage = 72f,
            image = "s_046",
            name = "Mind Spike T11",
            description = "Increases companion's DPS by 72%",
            requiredLevel = 80
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1341,
            dpsModifierInPercentage = 74f,
            image = "s_046", name = "Mind Spike T12", description = "Increases companion's DPS by 74%",
            requiredLevel = 100
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1342,
            dpsModifierInPercentage = 76f,
            image = "s_046", name = "Mind Spike T13", description = "Increases companion's DPS by 76%",
            requiredLevel = 130
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1343,
            dpsModifierInPercentage = 78f,
            image = "s_046", name = "Mind Spike T14", description = "Increases companion's DPS by 78%",
            requiredLevel = 140
        };
        skills.Add(skill);

        // Last Mind Spike tier: id 1344, 80 percent at level 160.
        skill = new Skill
        {
            id = 1344,
            dpsModifierInPercentage = 80f,
            image = "s_046", name = "Mind Spike T15", description = "Increases companion's DPS by 80%",
            requiredLevel = 160
        };
        skills.Add(skill);

        //Death Rupture
        skill = new Skill
        {
            id = 1350,
            dpsModifierInPercentage = 53f,
            image = "s_016",
            name = "Death Rupture T1",
            description = "Increases companion's DPS by 53%",
            requiredLevel = 6
        };
        // Death Rupture starts at base 1350, with values from 53 to 81 percent.
        skills.Add(skill);

        skill = new Skill
        {
            id = 1351,
            dpsModifierInPercentage = 55f,
            image = "s_016",
            name = "Death Rupture T2",
            description = "Increases companion's DPS by 55%",
            requiredLevel = 8
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1352,
            dpsModifierInPercentage = 57f,
            image = "s_016",
            name = "Death Rupture T3",
            description = "Increases companion's DPS by 57%",
            requiredLevel = 15
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1353,
            dpsModifierInPercentage = 59f,
            image = "s_016",
            name = "Death Rupture T4",
            description = "Increases companion's DPS by 59%",
            requiredLevel = 17
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1354,
            dpsModifierInPercentage = 61f,
            image = "s_016",
            name = "Death Rupture T5",
            description = "Increases companion's DPS by 61%",
            requiredLevel = 20
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1355,
            dpsModifierInPercentage = 63f,
            image = "s_016",
            name = "Death Rupture T6",
            description = "Increases companion's DPS by 63%",
            requiredLevel = 23
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1356,
            dpsModifierInPercentage = 65f,
            image = "s_016", name = "Death Rupture T7", description = "Increases companion's DPS by 65%",
            requiredLevel = 27
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1357,
            dpsModifierInPercentage = 67f,
            image = "s_016", name = "Death Rupture T8", description = "Increases companion's DPS by 67%",
            requiredLevel = 30
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1358,
            dpsModifierInPercentage = 69f,
            image = "s_016",
            name = "Death Rupture T9",
            description = "Increases companion's DPS by 69%",
            requiredLevel = 40
        };
        skills.Add(skill);

        // T10 is id 1359, with 53 + 18 = 71 percent at level 70.
        skill = new Skill
        {
            id = 1359,
            dpsModifierInPercentage = 71f,
            image = "s_016", name = "Death Rupture T10", description = "Increases companion's DPS by 71%",
            requiredLevel = 70
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1360,
            dpsModifierInPercentage = 73f,
            image = "s_016", name = "Death Rupture T11", description = "Increases companion's DPS by 73%",
            requiredLevel = 80
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1361,
            dpsModifierInPercentage = 75f,
            image = "s_016",
            name = "Death Rupture T12",
            description = "Increases companion's DPS by 75%",
            requiredLevel = 100
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1362,
            dpsModifierInPercentage = 77f,
            image = "s_016", name = "Death Rupture T13", description = "Increases companion's DPS by 77%",
            requiredLevel = 130
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1363,
            dpsModifierInPercentage = 79f,
            image = "s_016", name = "Death Rupture T14", description = "Increases companion's DPS by 79%",
            requiredLevel = 140
        };
        skills.Add(skill);

        // Last Death Rupture tier: id 1364, 81 percent at level 160.
        skill = new Skill
        {
            id = 1364,
            dpsModifierInPercentage = 81f,
            image = "s_016", name = "Death Rupture T15", description = "Increases companion's DPS by 81%",
            requiredLevel = 160
        };
        skills.Add(skill);

        //Execute
        skill = new Skill
        {
            id = 1370,
            dpsModifierInPercentage = 54f,
            image = "s_020",
            name = "Execute T1",
            description = "Increases companion's DPS by 54%",
            requiredLevel = 6
        };
        // Execute starts at base 1370, with values from 54 to 82 percent.
        skills.Add(skill);

        skill = new Skill
        {
            id = 1371,
            dpsModifierInPercentage = 56f,
            image = "s_020",
            name = "Execute T2",
            description = "Increases companion's DPS by 56%",
            requiredLevel = 8
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1372,
            dpsModifierInPercentage = 58f,
            image = "s_020",
            name = "Execute T3",
            description = "Increases companion's DPS by 58%",
            requiredLevel = 15
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1373,
            dpsModifierInPercentage = 60f,
            image = "s_020",
            name = "Execute T4",
            description = "Increases companion's DPS by 60%",
            requiredLevel = 17
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1374,
            dpsModifierInPercentage = 62f,
            image = "s_020",
            name = "Execute T5",
            description = "Increases companion's DPS by 62%",
            requiredLevel = 20
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1375,
            dpsModifierInPercentage = 64f,
            image = "s_020",
            name = "Execute T6",
            description = "Increases companion's DPS by 64%",
            requiredLevel = 23
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1376,
            dpsModifierInPercentage = 66f,
            image = "s_020",
            name = "Execute T7",
            description = "Increases companion's DPS by 66%",
            requiredLevel = 27
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1377,
            dpsModifierInPercentage = 68f,
            image = "s_020",
            name = "Execute T8",
            description = "Increases companion's DPS by 68%",
            requiredLevel = 30
        };
        skills.Add(skill);

        // T9 is id 1378, with 54 + 16 = 70 percent at level 40.
        skill = new Skill
        {
            id = 1378,
            dpsModifierInPercentage = 70f,
            image = "s_020",
            name = "Execute T9",
            description = "Increases companion's DPS by 70%",
            requiredLevel = 40
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1379,
            dpsModifierInPercentage = 72f,
            image = "s_020",
            name = "Execute T10",
            description = "Increases companion's DPS by 72%",
            requiredLevel = 70
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1380,
            dpsModifierInPercentage = 74f,
            image = "s_020",
            name = "Execute T11",
            description = "Increases companion's DPS by 74%",
            requiredLevel = 80
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1381,
            dpsModifierInPercentage = 76f,
            image = "s_020",
            name = "Execute T12",
            description = "Increases companion's DPS by 76%",
            requiredLevel = 100
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1382,
            dpsModifierInPercentage = 78f,
            image = "s_020",
            name = "Execute T13",
            description = "Increases companion's DPS by 78%",
            requiredLevel = 130
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1383,
            dpsModifierInPercentage = 80f,
            image = "s_020",
            name = "Execute T14",
            description = "Increases companion's DPS by 80%",
            requiredLevel = 140
        };
        skills.Add(skill);

        // Last Execute tier: id 1384, 82 percent at level 160.
        skill = new Skill
        {
            id = 1384,
            dpsModifierInPercentage = 82f,
            image = "s_020",
            name = "Execute T15",
            description = "Increases companion's DPS by 82%",
            requiredLevel = 160
        };
        skills.Add(skill);

        //Soultap
        skill = new Skill
        {
            id = 1390,
            dpsModifierInPercentage = 56f,
            image = "s_031",
            name = "Soultap T1",
            description = "Increases companion's DPS by 56%",
            requiredLevel = 6
        };
        // Soultap starts at base 1390, with values from 56 to 84 percent; its ids cross 1400 at
        // T11.
        skills.Add(skill);

        skill = new Skill
        {
            id = 1391,
            dpsModifierInPercentage = 58f,
            image = "s_031",
            name = "Soultap T2",
            description = "Increases companion's DPS by 58%",
            requiredLevel = 8
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1392,
            dpsModifierInPercentage = 60f,
            image = "s_031",
            name = "Soultap T3",
            description = "Increases companion's DPS by 60%",
            requiredLevel = 15
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1393,
            dpsModifierInPercentage = 62f,
            image = "s_031",
            name = "Soultap T4",
            description = "Increases companion's DPS by 62%",
            requiredLevel = 17
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1394,
            dpsModifierInPercentage = 64f,
            image = "s_031",
            name = "Soultap T5",
            description = "Increases companion's DPS by 64%",
            requiredLevel = 20
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1395,
            dpsModifierInPercentage = 66f,
            image = "s_031",
            name = "Soultap T6",
            description = "Increases companion's DPS by 66%",
            requiredLevel = 23
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1396,
            dpsModifierInPercentage = 68f,
            image = "s_031",
            name = "Soultap T7",
            description = "Increases companion's DPS by 68%",
            requiredLevel = 27
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1397,
            dpsModifierInPercentage = 70f,
            image = "s_031",
            name = "Soultap T8",
            description = "Increases companion's DPS by 70%",
            requiredLevel = 30
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1398,
            dpsModifierInPercentage = 72f,
            image = "s_031",
            name = "Soultap T9",
            description = "Increases companion's DPS by 72%",
            requiredLevel = 40
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1399,
            dpsModifierInPercentage = 74f,
            image = "s_031",
            name = "Soultap T10",
            description = "Increases companion's DPS by 74%",
            requiredLevel = 70
        };
        skills.Add(skill);

        // T11 is id 1400, with 56 + 20 = 76 percent at level 80.
        skill = new Skill
        {
            id = 1400,
            dpsModifierInPercentage = 76f,
            image = "s_031",
            name = "Soultap T11",
            description = "Increases companion's DPS by 76%",
            requiredLevel = 80
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1401,
            dpsModifierInPercentage = 78f,
            image = "s_031", name = "Soultap T12", description = "Increases companion's DPS by 78%",
            requiredLevel = 100
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1402,
            dpsModifierInPercentage = 80f,
            image = "s_031",
            name = "Soultap T13",
            description = "Increases companion's DPS by 80%",
            requiredLevel = 130
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1403,
            dpsModifierInPercentage = 82f,
            image = "s_031", name = "Soultap T14", description = "Increases companion's DPS by 82%",
            requiredLevel = 140
        };
        skills.Add(skill);

        // Last Soultap tier: id 1404, 84 percent at level 160.
        skill = new Skill
        {
            id = 1404,
            dpsModifierInPercentage = 84f,
            image = "s_031", name = "Soultap T15", description = "Increases companion's DPS by 84%",
            requiredLevel = 160
        };
        skills.Add(skill);

        //Atonement
        skill = new Skill
        {
            id = 1410,
            dpsModifierInPercentage = 57f,
            image = "s_049",
            name = "Atonement T1",
            description = "Increases companion's DPS by 57%",
            requiredLevel = 6
        };
        // Atonement starts at base 1410, with values from 57 to 85 percent.
        skills.Add(skill);

        skill = new Skill
        {
            id = 1411,
            dpsModifierInPercentage = 59f,
            image = "s_049",
            name = "Atonement T2",
            description = "Increases companion's DPS by 59%",
            requiredLevel = 8
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1412,
            dpsModifierInPercentage = 61f,
            image = "s_049", name = "Atonement T3", description = "Increases companion's DPS by 61%",
            requiredLevel = 15
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1413,
            dpsModifierInPercentage = 63f,
            image = "s_049", name = "Atonement T4", description = "Increases companion's DPS by 63%",
            requiredLevel = 17
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1414,
            dpsModifierInPercentage = 65f,
            image = "s_049", name = "Atonement T5", description = "Increases companion's DPS by 65%",
            requiredLevel = 20
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1415,
            dpsModifierInPercentage = 67f,
            image = "s_049", name = "Atonement T6", description = "Increases companion's DPS by 67%",
            requiredLevel = 23
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1416,
            dpsModifierInPercentage = 69f,
            image = "s_049", name = "Atonement T7", description = "Increases companion's DPS by 69%",
            requiredLevel = 27
        };
        skills.Add(skill);

        // T8 is id 1417, with 57 + 14 = 71 percent at level 30.
        skill = new Skill
        {
            id = 1417,
            dpsModifierInPercentage = 71f,
            image = "s_049", name = "Atonement T8", description = "Increases companion's DPS by 71%",
            requiredLevel = 30
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1418,
            dpsModifierInPercentage = 73f,
            image = "s_049", name = "Atonement T9", description = "Increases companion's DPS by 73%",
            requiredLevel = 40
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1419,
            dpsModifierInPercentage = 75f,
            image = "s_049", name = "Atonement T10", description = "Increases companion's DPS by 75%",
            requiredLevel = 70
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1420,
            dpsModifierInPercentage = 77f,
            image = "s_049", name = "Atonement T11", description = "Increases companion's DPS by 77%",
            requiredLevel = 80
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1421,
            dpsModifierInPercentage = 79f,
            image = "s_049", name = "Atonement T12", description = "Increases companion's DPS by 79%",
            requiredLevel = 100
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1422,
            dpsModifierInPercentage = 81f,
            image = "s_049", name = "Atonement T13", description = "Increases companion's DPS by 81%",
            requiredLevel = 130
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1423,
            dpsModifierInPercentage = 83f,
            image = "s_049", name = "Atonement T14", description = "Increases companion's DPS by 83%",
            requiredLevel = 140
        };
        skills.Add(skill);

        // Last Atonement tier: id 1424, 85 percent at level 160.
        skill = new Skill
        {
            id = 1424,
            dpsModifierInPercentage = 85f,
            image = "s_049", name = "Atonement T15", description = "Increases companion's DPS by 85%",
            requiredLevel = 160
        };
        skills.Add(skill);

        //Drain Life
        skill = new Skill
        {
            id = 1430,
            dpsModifierInPercentage = 58f,
            image = "s_082",
            name = "Drain Life T1",
            description = "Increases companion's DPS by 58%",
            requiredLevel = 6
        };
        // Drain Life starts at base 1430, with values from 58 to 86 percent.
        skills.Add(skill);

        skill = new Skill
        {
            id = 1431,
            dpsModifierInPercentage = 60f,
            image = "s_082",
            name = "Drain Life T2",
            description = "Increases companion's DPS by 60%",
            requiredLevel = 8
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1432,
            dpsModifierInPercentage = 62f,
            image = "s_082",
            name = "Drain Life T3",
            description = "Increases companion's DPS by 62%",
            requiredLevel = 15
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1433,
            dpsModifierInPercentage = 64f,
            image = "s_082", name = "Drain Life T4", description = "Increases companion's DPS by 64%",
            requiredLevel = 17
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1434,
            dpsModifierInPercentage = 66f,
            image = "s_082", name = "Drain Life T5", description = "Increases companion's DPS by 66%",
            requiredLevel = 20
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1435,
            dpsModifierInPercentage = 68f,
            image = "s_082", name = "Drain Life T6", description = "Increases companion's DPS by 68%",
            requiredLevel = 23
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1436,
            dpsModifierInPercentage = 70f,
            image = "s_082", name = "Drain Life T7", description = "Increases companion's DPS by 70%",
            requiredLevel = 27
        };
        skills.Add(skill);

        // T8 is id 1437, with 58 + 14 = 72 percent at level 30.
        skill = new Skill
        {
            id = 1437,
            dpsModifierInPercentage = 72f,
            image = "s_082", name = "Drain Life T8", description = "Increases companion's DPS by 72%",
            requiredLevel = 30
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1438,
            dpsModifierInPercentage = 74f,
            image = "s_082", name = "Drain Life T9", description = "Increases companion's DPS by 74%",
            requiredLevel = 40
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1439,
            dpsModifierInPercentage = 76f,
            image = "s_082", name = "Drain Life T10", description = "Increases companion's DPS by 76%",
            requiredLevel = 70
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1440,
            dpsModifierInPercentage = 78f,
            image = "s_082", name = "Drain Life T11", description = "Increases companion's DPS by 78%",
            requiredLevel = 80
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1441,
            dpsModifierInPercentage = 80f,
            image = "s_082", name = "Drain Life T12", description = "Increases companion's DPS by 80%",
            requiredLevel = 100
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1442,
            dpsModifierInPercentage = 82f,
            image = "s_082", name = "Drain Life T13", description = "Increases companion's DPS by 82%",
            requiredLevel = 130
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1443,
            dpsModifierInPercentage = 84f,
            image = "s_082", name = "Drain Life T14", description = "Increases companion's DPS by 84%",
            requiredLevel = 140
        };
        skills.Add(skill);

        // Last Drain Life tier: id 1444, 86 percent at level 160.
        skill = new Skill
        {
            id = 1444,
            dpsModifierInPercentage = 86f,
            image = "s_082", name = "Drain Life T15", description = "Increases companion's DPS by 86%",
            requiredLevel = 160
        };
        skills.Add(skill);

        //Sunfire Rage
        skill = new Skill
        {
            id = 1450,
            dpsModifierInPercentage = 59f,
            image = "s_039",
            name = "Sunfire Rage T1",
            description = "Increases companion's DPS by 59%",
            requiredLevel = 6
        };
        // Sunfire Rage starts at base 1450 with 59 percent, the highest starting value among the
        // +2 families, and it is the last companion DPS family added.
        skills.Add(skill);

        skill = new Skill
        {
            id = 1451,
            dpsModifierInPercentage = 61f,
            image = "s_039",
            name = "Sunfire Rage T2",
            description = "Increases companion's DPS by 61%",
            requiredLevel = 8
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1452,
            dpsModifierInPercentage = 63f,
            image = "s_039",
            name = "Sunfire Rage T3",
            description = "Increases companion's DPS by 63%",
            requiredLevel = 15
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1453,
            dpsModifierInPercentage = 65f,
            image = "s_039",
            name = "Sunfire Rage T4",
            description = "Increases companion's DPS by 65%",
            requiredLevel = 17
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1454,
            dpsModifierInPercentage = 67f,
            image = "s_039", name = "Sunfire Rage T5", description = "Increases companion's DPS by 67%",
            requiredLevel = 20
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1455,
            dpsModifierInPercentage = 69f,
            image = "s_039",
            name = "Sunfire Rage T6",
            description = "Increases companion's DPS by 69%",
            requiredLevel = 23
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1456,
            dpsModifierInPercentage = 71f,
            image = "s_039", name = "Sunfire Rage T7", description = "Increases companion's DPS by 71%",
            requiredLevel = 27
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1457,
            dpsModifierInPercentage = 73f,
            image = "s_039", name = "Sunfire Rage T8", description = "Increases companion's DPS by 73%",
            requiredLevel = 30
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1458,
            dpsModifierInPercentage = 75f,
            image = "s_039", name = "Sunfire Rage T9", description = "Increases companion's DPS by 75%",
            requiredLevel = 40
        };
        skills.Add(skill);

        // T10 is id 1459, with 59 + 18 = 77 percent at level 70.
        skill = new Skill
        {
            id = 1459,
            dpsModifierInPercentage = 77f,
            image = "s_039",
            name = "Sunfire Rage T10",
            description = "Increases companion's DPS by 77%",
            requiredLevel = 70
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1460,
            dpsModifierInPercentage = 79f,
            image = "s_039", name = "Sunfire Rage T11", description = "Increases companion's DPS by 79%",
            requiredLevel = 80
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1461,
            dpsModifierInPercentage = 81f,
            image = "s_039", name = "Sunfire Rage T12", description = "Increases companion's DPS by 81%",
            requiredLevel = 100
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1462,
            dpsModifierInPercentage = 83f,
            image = "s_039", name = "Sunfire Rage T13", description = "Increases companion's DPS by 83%",
            requiredLevel = 130
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1463,
            dpsModifierInPercentage = 85f,
            image = "s_039", name = "Sunfire Rage T14", description = "Increases companion's DPS by 85%",
            requiredLevel = 140
        };
        skills.Add(skill);

        // Last Sunfire Rage tier: id 1464, 87 percent at level 160, the top value of any +2
        // family.
        skill = new Skill
        {
            id = 1464,
            dpsModifierInPercentage = 87f,
            image = "s_039", name = "Sunfire Rage T15", description = "Increases companion's DPS by 87%",
            requiredLevel = 160
        };
        skills.Add(skill);

        // The critical tap family sets only criticalClickModifierPercentage, with ids 1510 to
        // 1524; ids 1465 to 1509 have no entry. Each tier holds 3 + 10(n − 1) and follows the same
        // level ladder as the DPS families.
        skill = new Skill
        {
            id = 1510,
            criticalClickModifierPercentage = 3f,
            image = "s_032", name = "Gift of Transformation T1", description = "Increases critical tap chance by 3%",
            requiredLevel = 6
        };
        skills.Add(skill);

        // T2 = 3 + 10 = 13 percent at level 8.
        skill = new Skill
        {
            id = 1511,
            criticalClickModifierPercentage = 13f,
            image = "s_032", name = "Gift of Transformation T2", description = "Increases critical tap chance by 13%",
            requiredLevel = 8
        };
        skills.Add(skill);

        // T3 = 3 + 20 = 23 percent at level 15, so every step adds 10 points regardless of the
        // level gap.
        skill = new Skill
        {
            id = 1512,
            criticalClickModifierPercentage = 23f,
            image = "s_032", name = "Gift of Transformation T3", description = "Increases critical tap chance by 23%",
            requiredLevel = 15
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1513,
            criticalClickModifierPercentage = 33f,
            image = "s_032", name = "Gift of Transformation T4", description = "Increases critical tap chance by 33%",
            requiredLevel = 17
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1514,
            criticalClickModifierPercentage = 43f,
            image = "s_032", name = "Gift of Transformation T5", description = "Increases critical tap chance by 43%",
            requiredLevel = 20
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1515,
            criticalClickModifierPercentage = 53f,
            image = "s_032", name = "Gift of Transformation T6", description = "Increases critical tap chance by 53%",
            requiredLevel = 23
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1516,
            criticalClickModifierPercentage = 63f,
            image = "s_032", name = "Gift of Transformation T7", description = "Increases critical tap chance by 63%",
            requiredLevel = 27
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1517,
            criticalClickModifierPercentage = 73f,
            image = "s_032", name = "Gift of Transformation T8", description = "Increases critical tap chance by 73%",
            requiredLevel = 30
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1518,
            criticalClickModifierPercentage = 83f,
            image = "s_032", name = "Gift of Transformation T9", description = "Increases critical tap chance by 83%",
            requiredLevel = 40
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1519,
            criticalClickModifierPercentage = 93f,
            image = "s_032", name = "Gift of Transformation T10", description = "Increases critical tap chance by 93%",
            requiredLevel = 70
        };
        skills.Add(skill);

        // T11 = 3 + 100 = 103 percent at level 80, the first tier past 100. The value is stored as
        // given, with no cap applied here.
        skill = new Skill
        {
            id = 1520,
            criticalClickModifierPercentage = 103f,
            image = "s_032", name = "Gift of Transformation T11",
            description = "Increases critical tap chance by 103%",
            requiredLevel = 80
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1521,
            criticalClickModifierPercentage = 113f,
            image = "s_032", name = "Gift of Transformation T12",
            description = "Increases critical tap chance by 113%",
            requiredLevel = 100
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1522,
            criticalClickModifierPercentage = 123f,
            image = "s_032", name = "Gift of Transformation T13",
            description = "Increases critical tap chance by 123%",
            requiredLevel = 130
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 1523,
            criticalClickModifierPercentage = 133f,
            image = "s_032", name = "Gift of Transformation T14",
            description = "Increases critical tap chance by 133%",
            requiredLevel = 140
        };
        skills.Add(skill);

        // Last tier: id 1524, 3 + 140 = 143 percent at level 160.
        skill = new Skill
        {
            id = 1524,
            criticalClickModifierPercentage = 143f,
            image = "s_032", name = "Gift of Transformation T15",
            description = "Increases critical tap chance by 143%",
            requiredLevel = 160
        };
        skills.Add(skill);

        /////////////
        //gold drop//
        /////////////
        skill = new Skill
        {
            id = 3000,
            goldAmountDropModifierPercentage = 1f,
            image = "s_051", name = "Spirit Burn T1", description = "Increases gold drop amount by 1%",
            requiredLevel = 6
        };
        // Gold amount family: ids 3000 to 3014, setting only goldAmountDropModifierPercentage.
        // Tier n gives n percent, so T1 gives 1 percent at level 6.
        skills.Add(skill);

        skill = new Skill
        {
            id = 3001,
            goldAmountDropModifierPercentage = 2f,
            image = "s_051", name = "Spirit Burn T2", description = "Increases gold drop amount by 2%",
            requiredLevel = 8
        };
        skills.Add(skill);

        // T3 is id 3002, with 3 percent at level 15; the value equals the tier number, which is
        // also id − 2999.
        skill = new Skill
        {
            id = 3002,
            goldAmountDropModifierPercentage = 3f,
            image = "s_051", name = "Spirit Burn T3", description = "Increases gold drop amount by 3%",
            requiredLevel = 15
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 3003,
            goldAmountDropModifierPercentage = 4f,
            image = "s_051", name = "Spirit Burn T4", description = "Increases gold drop amount by 4%",
            requiredLevel = 17
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 3004,
            goldAmountDropModifierPercentage = 5f,
            image = "s_051", name = "Spirit Burn T5", description = "Increases gold drop amount by 5%",
            requiredLevel = 20
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 3005,
            goldAmountDropModifierPercentage = 6f,
            image = "s_051", name = "Spirit Burn T6", description = "Increases gold drop amount by 6%",
            requiredLevel = 23
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 3006,
            goldAmountDropModifierPercentage = 7f,
            image = "s_051", name = "Spirit Burn T7", description = "Increases gold drop amount by 7%",
            requiredLevel = 27
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 3007,
            goldAmountDropModifierPercentage = 8f,
            image = "s_051", name = "Spirit Burn T8", description = "Increases gold drop amount by 8%",
            requiredLevel = 30
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 3008,
            goldAmountDropModifierPercentage = 9f,
            image = "s_051", name = "Spirit Burn T9", description = "Increases gold drop amount by 9%",
            requiredLevel = 40
        };
        skills.Add(skill);

        // T10 is id 3009, with 10 percent at level 70. The step from T9 adds only 1 point while
        // the required level jumps by 30.
        skill = new Skill
        {
            id = 3009,
            goldAmountDropModifierPercentage = 10f,
            image = "s_051", name = "Spirit Burn T10", description = "Increases gold drop amount by 10%",
            requiredLevel = 70
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 3010,
            goldAmountDropModifierPercentage = 11f,
            image = "s_051", name = "Spirit Burn T11", description = "Increases gold drop amount by 11%",
            requiredLevel = 80
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 3011,
            goldAmountDropModifierPercentage = 12f,
            image = "s_051", name = "Spirit Burn T12", description = "Increases gold drop amount by 12%",
            requiredLevel = 100
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 3012,
            goldAmountDropModifierPercentage = 13f,
            image = "s_051", name = "Spirit Burn T13", description = "Increases gold drop amount by 13%",
            requiredLevel = 130
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 3013,
            goldAmountDropModifierPercentage = 14f,
            image = "s_051", name = "Spirit Burn T14", description = "Increases gold drop amount by 14%",
            requiredLevel = 140
        };
        skills.Add(skill);

        // Last gold tier: id 3014, 15 percent at level 160.
        skill = new Skill
        {
            id = 3014,
            goldAmountDropModifierPercentage = 15f,
            image = "s_051", name = "Spirit Burn T15", description = "Increases gold drop amount by 15%",
            requiredLevel = 160
        };
        skills.Add(skill);

        ////////////////////Mystic key, another gear slot upgrade
        skill = new Skill
        {
            id = 3100, unlockGearSlot = true, image = "s_142", name = "Mystic key T1", description = "Unlocks a gear slot",
            requiredLevel = 6,
        };
        // Gear slot family: ids 3100 to 3114, each setting unlockGearSlot = true and carrying no
        // number. The entries differ only in id, name and requiredLevel, so which slot opens, or
        // how many, is not stored in the entry itself.
        skills.Add(skill);

        skill = new Skill
        {
            id = 3101, unlockGearSlot = true, image = "s_142", name = "Mystic key T2", description = "Unlocks a gear slot",
            requiredLevel = 8,
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 3102, unlockGearSlot = true, image = "s_142", name = "Mystic key T3", description = "Unlocks a gear slot",
            requiredLevel = 15,
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 3103, unlockGearSlot = true, image = "s_142", name = "Mystic key T4", description = "Unlocks a gear slot",
            requiredLevel = 17,
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 3104, unlockGearSlot = true, image = "s_142", name = "Mystic key T5", description = "Unlocks a gear slot",
            requiredLevel = 20,
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 3105, unlockGearSlot = true, image = "s_142", name = "Mystic key T6", description = "Unlocks a gear slot",
            requiredLevel = 23,
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 3106, unlockGearSlot = true, image = "s_142", name = "Mystic key T7", description = "Unlocks a gear slot",
            requiredLevel = 27,
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 3107, unlockGearSlot = true, image = "s_142", name = "Mystic key T8", description = "Unlocks a gear slot",
            requiredLevel = 30,
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 3108, unlockGearSlot = true, image = "s_142", name = "Mystic key T9", description = "Unlocks a gear slot",
            requiredLevel = 40,
        };
        skills.Add(skill);

        // T10 is id 3109 at level 70; the initializer is wrapped differently from earlier tiers,
        // but the fields it sets are the same.
        skill = new Skill
        {
            id = 3109, unlockGearSlot = true, image = "s_142", name = "Mystic key T10",
            description = "Unlocks a gear slot",
            requiredLevel = 70,
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 3110, unlockGearSlot = true, image = "s_142", name = "Mystic key T11",
            description = "Unlocks a gear slot",
            requiredLevel = 80,
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 3111, unlockGearSlot = true, image = "s_142", name = "Mystic key T12",
            description = "Unlocks a gear slot",
            requiredLevel = 100,
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 3112, unlockGearSlot = true, image = "s_142", name = "Mystic key T13",
            description = "Unlocks a gear slot",
            requiredLevel = 130,
        };
        skills.Add(skill);

        skill = new Skill
        {
            id = 3113, unlockGearSlot = true, image = "s_142", name = "Mystic key T14",
            description = "Unlocks a gear slot",
            requiredLevel = 140,
        };
        skills.Add(skill);

        // Last entry added: id 3114 at level 160. As the final item in the list, it is the slowest
        // one for GetSkillById to reach.
        skill = new Skill
        {
            id = 3114, unlockGearSlot = true, image = "s_142", name = "Mystic key T15",
            description = "Unlocks a gear slot",
            requiredLevel = 160,
        };
        // After this Add the list holds the whole catalogue. Nothing sorts it, so it stays in the
        // order in which the Add calls ran.
        skills.Add(skill);
    }
}
