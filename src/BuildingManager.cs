/*
 * Holds the catalogue of upgradable buildings, which the constructor builds once with fixed ids,
 * unlock levels, base costs and one effect value each. Callers look a building up by id and call
 * Buy to raise its level by one. Buy neither checks nor takes payment, so the caller must charge
 * runes first, as BuildingUI does through SpendRune. Each successful level-up also reports the new
 * level to the daily quest tracker.
 */
using System.Collections.Generic;

public class BuildingManager
{
    public List<Building> buildings = new List<Building> ();
    public List<int> boughtBuildingIds = new List<int> ();

	public BuildingManager ()
	{
		CreateBuildings ();
	}

	public Building GetBuildingById (int id)
	{
		// List.Find returns the first match, or null when no building has the id, so callers must
		// handle null.
		return buildings.Find (delegate (Building item) {
			return item.id == id;
		});
	}
    
	public bool Buy (Building building)
	{
		// Level stops at maxLevel: with maxLevel 10, a building at 9 goes to 10, and the next call
		// returns false and changes nothing.
		if (building.level < building.maxLevel) {
			building.level ++;
			// The quest gets the new level as its amount, so upgrading any building to level 3
			// reports 3.
			GameManager.instance.dailyQuestManager.SetAmount (building.level, DailyQuestManager.QuestType.UPGRADE_ANY_BUILDING_TO_LEVEL);
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Ids must stay unique because GetBuildingById returns only the first match. Each building
	/// sets the one effect field its description names.
	/// </summary>
	void CreateBuildings ()
	{
        // One variable is reused, but each block assigns a new Building before Add, so every list
        // entry is a separate object.
        Building b;

        b = new Building();
        b.id = 1;
        b.name = "Town Hall T1";
        b.description = "Increases crafting quality to make better items";
        b.requiredLevel = 1;
        b.baseCost = 2;
        b.increasesCommonCraftingOdds = 2;
        buildings.Add(b);

        b = new Building();
        b.id = 2;
        b.name = "Mill T1";
        b.description = "Increases chest drop rate";
        // Required levels rise with each entry, from 1 up to 50, and BuildingUI compares them with
        // the player's highest level reached.
        b.requiredLevel = 8;
        b.baseCost = 6;
        b.increasesChestDropRate = 3;
        buildings.Add(b);

        b = new Building();
        b.id = 3;
        b.name = "Stables T1";
        b.description = "Increases key drop rate by 15%";
        b.requiredLevel = 15;
        b.baseCost = 10;
        b.increasesKeyDropRate = 15;
        buildings.Add(b);

        b = new Building();
        b.id = 4;
        b.name = "Tavern T1";
        b.description = "Increases rune drop rate by 6%";
        b.requiredLevel = 18;
        b.baseCost = 50;
        b.increasesRuneDropRate = 6;
        buildings.Add(b);

        b = new Building();
        b.id = 5;
        b.name = "Inn T1";
        b.description = "Decreases cooldown on common crafting by 5%";
        b.requiredLevel = 25;
        b.baseCost = 80;
        b.decreasesCooldownOnCommonCrafting = 5;
        buildings.Add(b);

        b = new Building();
        b.id = 6;
        b.name = "Well T1";
        b.description = "Decreases cooldown on spells by 5%";
        b.requiredLevel = 30;
        b.baseCost = 90;
        b.decreasesCooldownOnSpells = 5;
        buildings.Add(b);

        b = new Building();
        b.id = 7;
        b.name = "Church T1";
        b.description = "Increases critical tap chance by 10%";
        b.requiredLevel = 35;
        b.baseCost = 100;
        b.incresesCriticalClickChance = 10;
        buildings.Add(b);

        b = new Building();
        b.id = 8;
        b.name = "Warehouse T1";
        b.description = "Increases DPS by 2%";
        b.requiredLevel = 50;
        b.baseCost = 200;
        b.incresesDps = 2;
        buildings.Add(b);
    }
}
