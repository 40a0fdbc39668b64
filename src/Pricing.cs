/// <summary>
/// Whether an item comes with the game or needs the paid edition.
/// </summary>
public enum PriceLocking
{
	Free,
	PaidEdition
}

public static class Pricing
{
	/// <summary>
	/// A paid item is blocked while the store says the paid edition is not owned.
	/// </summary>
	public static bool IsBlocked(PriceLocking priceLocking)
	{
		return priceLocking == PriceLocking.PaidEdition && !Store.OwnsPaidEdition;
	}
}
