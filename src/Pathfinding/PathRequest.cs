/*
 * A value key that pairs a pathfinding start location with a flag for fat or thin zombies, so two
 * requests are equal, and hash alike, only when both the location and the flag match.
 */
using System;



namespace Pathfinding
{
    public struct PathRequest : IEquatable<PathRequest>
    {
        public PathfindingLocation fromLocation;
        public bool fatZombie;



        public PathRequest(PathfindingLocation fromLocation, bool fatZombie)
        {
            this.fromLocation = fromLocation;
            this.fatZombie = fatZombie;
        }

        public static bool operator ==(PathRequest x, PathRequest y)
        {
            return x.fromLocation == y.fromLocation && x.fatZombie == y.fatZombie;
        }

        public static bool operator !=(PathRequest x, PathRequest y)
        {
            return !(x == y);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is PathRequest))
            {
                return false;
            }

            var request = (PathRequest) obj;
            return this == request;
        }

        public bool Equals(PathRequest other)
        {
            return this == other;
        }

        public override int GetHashCode()
        {
            // The location hash is combined with the flag by XOR; a true flag hashes to 1 and
            // false to 0, so the flag toggles the lowest bit and requests differing only in the
            // flag hash differently.
            return fromLocation.GetHashCode() ^ fatZombie.GetHashCode();
        }

        public override string ToString()
        {
            string text = fatZombie ? "fat" : "thin";
            // For example, a fat request from road 3 prints as "Road(3)<fat>".
            return $"{fromLocation}<{text}>";
        }
    }
}
