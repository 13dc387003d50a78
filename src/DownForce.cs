using UnityEngine;

/// <summary>
/// While enabled, presses the car's frame down along its own up axis, harder the faster it goes.
/// AiCarController switches it with downForceActive.
/// </summary>
public class DownForce : MonoBehaviour
{
	public float Force = 1f;

	void FixedUpdate()
	{
		rigidbody2D.AddForce(-transform.up * rigidbody2D.velocity.magnitude * Force);
	}
}
