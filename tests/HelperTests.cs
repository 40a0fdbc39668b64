/*
 * Checks small helpers in isolation: HSL colour conversion, two seedable randomizers, a per-prefab
 * instance pool, loot sack item sets and their IDs, and the keys pathfinding derives from an
 * entity's location. Each test builds its inputs directly or through Scene.Make, then asserts on
 * returned values, equality, hashing and ToString output, so a change to any helper's format or
 * equality rules shows up here.
 */
using System.Linq;
using Pathfinding;
using UnityEngine;
using Xunit;

public class HelperTests
{
    [Fact]
    public void HslConvertsBothWays()
    {
        HSL.RGBToHSL(new Color(1, 0, 0), out float h, out float s, out float l);
        Assert.Equal((0f, 1f, 0.5f), (h, s, l));
        HSL.RGBToHSL(new Color(1, 0, 1), out h, out s, out l);
        Assert.Equal((5f / 6f, 1f, 0.5f), (h, s, l));
        HSL.RGBToHSL(new Color(0.25f, 0.25f, 0.25f), out h, out s, out l);
        Assert.Equal((0f, 0f, 0.25f), (h, s, l));

        // Compared through ToString, which rounds each channel to three decimals, so tiny float
        // differences cannot fail it; the grey case below is exact, with saturation 0 leaving hue
        // 0.3 without effect and the fourth argument giving alpha.
        Assert.Equal(new Color(1, 0, 0).ToString(), HSL.HSLToRGB(0, 1, 0.5f).ToString());
        Assert.Equal(new Color(1, 0, 1).ToString(), HSL.HSLToRGB(5f / 6f, 1, 0.5f).ToString());
        Assert.Equal(new Color(0.25f, 0.25f, 0.25f, 0.5f), HSL.HSLToRGB(0.3f, 0, 0.25f, 0.5f));
    }

    [Fact]
    public void RandomizersRepeatTheirSeedAndKeepTheirBounds()
    {
        foreach (IRandomizer randomizer in new[] { Randomizer.System, Randomizer.Unity })
        {
            randomizer.SetSeed(7);
            float[] first = Enumerable.Range(0, 5).Select(_ => randomizer.Float).ToArray();
            randomizer.SetSeed(7);
            Assert.Equal(first, Enumerable.Range(0, 5).Select(_ => randomizer.Float));

            // Over 100 draws the integer Range(3, 5) must give exactly 3 and 4: the maximum is
            // exclusive, and with even draws missing either value has odds of about 2 in 2^100.
            Assert.Equal(new[] { 3, 4 }, Enumerable.Range(0, 100).Select(_ => randomizer.Range(3, 5)).Distinct().OrderBy(v => v));
            Assert.All(Enumerable.Range(0, 100), _ => Assert.InRange(randomizer.Range(2f, 10f), 2f, 10f));
            Assert.All(Enumerable.Range(0, 100), _ => Assert.True(randomizer.HitChance(1) && !randomizer.HitChance(0)));
        }
    }

    /// <summary>
    /// The flag records that the pool called ResetPoolInstance when reusing this instance.
    /// </summary>
    class Poolable : MonoBehaviour, IPoolablePrefab
    {
        public int PoolID { get; set; }
        public bool wasReset;

        public void ResetPoolInstance() => wasReset = true;
    }

    [Fact]
    public void PrefabPoolReusesReleasedInstancesPerPrefab()
    {
        var pool = new PrefabPool<Poolable>();
        Poolable prefabA = Scene.Make<Poolable>(), prefabB = Scene.Make<Poolable>();
        Transform parent = Scene.Make<Poolable>().transform, otherParent = Scene.Make<Poolable>().transform;

        Poolable a = pool.Instantiate(prefabA, parent);
        pool.Release(a);
        Assert.False(a.gameObject.activeSelf);
        // A released instance is kept for its own prefab only, so asking for prefabB builds a new
        // object.
        Assert.NotSame(a, pool.Instantiate(prefabB, parent));

        // Reuse of a's instance must reset, reactivate and place it with the given position and
        // parent; that empties prefabA's pool, so the last call below builds a new object.
        Poolable again = pool.Instantiate(prefabA, new Vector3(1, 2, 3), Quaternion.identity, otherParent);
        Assert.Same(a, again);
        Assert.True(again.wasReset);
        Assert.True(again.gameObject.activeSelf);
        Assert.Equal(new Vector3(1, 2, 3), again.transform.position);
        Assert.Same(otherParent, again.transform.parent);
        Assert.NotSame(a, pool.Instantiate(prefabA, parent));
    }

    [Fact]
    public void LootSacksKeepCompactItemsAndTheirIDsCompare()
    {
        var set = new LootSackItemSet();
        Assert.False(set.HasItems);
        // InventoryItem values are kept as CompactItemData with the same ID and count, in the
        // order added.
        set.AddItems(new[] { new InventoryItem(InventoryItem.ID.Bandage, 2), new InventoryItem(InventoryItem.ID.Ammo9mm, 30) });
        set.AddItem(new CompactItemData(InventoryItem.ID.Wood, 5));
        Assert.True(set.HasItems);
        Assert.Equal(new[] { new CompactItemData(InventoryItem.ID.Bandage, 2), new CompactItemData(InventoryItem.ID.Ammo9mm, 30), new CompactItemData(InventoryItem.ID.Wood, 5) }, set.items);

        var id = new PendingLootSackID(1, 2);
        Assert.True(id == new PendingLootSackID(1, 2) && id.Equals((object)new PendingLootSackID(1, 2)));
        // Equality needs both numbers in the same order: (1, 2) differs from (2, 1), and
        // Equals(null) is false.
        Assert.True(id != new PendingLootSackID(2, 1) && !id.Equals(null));
        Assert.Equal(id.GetHashCode(), new PendingLootSackID(1, 2).GetHashCode());
        Assert.Equal("Player 1, Sack 2", id.ToString());
    }

    [Fact]
    public void PathfindingLocationsKeyByPlaceAndRequestsBySize()
    {
        var room = new Polygon { pathingIndex = 3, building = new BuildingBlueprint { pathingIndex = 7 } };
        var road = new TerrainFeature(TerrainFeatureType.RoadEdge) { pathingIndex = 5 };
        string Convert(EntityLocation location) => PathfindingLocation.Convert(location).ToString();

        // Beach wins over indoors and keys by the polygon's own index 3; indoors alone keys by the
        // building's index 7.
        Assert.Equal("Beach(3)", Convert(new EntityLocation { isOnBeach = true, isIndoors = true, feature = room }));
        Assert.Equal("Indoors(7)", Convert(new EntityLocation { isIndoors = true, feature = room }));
        Assert.Equal("RoadNode(4)", Convert(new EntityLocation { feature = new TerrainFeature(TerrainFeatureType.RoadNode) { pathingIndex = 4 } }));
        Assert.Equal("Road(5)", Convert(new EntityLocation { feature = road }));
        Assert.Equal("Polygon(3)", Convert(new EntityLocation { feature = room }));
        Assert.Equal("Unknown(-1)", Convert(new EntityLocation()));

        PathfindingLocation onRoad = PathfindingLocation.Convert(new EntityLocation { feature = road });
        Assert.Equal(onRoad, PathfindingLocation.Convert(new EntityLocation { feature = road }));
        // Equality covers the type as well as the index: Road(5) and RoadNode(5) differ.
        Assert.NotEqual(onRoad, new PathfindingLocation { type = PathfindingLocation.Type.RoadNode, index = 5 });
        Assert.Equal(new PathRequest(onRoad, true), new PathRequest(onRoad, true));
        // The bool in PathRequest takes part in equality and hashing, and true adds "<fat>" to
        // ToString.
        Assert.NotEqual(new PathRequest(onRoad, true), new PathRequest(onRoad, false));
        Assert.NotEqual(new PathRequest(onRoad, true).GetHashCode(), new PathRequest(onRoad, false).GetHashCode());
        Assert.Equal("Road(5)<fat>", new PathRequest(onRoad, true).ToString());
    }
}
