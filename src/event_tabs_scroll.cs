/*
 * Scrolls event tabs horizontally as an endless loop by moving snap points from one end of the
 * list to the other whenever the selection nears an end. Enabling it turns on and positions the
 * shared scroll camera, then widens its culling mask one second later. SetSnapPoint steps the
 * selection by a delta and reports the chosen tab to MenuEvents.
 */
using UnityEngine;
using System.Collections;

public class event_tabs_scroll : HorizontalScroll<event_tabs_scroll> {
				
	public GameObject ScrollCamera;
	
	public float ScrollCameraSize;
	
	BoxCollider2D DragArea;

    public float DeltaDistance = 45;
	
	public void OnEnable()
	{		
		DragArea = transform.FindChild("Bunding Box").GetComponent<BoxCollider2D>();
		
		ScrollCamera.SetActive(true);
		
		ScrollCamera.GetComponent<ScrollCamera>().SetDrawCollider(DragArea);
		
		ScrollCamera.GetComponent<Camera>().orthographicSize = ScrollCameraSize;

		ScrollCamera.GetComponent<Camera>().cullingMask = 4096;

		ScrollCamera.transform.position = transform.FindChild("Bunding Box").position;
		
		// The mask starts at layer 12 only and gains layer 5 after one second.
		StartCoroutine(SetScrollCameraMask());
	}
	
	IEnumerator SetScrollCameraMask()
	{
		yield return new WaitForSeconds(1f);

		ScrollCamera.GetComponent<Camera>().cullingMask = 4096 + 32;
	}
	
	void OnDisable()
	{
		ScrollCamera.SetActive(false);
	}

	public override void Init ()
	{
		base.Init();
		
		// Starts on the fourth snap point, so at least four are required.
		closestSnapPoint = snapPoints[3];
		// The short delay runs the first selection and event content setup after initialization
		// has finished.
		Invoke("SelectSnapPointFirstTime", 0.01f);
	}

	public void SetSnapPoint (int delta)
	{
		mode = ScrollMode.Button;
		
		if (closestSnapPoint == null)
		{
			closestSnapPoint = GetClosestSnapPoint();
		}
		
		// tmpIndex + delta must stay within the list; CheckCenterSnapPoint then rotates the list
		// so the selection moves back toward the middle.
		int tmpIndex = snapPoints.IndexOf(closestSnapPoint);

		tmpIndex += delta;

		closestSnapPoint = snapPoints[tmpIndex];
		
		CheckCenterSnapPoint(tmpIndex);		
		
		MenuEvents.instance.OnEventTabClicked(closestSnapPoint.transform.parent.gameObject);
	}
	
	public override void OnStopMoving ()
	{
		if (closestSnapPoint == null)
			closestSnapPoint = GetClosestSnapPoint ();

		CheckCenterSnapPoint(snapPoints.IndexOf(closestSnapPoint));
	}
	
	/// <summary>
	/// With 9 points, an index below 3 moves the last three points to the front, each shifted
	/// DeltaDistance left; an index above 5 moves the first three to the back, each shifted right.
	/// </summary>
	protected void CheckCenterSnapPoint(int Index)
	{
		int snapPointsCount = snapPoints.Count;

		if (Index < snapPointsCount/3)
		{
			for (int i = 0 ; i < snapPointsCount /3 ; i++)
			{
                snapPoints[snapPointsCount - 1].transform.parent.position -= new Vector3(DeltaDistance, 0.0f, 0.0f);
				snapPoints.Insert(0, snapPoints[snapPointsCount - 1]);
				// After the insert the list is one longer, so the old last item now sits at index
				// snapPointsCount.
				snapPoints.RemoveAt(snapPointsCount);
			}
		}
		else if (Index > snapPointsCount*2/3 - 1)
		{
			for (int i = 0 ; i < snapPointsCount /3 ; i++)
			{
                snapPoints[0].transform.parent.position += new Vector3(DeltaDistance, 0.0f, 0.0f);
				snapPoints.Add(snapPoints[0]);
				snapPoints.RemoveAt(0);
			} 
		}				
	}
	

	internal void SelectSnapPoint(GameObject Tab)
	{	
		foreach(GameObject tmpGO in snapPoints)		
		{
			// Each tab's second child shrinks to 0.75 and the chosen tab's grows to 0.9, so
			// exactly one stands out.
			tmpGO.transform.parent.GetChild(1).transform.localScale = new Vector3(0.75f , 0.75f , 0.75f);
		}
			
		Tab.transform.GetChild(1).transform.localScale = new Vector3(0.9f , 0.9f , 0.9f);
	}
	
	void SelectSnapPointFirstTime()
	{		
		SelectSnapPoint(ScrollContainer.transform.GetChild(3).gameObject);

		UIManagerMenu.instance.SetEventContent(0);
	}
}
