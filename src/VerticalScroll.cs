/*
 * Drags a content Transform vertically with the first touch and eases it back between a top and a
 * bottom snap point once dragging stops. Enabling it finds the drag area, turns on a shared scroll
 * camera and places it by this object's name. Disabling turns that camera off. ShowGameObject
 * starts a coroutine that scrolls an object toward the drag area in steps of fixed size.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class VerticalScroll : MonoBehaviour {

	Vector3 snapVelocity;

	public GameObject ScrollCamera;

	public Transform Target;

	public Transform TopSnap;

	public Transform BottomSnap;

	public float ScrollCameraSize;
	
	public float offSet;

	private float translation;

	private float MinTranslation = 0.5f;

    private BoxCollider2D DragArea;
    
    void Start() 
	{
		if (TopSnap == null)
		{
			TopSnap = transform.FindChild("Top Snap Point");
		}
		
		if (BottomSnap == null)
		{
			BottomSnap = transform.FindChild("Bottom Snap Point");
		}
		
		// DragArea is set in OnEnable, which Unity runs before Start. The top snap sits
		// childCount*offSet above the bottom snap, less the drag area's height; for example, 10
		// children with offSet 1, a bottom y of 2 and a height of 5 put it at 7.
		TopSnap.transform.localPosition = new Vector3(0, (Target.childCount * offSet) + BottomSnap.localPosition.y - DragArea.size.y);
	}
	
	void Update() 
	{	
		// && binds tighter than ||, so either scrolling flag together with a moving first touch
		// drags the content.
		if (MenuEvents.IsScrolling  && Input.touchCount>0 
		    && Input.touches[0].phase == TouchPhase.Moved || 
		    MenuEvents.IsVerticalScrolling && Input.touchCount>0 
		    && Input.touches[0].phase == TouchPhase.Moved)
		{
			Vector2 TouchPos = Input.GetTouch(0).position;
			
			MenuEvents.MouseWP = Camera.main.ScreenToWorldPoint (new Vector3(TouchPos.x, TouchPos.y)) ;

     		// Per-frame world-space y change; storing the new point afterwards keeps each delta
     		// relative to the previous frame.
     		translation = MenuEvents.MouseWP.y - MenuEvents.OldMouseWP.y;

            Target.Translate(Vector2.up * translation);
            
			MenuEvents.OldMouseWP = MenuEvents.MouseWP;
		} 
		else if (Target.position.y > TopSnap.position.y)
		{			
			
			translation = 0;
			// Past the top snap while not dragging, the content eases back over about 0.2 seconds;
			// both snap branches share snapVelocity.
			Target.position = Vector3.SmoothDamp(Target.position, TopSnap.position, ref snapVelocity, 0.2f);
		}
		else if (Target.position.y < BottomSnap.position.y )
		{			

			translation = 0;
			Target.position = Vector3.SmoothDamp(Target.position, BottomSnap.position, ref snapVelocity, 0.2f);
		}
	}
	
	void OnMouseDown()
	{
		MenuEvents.IsVerticalScrolling = true;

        Vector2 MousePos = Input.mousePosition;


        // Seeding MouseWP and OldMouseWP at press time makes the first Moved frame measure from
        // the press rather than a stale point.
        MenuEvents.MouseWP = Camera.main.ScreenToWorldPoint (new Vector3(MousePos.x , MousePos.y) ) ;
     		
		MenuEvents.OldMouseWP = MenuEvents.MouseWP;
	}
	
	void OnMouseUp()
	{
		MenuEvents.IsVerticalScrolling = false;
	}
	
	void OnEnable()
	{
		DragArea = transform.FindChild("Drag Area").GetComponent<BoxCollider2D>();
		
		ScrollCamera.SetActive(true);
		
		ScrollCamera.GetComponent<ScrollCamera>().SetDrawCollider(DragArea);
		
		ScrollCamera.GetComponent<Camera>().orthographicSize = ScrollCameraSize;

		// Camera placement and culling mask are chosen by object name; any other name keeps the
		// camera's current position and mask. 4096 is layer bit 12 and 32 is bit 5.
		switch (gameObject.name)
		{
		case "Achievements Container":
			ScrollCamera.transform.position = new Vector3(0.0f, 0.0f, 0.0f);
			ScrollCamera.GetComponent<Camera>().cullingMask = 4096;
			break;
		case "Tab 3 Content":
			ScrollCamera.transform.position = new Vector3(-3.0f, -0.51f, 0.0f);
			ScrollCamera.GetComponent<Camera>().cullingMask = 4096 + 32;
			break;
		case "Quick Shop":
			ScrollCamera.transform.position = new Vector3(4.52f, -0.5f, 0.0f);
			ScrollCamera.GetComponent<Camera>().cullingMask = 4096;
			break;
		default :
			break;
		}
	}
	
	void OnDisable()
	{
        if (ScrollCamera != null)
        {
            ScrollCamera.SetActive(false);
        }
	}
	public void ShowGameObject(GameObject Show)
	{
		// World y distance from the drag area to the object; its sign picks the direction
		// Translate moves the content.
		translation = (DragArea.transform.position - Show.transform.position).y;
        StartCoroutine(Translate());
	}
	
	IEnumerator Translate()
	{
	
		// Moves 0.5 per frame until less than 0.5 remains; a distance of 1.7 takes three steps and
		// leaves 0.2 unscrolled.
		while (Mathf.Abs(translation)> MinTranslation)
		{
			if (translation < 0)
			{
				translation += MinTranslation;
				
				Target.Translate(-MinTranslation * Vector2.up);
			}
			else if (translation > 0)
			{
				translation -= MinTranslation;
				
				Target.Translate(MinTranslation * Vector2.up);
			}
                
			yield return new WaitForEndOfFrame();
		}
		
	}
}
