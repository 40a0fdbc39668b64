/*
 * Reduces an EntityLocation to a small comparable key made of a location kind and an index.
 * Convert first asks ConvertToEnum for the kind, whose checks run in a fixed priority order, then
 * fills the index from the containing building for indoor places or from the attached feature
 * otherwise. Equality, hashing and printing all use both the kind and the index.
 */
using System;



namespace Pathfinding
{
    public struct PathfindingLocation : IEquatable<PathfindingLocation>
    {
        public Type type;
        public int index;
        public bool IsBeach => type == Type.Beach;

        public static PathfindingLocation Convert(EntityLocation entityLocation)
        {
            // The index starts at -1 and stays there only when no feature is attached.
            var location = new PathfindingLocation
            {
                index = -1,
                type = ConvertToEnum(entityLocation)
            };
            if (location.type == Type.Indoors)
            {
                // Indoor locations require the feature to be a Polygon with a building; any other
                // feature makes the cast yield null and the next line throw.
                var polygon = entityLocation.feature as Polygon;
                BuildingBlueprint building = polygon.building;
                // Every indoor spot in one building takes the building's index, so they all
                // compare equal.
                location.index = building.pathingIndex;
            }
            else if (entityLocation.feature != null)
            {
                location.index = entityLocation.feature.pathingIndex;
            }

            return location;
        }

        public static Type ConvertToEnum(EntityLocation entityLocation)
        {
            // Order sets priority: a location flagged as both beach and indoors counts as Beach,
            // and both flags win over the unknown flag and the feature's type.
            if (entityLocation.isOnBeach)
            {
                return Type.Beach;
            }

            if (entityLocation.isIndoors)
            {
                return Type.Indoors;
            }

            if (entityLocation.locationIsUnknown)
            {
                return Type.Unknown;
            }

            if (entityLocation.feature == null)
            {
                return Type.Unknown;
            }

            return FeatureTypeToEnum(entityLocation.feature.Type);
        }

        public static Type FeatureTypeToEnum(TerrainFeatureType featureType)
        {
            switch (featureType)
            {
                case TerrainFeatureType.RoadNode:
                    return Type.RoadNode;
                case TerrainFeatureType.RoadEdge:
                    return Type.Road;
                case TerrainFeatureType.Polygon:
                    return Type.Polygon;
                // Any other feature type is treated as Unknown.
                default:
                    return Type.Unknown;
            }
        }

        public static bool operator ==(PathfindingLocation x, PathfindingLocation y)
        {
            // With no feature, two Unknown locations both carry -1 and compare equal.
            return x.type == y.type && x.index == y.index;
        }

        public static bool operator !=(PathfindingLocation x, PathfindingLocation y)
        {
            return !(x == y);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is PathfindingLocation))
            {
                return false;
            }

            var location = (PathfindingLocation) obj;
            return this == location;
        }

        public bool Equals(PathfindingLocation other)
        {
            return this == other;
        }

        public override int GetHashCode()
        {
            // Kind and index are XORed, so different locations can share a hash; == separates
            // them.
            return type.GetHashCode() ^ index.GetHashCode();
        }

        public override string ToString()
        {
            // For example, polygon 12 prints as "Polygon(12)".
            return $"{type}({index})";
        }

        /// <summary>
        /// Unknown is the first member, so a default-constructed location is Unknown(0), which is
        /// not equal to the Unknown(-1) that Convert returns.
        /// </summary>
        public enum Type
        {
            Unknown,
            Beach,
            RoadNode,
            Road,
            Polygon,
            Indoors
        }
    }
}
