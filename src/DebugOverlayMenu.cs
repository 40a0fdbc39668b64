using UnityEngine;

/// <summary>
/// Base of the debug menus.
/// </summary>
public abstract class DebugOverlayMenu : MonoBehaviour
{
	public abstract void Open();

	public abstract void Close();
}
