using UnityEngine;

namespace Maths.Box
{
	/// <summary>
	/// A box on the ground plane, in (x, z) coordinates.
	/// </summary>
	public struct Box2D
	{
		public Vector2 center;
		public Vector2 halfSize;
		/// <summary>
		/// The box's own x axis, a unit vector: its rotation about the vertical axis.
		/// </summary>
		public Vector2 right;

		public Vector2 Forward => new Vector2(-right.y, right.x);

		/// <summary>
		/// The box grown by distance on every side.
		/// </summary>
		public Box2D AddPadding(float distance)
		{
			Box2D padded = this;
			padded.halfSize += new Vector2(distance, distance);
			return padded;
		}
	}

	public struct PointIntersection
	{
		public bool Exists;
		/// <summary>
		/// From the point straight out to the box's nearest edge; zero when the point is outside.
		/// </summary>
		public Vector2 edgeFacingVector;

		public static PointIntersection Between(Box2D box, Vector2 point)
		{
			Vector2 offset = point - box.center;
			float x = Vector2.Dot(offset, box.right);
			float y = Vector2.Dot(offset, box.Forward);
			float toSide = box.halfSize.x - Mathf.Abs(x);
			float toEnd = box.halfSize.y - Mathf.Abs(y);
			if (toSide < 0 || toEnd < 0)
			{
				return new PointIntersection();
			}

			return new PointIntersection
			{
				Exists = true,
				edgeFacingVector = toSide < toEnd ? box.right * (Mathf.Sign(x) * toSide) : box.Forward * (Mathf.Sign(y) * toEnd)
			};
		}
	}
}
