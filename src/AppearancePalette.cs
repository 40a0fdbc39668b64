using UnityEngine;

/// <summary>
/// One value a palette, in the order of AppearancePalettesMenu's palettes.
/// </summary>
public enum ColorPaletteID
{
    Skin,
    Hair,
    Clothes
}

public class AppearancePalette : MonoBehaviour
{
    public AppearanceSelectionMenu Menu { get; private set; }
    public int TargetColorIndex { get; private set; }

    /// <summary>
    /// Sets which selection menu and which colour of the appearance this palette serves.
    /// </summary>
    public void Initialize(AppearanceSelectionMenu menu, int targetColorIndex)
    {
        Menu = menu;
        TargetColorIndex = targetColorIndex;
    }
}
