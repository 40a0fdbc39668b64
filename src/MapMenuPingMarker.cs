/*
 * Shows or hides a map ping marker's image and sets its tint, caching visibility so repeated calls
 * with the same state do nothing.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Serialization;

public class MapMenuPingMarker : MonoBehaviour
{
	[SerializeField] Image image;

	[field: SerializeField]
	public RectTransform RectTransform { get; private set; }

	public void SetVisible(bool visible)
	{
		if (this.visible == visible)
			return;

		this.visible = visible;
		image.enabled = visible;
	}

	public void SetColor(Color color) => image.color = color;

	/// <summary>
	/// Starts true, so SetVisible(true) before any hide leaves image.enabled untouched.
	/// </summary>
	bool visible = true;
}
