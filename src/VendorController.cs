using Maths.Box;
using UnityEngine;

public class VendorController : MonoBehaviour
{
	public static VendorController Instance { get; private set; }

	[SerializeField]
	VendorVan van;

	public VendorVan Van => van;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// A point within distance of the van is moved straight out onto that distance from its nearest
	/// side, its height kept; any other point is returned as it is.
	/// </summary>
	public Vector3 MovePointAwayFromVan(Vector3 point, float distance)
	{
		Box2D box = Van.BoxObstacle.GetBox2D().AddPadding(distance);
		PointIntersection intersection = PointIntersection.Between(box, XX.xz(point));
		return intersection.Exists ? point + intersection.edgeFacingVector.x0y() : point;
	}
}
