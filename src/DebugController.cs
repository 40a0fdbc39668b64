using UnityEngine;

public static class DebugController
{
	/// <summary>
	/// Whether the key is held, for the debug tools.
	/// </summary>
	public static bool GetKey(KeyCode key)
	{
		return Input.GetKey(key);
	}
}
