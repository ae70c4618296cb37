using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The item catalogue and the player's owned items. Building the catalogue and rolling items do
/// not touch GameManager, because the preload scene uses them before the game scene exists.
/// </summary>
public class ItemManager
{
    public List<Item> items = new List<Item>();
    public List<Item> ownedItems = new List<Item>();

    private static readonly string[] rarityNames = { "Common", "Rare", "Epic", "Legendary" };
    private static readonly string[] typeNames = { "Sword", "Hammer", "Axe", "Helmet", "Ring", "Gloves", "Pants", "Boots" };

    public ItemManager()
    {
        CreateItems();
    }

    /// <summary>
    /// One rollable item of each type for each rarity, id = 100 * (rarity + 1) + type, so 100-107
    /// are common and 400-407 legendary. Ids 3000-3002 are sold in the gem shop only.
    /// </summary>
    private void CreateItems()
    {
        foreach (Item.Rarity rarity in Enum.GetValues(typeof(Item.Rarity)))
        {
            foreach (Item.ItemType itemType in Enum.GetValues(typeof(Item.ItemType)))
            {
                items.Add(CreateItem(100 * ((int)rarity + 1) + (int)itemType, itemType, rarity,
                    rarityNames[(int)rarity] + " " + typeNames[(int)itemType],
                    itemType.ToString().ToLower() + "_" + rarity.ToString().ToLower(),
                    (int)rarity + 1));
            }
        }

        // Gem shop items (750, 600 and 90 gems): one tier stronger than the rolled items of the
        // same rarity, and hidden so chests and the forge never roll them.
        AddHiddenItem(CreateItem(3000, Item.ItemType.SWORD, Item.Rarity.LEGENDARY, "Royal Sword", "sword_royal", 5));
        AddHiddenItem(CreateItem(3001, Item.ItemType.RING, Item.Rarity.LEGENDARY, "Royal Ring", "ring_royal", 5));
        AddHiddenItem(CreateItem(3002, Item.ItemType.GLOVE, Item.Rarity.EPIC, "Royal Gloves", "glove_royal", 4));
    }

    private void AddHiddenItem(Item _item)
    {
        _item.isHidden = true;
        items.Add(_item);
    }

    /// <summary>
    /// Modifiers are percentages: a base value per item type times the tier (1 for common up to 4
    /// for legendary).
    /// </summary>
    private Item CreateItem(int _id, Item.ItemType _itemType, Item.Rarity _rarity, string _name, string _image, int _tier)
    {
        Item item = new Item {
            id = _id,
            itemType = _itemType,
            rarity = _rarity,
            name = _name,
            image = _image
        };

        switch (_itemType)
        {
            case Item.ItemType.SWORD:
                item.dpsModifier = 5 * _tier;
                item.clickDamageModifier = 5 * _tier;
                break;
            case Item.ItemType.HAMMER:
                item.clickDamageModifier = 10 * _tier;
                break;
            case Item.ItemType.AXE:
                item.dpsModifier = 10 * _tier;
                break;
            case Item.ItemType.HELMET:
                item.dpsModifier = 8 * _tier;
                break;
            case Item.ItemType.PANT:
                item.dpsModifier = 6 * _tier;
                break;
            case Item.ItemType.BOOT:
                item.globalDpsModifier = 2 * _tier;
                break;
            case Item.ItemType.RING:
                item.goldDropModifier = 5 * _tier;
                item.criticalClickChanceModifier = 1 * _tier;
                break;
            case Item.ItemType.GLOVE:
                item.clickDamageModifier = 5 * _tier;
                item.criticalClickDamageModifier = 10 * _tier;
                break;
        }

        return item;
    }

    /// <summary>
    /// A new copy of a random non-hidden item of this rarity, with its own generatedId. It is not
    /// added to ownedItems; the caller does that.
    /// </summary>
    public Item GetRandomItemWithRarity(Item.Rarity _rarity)
    {
        List<Item> candidates = items.FindAll(item => item.rarity == _rarity && !item.isHidden);
        // Integer Range excludes its max, so every index is valid.
        Item template = candidates[UnityEngine.Random.Range(0, candidates.Count)];
        return GenerateCopy(template);
    }

    /// <summary>
    /// The catalogue template itself, or null for an unknown id.
    /// </summary>
    public Item GetItemById(int _id)
    {
        return items.Find(item => item.id == _id);
    }

    public Item GetItemWithGeneratedIdById(int _id)
    {
        Item template = GetItemById(_id);
        if (template == null)
        {
            Debug.LogWarning("No item with id " + _id);
            return null;
        }

        return GenerateCopy(template);
    }

    private Item GenerateCopy(Item _template)
    {
        Item item = (Item)_template.Clone();
        item.isGenerated = true;
        item.generatedId = Guid.NewGuid().ToString();
        return item;
    }

    public void AddItemToOwned(Item _item)
    {
        ownedItems.Add(_item);
        GameManager.instance.dailyQuestManager.AddAmount(1, DailyQuestManager.QuestType.COLLECT_ITEM_AMOUNT);
    }

    /// <summary>
    /// Removes the owned item with the same generatedId (saved items are new instances after a
    /// load), or the same instance.
    /// </summary>
    public void DropItem(Item _item)
    {
        int index = ownedItems.FindIndex(item => item == _item || (_item.generatedId != null && item.generatedId == _item.generatedId));
        if (index >= 0)
        {
            ownedItems.RemoveAt(index);
        }
    }
}
