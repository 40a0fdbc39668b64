/// <summary>
/// One option of a loadout slot.
/// </summary>
public class LoadoutListingData
{
    /// <summary>
    /// The empty option: no item, always unlocked.
    /// </summary>
    public static readonly LoadoutListingData Nothing = new LoadoutListingData { unlocked = true };

    public DatabaseItem descriptor;
    public bool unlocked;
    public bool priceLocked;
    public int tierIndex;
}
