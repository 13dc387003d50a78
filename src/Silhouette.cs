/*
 * Shows the current character's silhouette in a spinning trail that falls from above the main
 * camera.
 */
using UnityEngine;

public class Silhouette : MonoBehaviour {

public Sprite[] sprites;

public ParticleSystem TrailSmoke;

	// Use this for initialization
	void Start () {
		// The cast enum ID indexes sprites, so the array must hold one sprite per character in
		// enum order.
		transform.FindChild ("Silhouette Sprite").GetComponent<SpriteRenderer>().sprite = sprites[(int)GameInfo.CurrentCharacter.ID];
	
		TrailSmoke.Play();
		
		// Parenting to the camera first makes the next local position camera-relative: 40 units
		// up, keeping the object's z.
		transform.parent = Camera.main.transform;

		Vector3 WP = new Vector3(0 , 40, transform.position.z);
	
		transform.localPosition = WP;
	}
	
	// Update is called once per frame
	void Update () {
		// Falls 9 world units per second, independent of frame rate.
		transform.Translate(Vector2.up * -9 * Time.deltaTime);
		
		transform.FindChild ("Silhouette Sprite").Rotate(Vector3.forward * Time.deltaTime * 1000);
	}
}
