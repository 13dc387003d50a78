using UnityEngine;

public class magnet_around : MonoBehaviour {

public Transform target;
Vector3 axis = new Vector3(0.0f, 0.0f, 1.0f);
[Range(1.0f, 20.0f)]
public float Speed = 2.0f;

	// Update is called once per frame
	void Update () {
		// Speed is in degrees per frame, so the spin rate follows the frame rate.
		transform.RotateAround(target.position, axis, Speed);		
	}
}
