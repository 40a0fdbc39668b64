/*
 * Holds a gun's stats as plain public fields for the item database: the ammo it takes by
 * InventoryItem.ID, its class, magazine size, firing and handling values, and a nested OtherStats
 * block of derived numbers. Only GetDamageForStatsDisplay has logic, and it returns dmg unchanged.
 */
using System;
using UnityEngine;

public class DatabaseGun : DatabaseItem
{
	public enum GunClass
	{
		Pistol,
		SMG,
		Shotgun,
		Rifle,
		Sniper,
		LMG
	}

	/// <summary>
	/// Derived stats, kept with the prefab's data.
	/// </summary>
	[Serializable]
	public class OtherStats
	{
		public float reloadDelay;
		public float sustainFireMulti;
		public float feltRecoil;
		public float magDMGHsPierce;
		public float burstDPS;
		public float sustDPS;
		public float sustDPShs;
		public float sustDPShsp;
		/// <summary>
		/// There is one count for each Tier value, from Tier1 to Tier5.
		/// </summary>
		public int shotsToKillTier1;
		public int shotsToKillTier2;
		public int shotsToKillTier3;
		public int shotsToKillTier4;
		public int shotsToKillTier5;
	}

	public InventoryItem.ID ammoID;
	public int maxAmmo;
	public GunClass gunClass;
	public bool upgradeResult;

	public float dmg;
	public float supression;
	public bool fullAuto;
	public float rof;
	public float hsMultiplier;
	public int pierce;
	public float crowdControl;
	public float adsSpeed;
	public Vector2 recoil;
	public float recoilRandomness;
	public float spread;
	public float adsZoomLevel;
	public OtherStats otherStats = new OtherStats();

	public float GetDamageForStatsDisplay()
	{
		return dmg;
	}
}
