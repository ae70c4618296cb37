/*
 * Models one companion with a level, skills, equipped items and two damage kinds: per-second
 * damage and click damage. Level cost grows geometrically with growthRate, and Clicker companions
 * use a separate cost curve for their first levels. Per-second damage is tripled at every bonus
 * threshold, then raised by activated skills, items, card game wins and the rebirth bonus. Several
 * results read managers on GameManager.instance, so these methods need it to be set up.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Serializable so its public fields can be saved and edited; the constructor creates the three
/// lists empty.
/// </summary>
[System.Serializable]
public class Companion
{
	#region Variables
	public enum CompanionType
	{
		Clicker,
		DPS
	}

	public int id = 0;

	//DPS Values
	public double baseCost = 20;
	/// <summary>
	/// Shared by both cost curves, so changing it changes the cost of every level.
	/// </summary>
	public double growthRate = 1.062f;

	public double baseDps = 5;
	/// <summary>
	/// Bonus thresholds fall at 192, 227, 262 and so on, 35 levels apart, and each one reached
	/// multiplies per-second damage by 3.
	/// </summary>
	private int firstBonusLevel = 192;
	private int additionalBonusPerLevel = 35;
	private int bonusMultiplier = 3;

	public CompanionType companionType = CompanionType.DPS;
	public string companionName = string.Empty;
	public string description = "n/a";
	public string iconPath = "characters_avatar_icons/male/m_01";
	public int level = 0;

	public int numberOfSkills = 5;
	public int requiredLevelToAppear = 1;
	/// <summary>
	/// Candidate skills, read by index in IsSkillUnlocked; activatedSkills holds those the player
	/// has turned on, and only those change damage and slots.
	/// </summary>
	public List<Skill> skills = null;
	public List<Skill> activatedSkills = null;

	public int baseGearSlots;
	public List<Item> equippedItems = null;
	#endregion

	#region Builders
	public Companion()
    {
		skills = new List<Skill>();
		activatedSkills = new List<Skill>();
		equippedItems = new List<Item>();
	}

	public void AddMultipleSkill(List<Skill> _skills)
    {
        foreach (var item in _skills)
        {
			skills.Add(item);
        }
    }

	public void AddSkill(Skill _skill)
    {
		skills.Add(_skill);
    }

	public void OrderSkillsByLevel()
    {
		skills = skills.OrderBy(o => o.requiredLevel).ToList();
    }
	#endregion

	#region Methods
	public bool IsItemEqupped(Item _item)
    {
		// Matches on generatedId, not on the reference.
		Item foundItem = equippedItems.Find(item => item.generatedId == _item.generatedId);
		if(foundItem != null)
        {
			return true;
        }

		return false;
    }

	public bool IsSpellUnlocked(Spell spell)
    {
        foreach (var item in activatedSkills)
        {
			// True when any activated skill unlocks the spell with this id.
			if(item.UnlockSpell() == spell.id)
            {
				return true;
            }
        }

		return false;
    }

	public int GetGearSlots()
    {
		// One extra slot for each activated skill that unlocks a gear slot.
		int totalSlots = baseGearSlots;

		foreach (var item in activatedSkills)
		{
			if (item.UnlockGearSlot())
			{
				totalSlots++;
			}
		}

		return totalSlots;
    }

	public Item UnequipItemFromSlot(int slotIndex)
    {
        // An index past the end returns null and leaves the list as it was.
        if (equippedItems.Count > slotIndex)
        {
			Item item = equippedItems[slotIndex];
			equippedItems.RemoveAt(slotIndex);
			GameManager.instance.UpdateDpsText();

			return item;
        }

		return null;
    }

	public int? EquipItem(Item item)
	{
		// Returns null when the item is already in the list or every slot is filled; otherwise the
		// item goes last and its index is Count - 1.
		if(!equippedItems.Contains(item) && GetGearSlots() > equippedItems.Count)
        {
			equippedItems.Add(item);
			GameManager.instance.UpdateDpsText();

			return equippedItems.IndexOf(item);
		}

		return null;
	}

	public string GetName()
	{
		return companionName;
	}

	public bool IsSkillActivated(Skill skill)
	{
		if (activatedSkills.Contains(skill))
		{
			return true;
		}

		return false;
	}

	// level
	public bool IsSkillUnlocked(int index, int currentLevel)
	{
		// The index refers to the current order of skills, which OrderSkillsByLevel may have
		// changed.
		if (skills[index].GetRequiredLevel() <= currentLevel)
		{
			return true;
		}

		return false;
	}

	public void ActivateSkill(Skill skill)
	{
		activatedSkills.Add(skill);
	}

	public double GetNextXLevelCost(int _levels)
	{
		double sum = 0;

		// Sums the costs for level, level + 1 and onward, _levels terms in all, without changing
		// level; 0 levels costs 0.
		for (int i = 0; i < _levels; i++)
		{
			sum += GetLevelCostAt(level + i);
		}

		return sum;
	}

	public double GetLevelCostAt(int _atLevel)
    {
		if(companionType == CompanionType.Clicker)
		{
			if (_atLevel < 15)
			{
				// For Clicker companions below level 15, e.g. level 0 costs ceil(5 / 1.062) = 5
				// and level 14 costs ceil(19 * 1.062^13) = 42.
				return System.Math.Ceiling((5 + _atLevel) * System.Math.Pow(growthRate, _atLevel - 1));
			}
			else
			{
				return System.Math.Ceiling(20f * System.Math.Pow(growthRate, _atLevel - 1));
			}
		}

        // Per-second companions: with the default fields level 0 costs 20 and level 1 costs
        // ceil(21.24) = 22.
        return System.Math.Ceiling(baseCost * System.Math.Pow(growthRate, _atLevel));
    }

	private double GetStatFromCardGameByKey(string _key)
    {
		if(GameManager.instance.cardGameManager.companionCardGameStat.ContainsKey(id))
		{
			if (GameManager.instance.cardGameManager.companionCardGameStat[id].ContainsKey(_key))
			{
				return GameManager.instance.cardGameManager.companionCardGameStat[id][_key];
			}
		}

		return 0;
    }

	public float GetDpsBonusFromCardGame()
    {
		int matchWinCount = (int)GetStatFromCardGameByKey("matchesWin");

		// Percent bonus of 9 per win, so 9 wins give 81, and 10 or more wins jump to a flat 150.
		if (matchWinCount < 10)
        {
			return matchWinCount * 9;
        }
		else
        {
			return 150;
		}
	}

	public double GetTapDamageBonusFromCardGame(double _playerWins)
    {
		return _playerWins * 2;
    }

	public double GetSumDpsBonus()
    {
		double sum = 0;
		// A plain sum of percentages, while damage calculation compounds each skill in turn.
		foreach (var item in activatedSkills)
		{
			sum += item.GetDPSModifierInPercentage();
		}

		return sum;
	}

	public double GetSumDpsBonusForItems()
	{
		double sum = 0;
		foreach (var item in equippedItems)
		{
			sum += item.dpsModifier;
		}

		return sum;
	}

	public virtual double GetNextLevelCost()
	{
        return GetLevelCostAt(level);
	}

	public double GetNextBonusLevel()
	{
		// Gives the smallest threshold above the current level: levels up to 191 give 192, levels
		// 192 to 226 give 227, and 227 gives 262.
		double bonusLevelCount = System.Math.Ceiling((double)(level - (firstBonusLevel - 1)) / additionalBonusPerLevel);

		if (bonusLevelCount < 0)
		{
			bonusLevelCount = 0;
		}

		return firstBonusLevel + bonusLevelCount * additionalBonusPerLevel;
	}

	#region Getters
	private double GetDamagePerSecondForLevel(int _level)
    {
		double damage = baseDps * _level;

		if (_level >= firstBonusLevel)
		{
			// At level 192 this is ceil(1 / 35) = 1, so 960 becomes 2880 and then gains 2880 / 74
			// (integer 192 / 3 = 64 plus 10), about 2919.
			double bonusLevelCount = System.Math.Ceiling((double)(_level - (firstBonusLevel - 1)) / additionalBonusPerLevel);
			if (bonusLevelCount >= 1)
			{
				damage *= System.Math.Pow(bonusMultiplier, bonusLevelCount);
				damage += (damage / (10 + (_level / 3)));
			}
		}

		float itemAndCardDpsPercentageBonus = 0;
		foreach (var item in activatedSkills)
		{
			// Each skill multiplies the already raised damage, so two 10% skills give 21%.
			damage += damage * (item.GetDPSModifierInPercentage() / 100);
		}

		foreach (var item in equippedItems)
		{
			itemAndCardDpsPercentageBonus += item.dpsModifier;
		}

		// Item and card game percentages are added together first and applied once.
		itemAndCardDpsPercentageBonus += GetDpsBonusFromCardGame();
		damage += damage * (itemAndCardDpsPercentageBonus / 100);

		damage += damage * (GameManager.instance.rebirthManager.GetAdditionalDpsPercentage() / 100);

		return damage;
	}

	public double GetDamagePerSecond()
	{
		return GetDamagePerSecondForLevel(level);
    }

	public double GetDamagePerSecondForNextLevel()
    {
		return GetDamagePerSecondForLevel(level + 1);
	}

	public double GetClickDamage()
    {
		double clickDamage = 0;
		if (companionType == CompanionType.Clicker)
		{
			// Only Clicker companions get base click damage; every later step scales this value,
			// so other companions always return 0.
			clickDamage = level;
		}

		double itemClickModifier = 0;

		foreach (var item in equippedItems)
		{
			itemClickModifier += item.clickDamageModifier;
		}

		foreach (var item in activatedSkills)
		{
			clickDamage += clickDamage * (item.GetClickDamageModifierInPercentage() / 100);
		}

		clickDamage += clickDamage * (itemClickModifier / 100);

		// Click damage is also raised by the rebirth per-second damage percentage.
		clickDamage += clickDamage * (GameManager.instance.rebirthManager.GetAdditionalDpsPercentage() / 100);

		return clickDamage;
	}

	public double GetClickDamageForNextLevel()
    {
		// Repeats GetClickDamage with level + 1 as the base.
		double clickDamage = 0;
		if (companionType == CompanionType.Clicker)
		{
			clickDamage = level + 1;
		}

		double itemClickModifier = 0;

		foreach (var item in equippedItems)
		{
			itemClickModifier += item.clickDamageModifier;
		}

		foreach (var item in activatedSkills)
        {
			clickDamage += clickDamage * (item.GetClickDamageModifierInPercentage() / 100);
		}

		clickDamage += clickDamage * (itemClickModifier / 100);

		clickDamage += clickDamage * (GameManager.instance.rebirthManager.GetAdditionalDpsPercentage() / 100);

		return clickDamage;
	}
	#endregion

	public void LevelUp(int _levels)
    {
		level += _levels;
		// Reports the new total level, not the number of levels gained.
		GameManager.instance.dailyQuestManager.SetAmount(level, DailyQuestManager.QuestType.UPGRADE_ANY_COMPANION_TO_LEVEL);
	}
	#endregion
}
