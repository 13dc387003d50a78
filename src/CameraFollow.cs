/*
 * Copies the target's x and y each LateUpdate, after every Update has moved it, keeping its own z.
 * The target defaults to the main camera.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
	public Transform target;

	// Use this for initialization
	void Start ()
	{
		if(target == null)
		{
			target = Camera.main.transform;
		}
	}
	
	void LateUpdate()
	{
		Vector3 pos = new Vector3(target.position.x, target.position.y, transform.position.z);
		transform.position = pos;
	}
}
