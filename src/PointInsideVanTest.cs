/*
 * Editor gizmo that tests whether this object's XZ position lies inside the van's box padded by
 * depenetrateDistance, drawing a red or green sphere, a cyan line along the edge-facing vector
 * and, when inside, a yellow cube where MovePointAwayFromVan would place the point.
 */
using Maths.Box;
using UnityEngine;

public class PointInsideVanTest : MonoBehaviour
{
	[SerializeField]
	float depenetrateDistance;

    public void OnDrawGizmos()
	{
		if (VendorController.Instance == null) { return; }
		if (VendorController.Instance.Van == null) { return; }

		Box2D box = VendorController.Instance.Van.BoxObstacle.GetBox2D();
		box = box.AddPadding(depenetrateDistance);

		var checkingPoint = XX.xz(this.transform.position);
		var pointIntersection = PointIntersection.Between(box, checkingPoint);

		Gizmos.color = pointIntersection.Exists ? Colors.red : Colors.green;
		Gizmos.DrawWireSphere(this.transform.position, 0.5f);

		Gizmos.color = Colors.cyan;
		Gizmos.DrawLine(this.transform.position, this.transform.position + pointIntersection.edgeFacingVector.x0y());

		if (pointIntersection.Exists)
		{
			Vector3 newPosition = VendorController.Instance.MovePointAwayFromVan(this.transform.position, depenetrateDistance);

			Gizmos.color = Colors.yellow;
			Gizmos.DrawWireCube(newPosition, Vector3.one * 0.1f);
		}
	}
}
