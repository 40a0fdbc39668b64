using UnityEngine;

/// <summary>
/// The vendor's van.
/// </summary>
public class VendorVan : MonoBehaviour
{
	[SerializeField]
	BoxObstacle boxObstacle;

	public BoxObstacle BoxObstacle => boxObstacle;
}
