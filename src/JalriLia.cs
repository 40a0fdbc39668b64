using UnityEngine;

public class JalriLia : MonoBehaviour
{
	public void SwitchJalriLia()
	{
		base.enabled = !base.enabled;
		// Set after the toggle, so physics is paused exactly while this component is enabled.
		this.targetBody.isKinematic = base.enabled;
	}

	public void Update()
	{
		Vector3 zero = Vector3.zero;
		float num = this.speed;
		if (DebugController.GetKey(KeyCode.W))
		{
			zero.z += 1f;
		}
		if (DebugController.GetKey(KeyCode.S))
		{
			zero.z -= 1f;
		}
		if (DebugController.GetKey(KeyCode.A))
		{
			zero.x -= 1f;
		}
		if (DebugController.GetKey(KeyCode.D))
		{
			zero.x += 1f;
		}
		if (DebugController.GetKey(KeyCode.Space))
		{
			zero.y += 1f;
		}
		if (DebugController.GetKey(KeyCode.LeftControl))
		{
			zero.y -= 1f;
		}
		if (DebugController.GetKey(KeyCode.LeftShift))
		{
			num *= 4f;
		}
		// Input isn't normalized: W+D moves about 1.41 times faster; Shift turns speed 10 into 40.
		base.transform.position += num * Time.deltaTime * base.transform.TransformDirection(zero);
	}

	public Rigidbody targetBody;

	public float speed = 10f;
}
