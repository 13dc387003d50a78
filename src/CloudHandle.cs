/*
 * After Awake it waits 0.1 seconds, runs Translatable.Init, and then destroys its GameObject.
 */
using UnityEngine;

public class CloudHandle : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		Invoke("FakeAwake", 0.1f);
	}

	private void FakeAwake () {
		Translatable.Init();
		Destroy(this.gameObject);
	}
}
