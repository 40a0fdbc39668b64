/*
 * Shows a popup for picking a color from one of several palette panels, chosen by ColorPaletteID.
 * Show keeps only the chosen panel active, hands it the selection menu and the color slot index,
 * and sizes the popup to fit that panel. The close button calls Hide, which only deactivates the
 * popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class AppearancePalettesMenu : MonoBehaviour
{
    #region [SERIALIZED FIELDS]
    [SerializeField]
    private TMPro.TMP_Text headerText;
    [SerializeField]
    private AppearanceSelectionMenu appearanceSelectionMenu;
    [SerializeField]
    private ColorSetSelector colorSetSelector;
    [SerializeField]
    private Button closeButon;

    [SerializeField]
    private AppearancePalette[] palettes;
    #endregion

    #region [PRIVATE FIELDS]
    /// <summary>
    /// Added to the active palette's size, so a 300x200 palette gives a 310x245 popup.
    /// </summary>
    private static readonly Vector2 PalettePadding = new Vector2(10f, 45f);
    private int targetColorIndex;
    #endregion

    #region [INITIALIZATION]
    private void Awake()
    {
        closeButon.onClick.AddListener(Hide);
    }
    #endregion

    #region [SELECTABLE SECTION]
    public void Show(string titleText, ColorPaletteID paletteID, int targetColorIndex)
    {
        this.targetColorIndex = targetColorIndex;
        // Switching IDs would otherwise leave the previous panel visible.
        HideAllPalettes();
        headerText.text = titleText;
        appearanceSelectionMenu.ShowPaletteTab();

        // The array order must match the ColorPaletteID values, and an ID past the array's end
        // throws.
        var activePalette = this.palettes[(int)paletteID];
        activePalette.gameObject.SetActive(true);
        activePalette.Initialize(this.appearanceSelectionMenu, targetColorIndex);
        (transform as RectTransform).sizeDelta = (activePalette.transform as RectTransform).sizeDelta + PalettePadding;
    }

    private void HideAllPalettes()
    {
        foreach (AppearancePalette palette in this.palettes)
        {
            palette.gameObject.SetActive(false);
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
    #endregion
}
