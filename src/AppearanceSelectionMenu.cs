/*
 * Switches the menu to its palette tab by hiding the colour-set tab's object and then showing the
 * palette tab's object.
 */
using UnityEngine;

public class AppearanceSelectionMenu : MonoBehaviour
{
    [SerializeField]
    private GameObject paletteTab;
    [SerializeField]
    private ColorSetSelector colorSetTab;

    public void ShowPaletteTab()
    {
        colorSetTab.gameObject.SetActive(false);
        paletteTab.SetActive(true);
    }
}
