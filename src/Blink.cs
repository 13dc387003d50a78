/*
 * Blinks the object by turning its renderer off for 0.4 seconds after every 0.8 seconds shown.
 */
using UnityEngine;

public class Blink : MonoBehaviour {
	private Vector3 newSize;
	private float timer = 0.8f;
	private bool isVisible = true;
	
	// Use this for initialization
	void Start () {
		newSize = gameObject.transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		timer -= Time.deltaTime;
		
		if (isVisible && timer < 0){
			isVisible = false;
			timer = 0.4f;
			gameObject.renderer.enabled = isVisible;
			newSize.x += 0.1f;
			newSize.y += 0.1f;
		}
		
		// Both checks can pass in one frame only if the timer is negative again, and the reset to
		// 0.4 prevents that.
		if (!isVisible && timer < 0) {
			isVisible = true;
			timer = 0.8f;
			gameObject.renderer.enabled = isVisible;
			
		}
	}
}
