/*
 * Builds a panel that lists a game mode's rules as text rows spawned from prefabs. It shows a
 * colored wave-mode title with that mode's modifiers, then a colored difficulty title with its
 * modifiers. Each modifier row is colored by a Good, Neutral or Bad rating looked up in a static
 * table. Show destroys the previously spawned rows before repopulating, so rows never pile up
 * across calls.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class GameModeDetailsPanel : MonoBehaviour
{
    /// <summary>
    /// The int values index modifierQualityColor, so that array needs at least three entries, in
    /// Good, Neutral, Bad order.
    /// </summary>
    enum ModifierQuality
    {
        Good = 0,
        Neutral = 1,
        Bad = 2
    }

    /// <summary>
    /// Any modifier that reaches the lookup in SpawnModifierTexts needs an entry here, since the
    /// indexer throws KeyNotFoundException for a missing key.
    /// </summary>
    private static readonly Dictionary<GameModeModifier, ModifierQuality> ModifierQualities = new Dictionary<GameModeModifier, ModifierQuality>
    {
        { GameModeModifier.StartWith3Lives, ModifierQuality.Neutral },
        { GameModeModifier.NormalDifficultyModifier, ModifierQuality.Neutral },
        { GameModeModifier.CapLoadoutAtTier3, ModifierQuality.Neutral },

        { GameModeModifier.StartWith5Lives, ModifierQuality.Good },
        { GameModeModifier.ReducedDamageAndStaminaDrain, ModifierQuality.Good },
        { GameModeModifier.IncreasedAmmoLoot, ModifierQuality.Good },
        { GameModeModifier.IncreasedTimeBetweenWaves, ModifierQuality.Good },
        { GameModeModifier.BossesGoTo5, ModifierQuality.Good },
        { GameModeModifier.CanUnlockAllLoadouts, ModifierQuality.Good },

        { GameModeModifier.StartWith2Lives, ModifierQuality.Bad },
        { GameModeModifier.IncreasedDamage, ModifierQuality.Bad },
        { GameModeModifier.ReducedLoot, ModifierQuality.Bad },
        { GameModeModifier.ReducedTimeBetweenWaves, ModifierQuality.Bad },
        { GameModeModifier.StartingWavesIncreasedZombies, ModifierQuality.Bad },
        { GameModeModifier.BossExtraHealthAndAggression, ModifierQuality.Bad },
        { GameModeModifier.VanDoesntSpawn, ModifierQuality.Bad },
        { GameModeModifier.BossesGoTo3, ModifierQuality.Bad },
        { GameModeModifier.CapLoadoutAtTier2, ModifierQuality.Bad }
    };

    /// <summary>
    /// The multiplayer check runs before the quality lookup, so these three are looked up in
    /// ModifierQualities only in single player.
    /// </summary>
    private static readonly HashSet<GameModeModifier> LivesModifiers = new HashSet<GameModeModifier>
    {
        GameModeModifier.StartWith2Lives,
        GameModeModifier.StartWith3Lives,
        GameModeModifier.StartWith5Lives
    };

    [SerializeField] private RectTransform layoutTransform = null;
    [SerializeField] private TMP_Text titlePrefab = null;
    [SerializeField] private TMP_Text textPrefab = null;
    /// <summary>
    /// Each of these arrays is indexed by an enum cast to int; for example, a Difficulty whose
    /// value is 2 reads difficultyTitleColor[2], so each array needs more entries than the highest
    /// value of its enum.
    /// </summary>
    [SerializeField] private Color[] modifierQualityColor;
    [SerializeField] private Color[] difficultyTitleColor;
    [SerializeField] private Color[] waveModeTitleColor;

    /// <summary>
    /// Holds every row created by Spawn so that Clear can destroy them on the next Show.
    /// </summary>
    private readonly List<GameObject> spawnedTexts = new List<GameObject>();


    public void Show(GameModeOption gameModeOption)
    {
        // Without this, rows from an earlier Show would remain alongside the new ones.
        Clear();
        PopulateWith(gameModeOption);
        gameObject.SetActive(true);
    }

    private void PopulateWith(GameModeOption gameModeOption)
    {
        WaveMode waveMode = GameModeUtils.GetWaveMode(gameModeOption);
        string waveModeTrans = GameModeUtils.GetWaveModeTranslation(gameModeOption);
        Difficulty difficulty = GameModeUtils.GetDifficulty(gameModeOption);
        string difficultyTrans = GameModeUtils.GetDifficultyTranslation(gameModeOption);

        // Rows appear in spawn order under layoutTransform, so titles and their modifiers must be
        // spawned in this sequence.
        SpawnTitle($"{waveModeTrans}:", waveModeTitleColor[(int)waveMode]);
        List<GameModeModifier> waveModifiers = GameModeModifiers.GetWaveModifiers(gameModeOption);
        SpawnModifierTexts(waveModifiers);
        SpawnTitle($"{difficultyTrans}:", difficultyTitleColor[(int)difficulty]);
        List<GameModeModifier> difficultyModifiers = GameModeModifiers.GetDifficultyModifiers(gameModeOption);
        SpawnModifierTexts(difficultyModifiers);
    }

    private void SpawnModifierTexts(List<GameModeModifier> modifiers)
    {
        foreach (GameModeModifier modifier in modifiers)
            // lives is a special modifier not shown in multiplayer
            if (LivesModifiers.Contains(modifier) && MultiplayerController.instance.IsMultiplayer)
                continue;
            else
            {
                // The modifier's enum name is used as the translation tag, so IncreasedDamage is
                // looked up as "IncreasedDamage", with ". " placed in front.
                string modifierText = ". " + TranslationController.instance.GetTranslatedTagged(modifier.ToString());
                ModifierQuality modifierQuality = ModifierQualities[modifier];
                SpawnText(modifierText, modifierQualityColor[(int)modifierQuality]);
            }
    }

    private void SpawnTitle(string text, Color color)
    {
        Spawn(titlePrefab, text, color);
    }

    private void SpawnText(string text, Color color)
    {
        Spawn(textPrefab, text, color);
    }

    private void Spawn(TMP_Text prefab, string text, Color color)
    {
        TMP_Text spawnedText = Instantiate(prefab, layoutTransform);
        spawnedText.text = text;
        spawnedText.color = color;
        spawnedTexts.Add(spawnedText.gameObject);
    }

    private void Clear()
    {
        // Unity's Destroy takes effect at the end of the frame, but the list is emptied at once,
        // so the next Show starts a fresh list.
        foreach (GameObject obj in spawnedTexts)
            Destroy(obj);
        spawnedTexts.Clear();
    }

    internal void Close()
    {
        // Only hides the panel; the spawned rows stay until the next Show clears them.
        gameObject.SetActive(false);
    }
}
