using UnityEngine;

/// <summary>
/// An item of the game's database: the component on an item's prefab. Keys, parts, materials and
/// ammo are plain DatabaseItems.
/// </summary>
public class DatabaseItem : MonoBehaviour
{
	/// <summary>
	/// Values double as indexes, such as WeaponsTable's tier toggles.
	/// </summary>
	public enum Tier
	{
		Tier1 = 0,
		Tier2 = 1,
		Tier3 = 2,
		Tier4 = 3,
		Tier5 = 4
	}

	public InventoryItem.ID itemID;
	public Tier tier;
	public bool hidden;
	public bool reserved;
	public Sprite sprite;
	public PriceLocking PriceLocking;
}
