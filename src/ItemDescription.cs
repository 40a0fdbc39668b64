using UnityEngine;

/// <summary>
/// The item description popup that loadout rows are handed.
/// </summary>
public class ItemDescription : MonoBehaviour
{
}
