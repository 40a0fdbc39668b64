/// <summary>
/// An item held in an inventory.
/// </summary>
public class InventoryItem
{
	public enum ID
	{
		None,
		GunClosetKey,
		ArmoryKey,
		HolyWater,
		TriggerGroupParts,
		RecoilBufferParts,
		GasOperationParts,
		BoltCarrierParts,
		ExplosiveMaterial,
		MetalScrap,
		PlasticScrap,
		Wood,
		DarkBlocks,
		M1Garand,
		Ammo9mm,
		Ammo556,
		Ammo12Gauge,
		Glock,
		MP5,
		M4,
		Shotgun,
		Grenade,
		Machete,
		Bandage,
		Medkit
	}

	public ID id;
	public int count;

	public InventoryItem(ID id, int count)
	{
		this.id = id;
		this.count = count;
	}

	public CompactItemData GetCompactItemData()
	{
		return new CompactItemData(id, count);
	}
}

/// <summary>
/// An item as a loot sack keeps it.
/// </summary>
public struct CompactItemData
{
	public InventoryItem.ID id;
	public int count;

	public CompactItemData(InventoryItem.ID id, int count)
	{
		this.id = id;
		this.count = count;
	}
}
