/// <summary>
/// Holds only the SlotID enum, which names the four loadout slots.
/// </summary>
public static class LoadoutSelector
{
    public enum SlotID
    {
        Primary,
        Secondary,
        Melee,
        Throwable
    }
}
