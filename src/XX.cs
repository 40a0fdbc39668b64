using UnityEngine;

public static class XX
{
	/// <summary>
	/// The point on the ground plane.
	/// </summary>
	public static Vector2 xz(Vector3 point)
	{
		return new Vector2(point.x, point.z);
	}

	/// <summary>
	/// The ground point (x, y) as (x, 0, y).
	/// </summary>
	public static Vector3 x0y(this Vector2 point)
	{
		return new Vector3(point.x, 0, point.y);
	}
}
