using UnityEngine;

public class TestBrainStart : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// The body stays kinematic for 2.5 seconds, then physics takes over.
		Invoke("StartBrain", 2.5f);
	}

	// Update is called once per frame
	void Update () {
	
	}

	private void StartBrain(){
		rigidbody2D.isKinematic = false;
	}
}
