/*
 * Defines a seedable random source where implementers supply only Float, integer Range and
 * SetSeed, and the float Range and chance helpers are built on Float; Randomizer holds shared
 * instances, three backed by their own System.Random and one by Unity's global generator.
 */
using UnityEngine;

public interface IRandomizer
{
    float Float { get; }
    int Range(int min, int max);
    void SetSeed(int seed);

    float Range(float min, float max)
    {
        return min + Float * (max - min);
    }

    bool EvenChance()
    {
        return HitChance(0.5f);
    }

    bool HitChance(float chance)
    {
        // The ends are checked first so that a chance of 1 always hits and 0 never does, even when
        // Float returns exactly 0 or 1.
        if (Mathf.Approximately(chance, 1)) { return true; }
        if (Mathf.Approximately(chance, 0)) { return false; }
        return Float <= chance;
    }
}


public class UnityRandomizer : IRandomizer
{
    public float Float => UnityEngine.Random.value;

    public int Range(int min, int max)
    {
        return UnityEngine.Random.Range(min, max);
    }

    public void SetSeed(int seed)
    {
        // Reseeds Unity's shared generator, which changes the values seen by every caller of
        // UnityEngine.Random.
        UnityEngine.Random.InitState(seed);
    }
}

public class SystemRandomizer : IRandomizer
{
    private System.Random random = new System.Random();

    public float Float => random.NextSingle();

    public int Range(int min, int max)
    {
        // Excludes max, like UnityRandomizer.
        return random.Next(min, max);
    }

    public void SetSeed(int seed)
    {
        // Restarts the sequence, so the same seed gives the same values.
        random = new System.Random(seed);
    }
}

/// <summary>
/// Global randomizer instances
/// </summary>
public static class Randomizer
{
    public static IRandomizer System = new SystemRandomizer();
    public static IRandomizer Unity = new UnityRandomizer();
    public static IRandomizer Gibs = new SystemRandomizer();
    public static IRandomizer Procedural = new SystemRandomizer();
}
