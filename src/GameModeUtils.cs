/// <summary>
/// Reads the wave mode and difficulty out of a GameModeOption and turns each into display text by
/// passing the enum member's name to TranslationController.instance. That instance must already be
/// set by Awake. A name missing from the table comes back unchanged.
/// </summary>
public static class GameModeUtils
{
    public static WaveMode GetWaveMode(GameModeOption option)
    {
        return option.waveMode;
    }

    public static Difficulty GetDifficulty(GameModeOption option)
    {
        return option.difficulty;
    }

    /// <summary>
    /// The enum member name is the translation key.
    /// </summary>
    public static string GetWaveModeTranslation(GameModeOption option)
    {
        return TranslationController.instance.GetTranslatedTagged(GetWaveMode(option).ToString());
    }

    public static string GetDifficultyTranslation(GameModeOption option)
    {
        return TranslationController.instance.GetTranslatedTagged(GetDifficulty(option).ToString());
    }
}
