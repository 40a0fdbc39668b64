/*
 * Identifies a pending loot sack by its pair of player id and loot id, with value equality and a
 * matching hash so it works as a hash key.
 */
using System;

public struct PendingLootSackID : IEquatable<PendingLootSackID>
{
	public int playerId;
	public int lootID;

	public PendingLootSackID(int playerId, int lootID)
	{
		this.playerId = playerId;
		this.lootID = lootID;
	}

	public static bool operator ==(PendingLootSackID a, PendingLootSackID b)
	{
		return a.playerId == b.playerId && a.lootID == b.lootID;
	}

	public static bool operator !=(PendingLootSackID a, PendingLootSackID b)
	{
		return a.playerId != b.playerId || a.lootID != b.lootID;
	}

	public readonly override bool Equals(object obj)
	{
		if (obj is PendingLootSackID)
		{
			PendingLootSackID other = (PendingLootSackID)obj;
			return this == other;
		}
		return false;
	}

	public readonly bool Equals(PendingLootSackID other)
	{
		return this == other;
	}

	public override int GetHashCode()
	{
		// Swapped pairs like (1,2) and (2,1) hash alike; equality still tells them apart.
		return playerId.GetHashCode() ^ lootID.GetHashCode();
	}

	public override string ToString()
	{
		return $"Player {playerId}, Sack {lootID}";
	}
}
