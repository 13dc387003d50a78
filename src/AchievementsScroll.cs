/*
 * Scrolls the achievement list up and down by touch drag, with inertia and snap-back. OnMouseDown
 * sets the shared MenuEvents.IsScrolling flag and the starting world point. While the flag holds,
 * Update moves the container by each frame's change in world y. After release, the last change
 * coasts and shrinks by deltaTime each frame, and the container eases back once it passes the top
 * or bottom snap point. Enabling turns on the scroll camera with this object's drag area, and
 * disabling turns it off.
 */
using UnityEngine;

public class AchievementsScroll : MonoBehaviour {
	public GameObject ScrollCamera;
	public GameObject ScrollContainer;
	public GameObject TopSnapPoint;
	public GameObject BottomSnapPoint;
	private float translation = 0;
	private Vector3 velocity = Vector3.zero;
	/// <summary>
	/// Kept apart from velocity so the top and bottom SmoothDamp eases each keep their own speed.
	/// </summary>
	private Vector3 velocity2 = Vector3.zero;
	private Transform achievementsTransform;
	private GameObject[] achievementButtons;

	// Use this for initialization
	void Start () {
		achievementsTransform = ScrollContainer.transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(MenuEvents.IsScrolling && Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Moved){
			Vector2 touchPosition = Input.GetTouch(0).position;
			MenuEvents.MouseWP = Camera.main.ScreenToWorldPoint(touchPosition);
			// Translation keeps the last frame's change so the release branch can coast with it.
			translation = MenuEvents.MouseWP.y - MenuEvents.OldMouseWP.y;
			achievementsTransform.Translate(Vector2.up * translation);
			MenuEvents.OldMouseWP = MenuEvents.MouseWP;
		}
		else{
			if(Mathf.Abs(translation) > 0.1f){
				if(translation < 0){
					// The change decays toward zero; at 60 fps a 0.5 change loses about 0.017 per
					// frame and stops within 0.1.
					translation += Time.deltaTime;
				}
				else if(translation > 0){
					translation -= Time.deltaTime;
				}
				achievementsTransform.Translate(Vector2.up * translation);
			}
			if(achievementsTransform.position.y > TopSnapPoint.transform.position.y){
				// Coasting is cancelled at the edge so it cannot push against the ease back.
				translation = 0;
				achievementsTransform.position = Vector3.SmoothDamp(achievementsTransform.position, TopSnapPoint.transform.position, ref velocity, 0.2f);
			}
			else if(achievementsTransform.position.y < BottomSnapPoint.transform.position.y){
				translation = 0;
				achievementsTransform.position = Vector3.SmoothDamp(achievementsTransform.position, BottomSnapPoint.transform.position, ref velocity2, 0.2f);
			}
		}
	}

	void OnMouseDown(){
		MenuEvents.IsScrolling = true;
		Vector2 mousepos = Input.mousePosition;
		MenuEvents.MouseWP = Camera.main.ScreenToWorldPoint(mousepos);
		MenuEvents.OldMouseWP = MenuEvents.MouseWP;
	}

	void OnMouseUp(){
		MenuEvents.IsScrolling = false;
	}

	void OnEnable(){
		this.ScrollCamera.SetActive(true);
		this.ScrollCamera.GetComponent<ScrollCamera>().SetDrawCollider(transform.FindChild("Drag Area").GetComponent<BoxCollider2D>());
		this.ScrollCamera.GetComponent<Camera>().orthographicSize = 3.5f;
	}
	void OnDisable(){
		if(this.ScrollCamera != null)
		this.ScrollCamera.SetActive(false);
	}
}
