using UnityEngine;

public class TestManager : MonoBehaviour {
	// Use this for initialization
	void Awake () {
		// Translations must be ready before other scripts read them in Start.
		Translatable.Init();
	}
	
	// Update is called once per frame
	void Update () {
	}
}
