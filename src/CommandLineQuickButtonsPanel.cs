/*
 * Builds a debug overlay panel of preset command buttons, filled once in Awake from fixed command
 * strings and from the item database in ItemsBase.instance. Weapon tiers, ammo and consumables are
 * derived by filtering and sorting database entries, while misc items, waves and other commands
 * are hard-coded lists. Open and Close only toggle the panel's GameObject, so the buttons built at
 * startup are reused on every opening.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CommandLineQuickButtonsPanel : DebugOverlayMenu
{
	[SerializeField]
	private CommandLineQuickButtons tier1Weapons;

	[SerializeField]
	private CommandLineQuickButtons tier2Weapons;

	[SerializeField]
	private CommandLineQuickButtons tier3Weapons;

	[SerializeField]
	private CommandLineQuickButtons tier4Weapons;

	[SerializeField]
	private CommandLineQuickButtons tier5Weapons;

	[SerializeField]
	private CommandLineQuickButtons consumableButtons;

	[SerializeField]
	private CommandLineQuickButtons miscItemButtons;

	[SerializeField]
	private CommandLineQuickButtons ammoButtons;

	[SerializeField]
	private CommandLineQuickButtons waveButtons;

	[SerializeField]
	private CommandLineQuickButtons otherButtons;

	/// <summary>
	/// Unity calls Awake once, when the object is first active, so the lists are filled before the
	/// panel is first shown and are not rebuilt on later Open calls.
	/// </summary>
	private void Awake()
	{
		PopulateGetWeapons(tier1Weapons, DatabaseItem.Tier.Tier1, true);
		PopulateGetWeapons(tier2Weapons, DatabaseItem.Tier.Tier2, true);
		PopulateGetWeapons(tier3Weapons, DatabaseItem.Tier.Tier3, true);
		PopulateGetWeapons(tier4Weapons, DatabaseItem.Tier.Tier4, true);
		PopulateGetWeapons(tier5Weapons, DatabaseItem.Tier.Tier5, true);
		PopulateAmmo();
		PopulateMiscItems();
		PopulateConsumables();
		PopulateWaveButtons();
		PopulateOtherButtons();
	}

	private void PopulateOtherButtons()
	{
		otherButtons.AddButton("listpaid");
		otherButtons.AddButton("skipCurrentTutorial");
		otherButtons.AddButton("resetTutorial");
		otherButtons.AddButton("showChangeLog");
		otherButtons.AddButton("teleToAmmoBench");
		otherButtons.AddButton("teleToPyre");
		otherButtons.AddButton("teleToVendor");
		otherButtons.AddButton("teleToExplosives");
		otherButtons.AddButton("teleToUpgrades");
		otherButtons.AddButton("teleToHeli");
		otherButtons.AddButton("loadoutUnlockScreen");
		otherButtons.AddButton("lockAllLoadout");
		otherButtons.AddButton("unlockAllLoadout");
		otherButtons.AddButton("saveprogression");
		otherButtons.AddButton("resetCurrency");
		otherButtons.AddButton("resetAllProgression");
	}

	/// <summary>
	/// Arguments travel inside the command string after a space, so "skipToBoss 2" is one button
	/// that sends both the command and its boss number.
	/// </summary>
	private void PopulateWaveButtons()
	{
		waveButtons.AddButton("hasteWave");
		waveButtons.AddButton("skipToLastWave");
		waveButtons.AddButton("skipToBoss 1");
		waveButtons.AddButton("skipToBoss 2");
		waveButtons.AddButton("skipToBoss 3");
		waveButtons.AddButton("spawnBoss 1");
		waveButtons.AddButton("spawnBoss 2");
		waveButtons.AddButton("spawnBoss 3");
	}

	private void PopulateConsumables()
	{
		List<DatabaseConsumable> consumables = ItemsBase.instance.Items.OfType<DatabaseConsumable>().ToList();
		// List.Sort is not stable, so consumables of equal tier may appear in any order relative
		// to each other.
		consumables.Sort((DatabaseConsumable x, DatabaseConsumable y) => x.tier.CompareTo(y.tier));
		foreach (DatabaseConsumable consumable in consumables)
		{
			consumableButtons.AddGetItemCommand(consumable.itemID);
		}
	}

	private void PopulateMiscItems()
	{
		miscItemButtons.AddGetItemCommand(InventoryItem.ID.GunClosetKey);
		miscItemButtons.AddGetItemCommand(InventoryItem.ID.ArmoryKey);
		miscItemButtons.AddGetItemCommand(InventoryItem.ID.HolyWater);
		miscItemButtons.AddGetItemCommand(InventoryItem.ID.TriggerGroupParts);
		miscItemButtons.AddGetItemCommand(InventoryItem.ID.RecoilBufferParts);
		miscItemButtons.AddGetItemCommand(InventoryItem.ID.GasOperationParts);
		miscItemButtons.AddGetItemCommand(InventoryItem.ID.BoltCarrierParts);
		miscItemButtons.AddGetItemCommand(InventoryItem.ID.ExplosiveMaterial);
		miscItemButtons.AddGetItemCommand(InventoryItem.ID.MetalScrap);
		miscItemButtons.AddGetItemCommand(InventoryItem.ID.PlasticScrap);
		miscItemButtons.AddGetItemCommand(InventoryItem.ID.Wood);
		miscItemButtons.AddGetItemCommand(InventoryItem.ID.DarkBlocks);
	}

	private void PopulateAmmo()
	{
		// Distinct gives one button per ammo type even when several guns share it, in the order
		// the first gun using each type appears in the database.
		foreach (InventoryItem.ID ammoID in (from item in ItemsBase.instance.Items
			where item is DatabaseGun
			select (item as DatabaseGun).ammoID).Distinct())
		{
			ammoButtons.AddGetItemCommand(ammoID);
		}
		// Writes to the Unity log the itemID of every gun whose ammoID is M1Garand; it adds no
		// buttons.
		foreach (DatabaseItem gun in from item in ItemsBase.instance.Items
			where item is DatabaseGun && (item as DatabaseGun).ammoID == InventoryItem.ID.M1Garand
			select item)
		{
			Debug.Log($"{gun.itemID}");
		}
	}

	/// <summary>
	/// Fills one tier's buttons: guns sorted by name first, then throwables and melee in database
	/// order, each skipped if price-blocked, reserved, of another tier, or hidden while hideHidden
	/// is true.
	/// </summary>
	private void PopulateGetWeapons(CommandLineQuickButtons buttons, DatabaseItem.Tier tier, bool hideHidden)
	{
		List<DatabaseGun> guns = (from item in ItemsBase.instance.Items
			where !Pricing.IsBlocked(item.PriceLocking)
			where IsCorrectTier<DatabaseGun>(item)
			select item as DatabaseGun).ToList();
		// Sorting compares enum names as strings, not numeric enum values, so the order is
		// alphabetical by itemID name.
		guns.Sort((DatabaseGun a, DatabaseGun b) => a.itemID.ToString().CompareTo(b.itemID.ToString()));
		foreach (DatabaseGun gun in guns)
		{
			// A gun with maxAmmo 30 produces "get <itemID name> 30", granting a full load.
			buttons.AddButton($"get {gun.itemID} {gun.maxAmmo}", tier);
		}
		foreach (DatabaseThrowable throwable in from item in ItemsBase.instance.Items
			where !Pricing.IsBlocked(item.PriceLocking)
			where IsCorrectTier<DatabaseThrowable>(item)
			select item as DatabaseThrowable)
		{
			// Throwables are granted a full stack, using stackMax as the count.
			buttons.AddButton($"get {throwable.itemID} {throwable.stackMax}", tier);
		}
		foreach (DatabaseMelee melee in from item in ItemsBase.instance.Items
			where !Pricing.IsBlocked(item.PriceLocking)
			where IsCorrectTier<DatabaseMelee>(item)
			select item as DatabaseMelee)
		{
			buttons.AddButton($"get {melee.itemID} 1", tier);
		}
		// The local function captures tier and hideHidden from the enclosing call; the type check
		// comes last, which is why the later "as" casts never produce null.
		bool IsCorrectTier<T>(DatabaseItem item)
		{
			if (item.tier != tier || item.reserved || (item.hidden && hideHidden))
			{
				return false;
			}
			return item is T;
		}
	}

	public override void Open()
	{
		base.gameObject.SetActive(true);
	}

	public override void Close()
	{
		base.gameObject.SetActive(false);
	}
}
