/// <summary>
/// Describes terrain pieces by type and pathing index. Polygon always has the Polygon type and may
/// point to a building with its own pathing index, while other features take their type from the
/// constructor.
/// </summary>
public enum TerrainFeatureType
{
    RoadNode,
    RoadEdge,
    Polygon
}

public class TerrainFeature
{
    public int pathingIndex;

    public TerrainFeatureType Type { get; private set; }

    public TerrainFeature(TerrainFeatureType type)
    {
        Type = type;
    }
}

public class Polygon : TerrainFeature
{
    /// <summary>
    /// The building this polygon belongs to, or null.
    /// </summary>
    public BuildingBlueprint building;

    public Polygon() : base(TerrainFeatureType.Polygon)
    {
    }
}

public class BuildingBlueprint
{
    public int pathingIndex;
}
