// Stand-in for the store, a billing service that is not rebuilt here: the paid edition is never
// owned, unless a test's own call says otherwise.
public static class Store
{
    public static bool OwnsPaidEdition { get; internal set; }
}
