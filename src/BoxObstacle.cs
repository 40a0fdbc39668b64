using Maths.Box;
using UnityEngine;

/// <summary>
/// An obstacle's box footprint on the ground.
/// </summary>
public class BoxObstacle : MonoBehaviour
{
	/// <summary>
	/// Width (local x) and length (local z).
	/// </summary>
	[SerializeField]
	Vector2 size;

	/// <summary>
	/// Placed and turned about the vertical axis by the transform.
	/// </summary>
	public Box2D GetBox2D()
	{
		return new Box2D
		{
			center = XX.xz(transform.position),
			halfSize = size * 0.5f,
			right = XX.xz(transform.rotation * Vector3.right)
		};
	}
}
