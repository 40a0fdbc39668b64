using UnityEngine;

/// <summary>
/// The colour-set tab of AppearanceSelectionMenu.
/// </summary>
public class ColorSetSelector : MonoBehaviour
{
}
