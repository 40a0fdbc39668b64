/// <summary>
/// Values double as indexes into GameModeDetailsPanel's title colours.
/// </summary>
public enum WaveMode
{
    Normal = 0,
    Long = 1,
    Short = 2
}

/// <summary>
/// Values double as indexes into GameModeDetailsPanel's title colours.
/// </summary>
public enum Difficulty
{
    Easy = 0,
    Normal = 1,
    Hard = 2
}

/// <summary>
/// The mode a player picks.
/// </summary>
public struct GameModeOption
{
    public WaveMode waveMode;
    public Difficulty difficulty;

    public GameModeOption(WaveMode waveMode, Difficulty difficulty)
    {
        this.waveMode = waveMode;
        this.difficulty = difficulty;
    }
}
