/// <summary>
/// Where an entity stands.
/// </summary>
public class EntityLocation
{
    public bool isOnBeach;
    public bool isIndoors;
    public bool locationIsUnknown;
    /// <summary>
    /// The feature it stands on, or null.
    /// </summary>
    public TerrainFeature feature;
}
