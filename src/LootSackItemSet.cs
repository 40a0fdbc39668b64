/*
 * Gathers compact item data for a loot sack, either converted from inventory items in bulk or
 * added directly; HasItems tells whether any exist.
 */
using System.Collections.Generic;
using System.Linq;

public class LootSackItemSet
{
	public bool HasItems => items.Count > 0;

	public List<CompactItemData> items = new List<CompactItemData>();

	public void AddItems(IEnumerable<InventoryItem> inventoryItems)
	{
		items.AddRange(inventoryItems.Select((InventoryItem item) => item.GetCompactItemData()));
	}

	public void AddItem(CompactItemData itemData)
	{
		items.Add(itemData);
	}
}
