/*
 * Slides a window in on enable: it jumps 15 units off to one side, overshoots its rest position by
 * OffLap, then eases back. The back button stays disabled for one second, which is when
 * StopAnimating ends the motion. Closing the window early restores the button at once. MenuEvents
 * is preferred over GameEvents whenever it exists.
 */
using UnityEngine;
using System.Collections;

public class WindowAnimation : MonoBehaviour {
	
	[Range(0f,1f)]
	public float Slow = 0.125f;
	
	[Range(0.5f,2)]
	public float OffLap = 1;
	
	float distance = 15.0f;
	
	public Enums.Direction StartPoint;
	
	bool throwBack;
	
	bool isAnimating;

	Transform myTransform;
	
	Vector3 startPosition;
	
	Vector3 tempPosition;

	Vector3 velocity;

	Vector3 velocity2;
		
	void OnEnable()
	{
		isAnimating = true;

		throwBack = false;

		myTransform = transform;

		if (MenuEvents.instance != null)
		{		
			MenuEvents.instance.BackButtonDisabled = true;
		}
		else if (GameEvents.instance != null)
		{
			GameEvents.instance.BackButtonDisabled = true;
		}

		// The rest position is captured only while it is still zero, so later enables return to
		// the first position recorded rather than to the shifted one.
		if (startPosition == Vector3.zero)
		{
			startPosition = new Vector3(myTransform.localPosition.x,myTransform.localPosition.y , myTransform.localPosition.z);
		}
		
		switch (StartPoint){

		case Enums.Direction.Left:
			// Starts 15 units to the left; tempPosition lies OffLap past the rest point on the
			// right, giving the overshoot before settling.
			myTransform.Translate(Vector3.right * -distance);

			tempPosition = new Vector3(startPosition.x + OffLap ,startPosition.y , startPosition.z);
			
			break;
			
		case Enums.Direction.Right:
			myTransform.Translate(Vector3.right * distance);
			tempPosition = new Vector3(startPosition.x - OffLap ,startPosition.y , startPosition.z);
			break;
			
		case Enums.Direction.Up:
			myTransform.Translate(Vector3.up * distance);
			tempPosition = new Vector3(startPosition.x ,startPosition.y - OffLap , startPosition.z);
			break;
			
		case Enums.Direction.Down:
			myTransform.Translate(Vector3.up * -distance);
			tempPosition = new Vector3(startPosition.x ,startPosition.y + OffLap , startPosition.z);
			break;
		default:
			myTransform.Translate(Vector3.up * distance);
			break;
		}

		// After one second the animation stops moving and the back button is released.
		StartCoroutine(StopAnimating());
	}	
	
	void Update()
	{
		if (isAnimating)
		{
			if (!throwBack){
				myTransform.localPosition = Vector3.SmoothDamp(myTransform.localPosition, tempPosition , ref velocity , Slow);
				
				// Within 0.1 of the overshoot point, the window switches to easing toward
				// startPosition with its own velocity.
				if (Vector3.Distance(myTransform.localPosition, tempPosition) < 0.1f)
				{
					throwBack = true;
				}
			}
			else 
			{
				myTransform.localPosition = Vector3.SmoothDamp(myTransform.localPosition, startPosition , ref velocity2 , Slow);
			}
		}
	}

	// A window closed before its second is up gives the back button back at once.
	void OnDisable()
	{
		if (isAnimating)
		{
			if (MenuEvents.instance != null)
			{
				MenuEvents.instance.BackButtonDisabled = false;
			}
			else if (GameEvents.instance != null)
			{
				GameEvents.instance.BackButtonDisabled = false;
			}
		}
	}

	IEnumerator StopAnimating()
	{					
		yield return new WaitForSeconds(1);
		isAnimating = false;
		
		if (MenuEvents.instance != null)
		{
			MenuEvents.instance.BackButtonDisabled = false;
		}
		else if (GameEvents.instance != null)
		{
			GameEvents.instance.BackButtonDisabled = false;
		}
	}

}
