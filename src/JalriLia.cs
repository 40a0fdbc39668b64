/*
 * Moves this object freely with keyboard input while enabled, and the toggle keeps the target
 * rigidbody kinematic during that time.
 */
using UnityEngine;

public class JalriLia : MonoBehaviour
{
	public void SwitchJalriLia()
	{
		base.enabled = !base.enabled;
		// Runs after the flip, so the body is kinematic exactly while flying.
		this.targetBody.isKinematic = base.enabled;
	}

	public void Update()
	{
		Vector3 direction = Vector3.zero;
		float currentSpeed = this.speed;
		if (DebugController.GetKey(KeyCode.W))
		{
			direction.z += 1f;
		}
		if (DebugController.GetKey(KeyCode.S))
		{
			direction.z -= 1f;
		}
		if (DebugController.GetKey(KeyCode.A))
		{
			direction.x -= 1f;
		}
		if (DebugController.GetKey(KeyCode.D))
		{
			direction.x += 1f;
		}
		if (DebugController.GetKey(KeyCode.Space))
		{
			direction.y += 1f;
		}
		if (DebugController.GetKey(KeyCode.LeftControl))
		{
			direction.y -= 1f;
		}
		if (DebugController.GetKey(KeyCode.LeftShift))
		{
			currentSpeed *= 4f;
		}
		// The direction is local and not normalized, so W+D moves about 1.41 times faster; with
		// Shift that becomes 40 units per second.
		base.transform.position += currentSpeed * Time.deltaTime * base.transform.TransformDirection(direction);
	}

	public Rigidbody targetBody;

	public float speed = 10f;
}
