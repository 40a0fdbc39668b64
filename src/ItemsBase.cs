/*
 * Keeps the item list and a static instance set on Awake; GetItem returns the first entry with the
 * given ID, or null when there is none.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The item database.
/// </summary>
public class ItemsBase : MonoBehaviour
{
	public static ItemsBase instance;

	public List<DatabaseItem> Items = new List<DatabaseItem>();

	private void Awake()
	{
		instance = this;
	}

	public DatabaseItem GetItem(InventoryItem.ID id)
	{
		return Items.Find(item => item.itemID == id);
	}
}
