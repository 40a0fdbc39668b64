/*
 * Maps a picked game mode to its modifiers. Each wave mode and each difficulty has a fixed array
 * in one of two static tables. The getters read the option's part through GameModeUtils, look up
 * that array and copy it into a new list, so changes made to the list never reach the shared
 * table. The enum's order doesn't group the modifiers; only the tables do.
 */
using System.Collections.Generic;

public enum GameModeModifier
{
    StartWith5Lives,
    StartWith3Lives,
    StartWith2Lives,
    ReducedDamageAndStaminaDrain,
    IncreasedAmmoLoot,
    NormalDifficultyModifier,
    IncreasedDamage,
    ReducedLoot,
    BossExtraHealthAndAggression,
    CapLoadoutAtTier3,
    BossesGoTo5,
    IncreasedTimeBetweenWaves,
    CanUnlockAllLoadouts,
    BossesGoTo3,
    ReducedTimeBetweenWaves,
    StartingWavesIncreasedZombies,
    VanDoesntSpawn,
    CapLoadoutAtTier2
}

/// <summary>
/// Every modifier belongs to one wave mode or one difficulty.
/// </summary>
public static class GameModeModifiers
{
    /// <summary>
    /// Keyed by all three WaveMode values; any other value makes the indexer throw
    /// KeyNotFoundException. For example, Short yields five modifiers and Normal yields one.
    /// </summary>
    private static readonly Dictionary<WaveMode, GameModeModifier[]> WaveModifiers = new Dictionary<WaveMode, GameModeModifier[]>
    {
        { WaveMode.Normal, new[] { GameModeModifier.CapLoadoutAtTier3 } },
        { WaveMode.Long, new[] { GameModeModifier.BossesGoTo5, GameModeModifier.IncreasedTimeBetweenWaves, GameModeModifier.CanUnlockAllLoadouts } },
        { WaveMode.Short, new[] { GameModeModifier.BossesGoTo3, GameModeModifier.ReducedTimeBetweenWaves, GameModeModifier.StartingWavesIncreasedZombies, GameModeModifier.VanDoesntSpawn, GameModeModifier.CapLoadoutAtTier2 } }
    };

    /// <summary>
    /// Keyed by all three Difficulty values; Hard yields four modifiers, beginning with
    /// StartWith2Lives, and Easy yields three.
    /// </summary>
    private static readonly Dictionary<Difficulty, GameModeModifier[]> DifficultyModifiers = new Dictionary<Difficulty, GameModeModifier[]>
    {
        { Difficulty.Easy, new[] { GameModeModifier.StartWith5Lives, GameModeModifier.ReducedDamageAndStaminaDrain, GameModeModifier.IncreasedAmmoLoot } },
        { Difficulty.Normal, new[] { GameModeModifier.StartWith3Lives, GameModeModifier.NormalDifficultyModifier } },
        { Difficulty.Hard, new[] { GameModeModifier.StartWith2Lives, GameModeModifier.IncreasedDamage, GameModeModifier.ReducedLoot, GameModeModifier.BossExtraHealthAndAggression } }
    };

    /// <summary>
    /// A new list, so callers may change it.
    /// </summary>
    public static List<GameModeModifier> GetWaveModifiers(GameModeOption option)
    {
        return new List<GameModeModifier>(WaveModifiers[GameModeUtils.GetWaveMode(option)]);
    }

    public static List<GameModeModifier> GetDifficultyModifiers(GameModeOption option)
    {
        // Copies the array in the same way as the wave getter, so Normal gives a fresh two-item
        // list each call.
        return new List<GameModeModifier>(DifficultyModifiers[GameModeUtils.GetDifficulty(option)]);
    }
}
