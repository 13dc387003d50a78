using UnityEngine;

/// <summary>
/// Slides the logo off to y = 15, or back in with an overshoot of OffLap below its start before
/// settling.
/// </summary>
public class LogoAnimation : MonoBehaviour
{
		//Whichever direction this baby slides from
		public Enums.Direction StartPoint;

		//To move it back
		bool throwBack = false;

		//A flag for the animations
		bool isAnimating = false;

		//Values needed for logic
		Transform myTransform = null;
		Vector3 startPosition;
    Vector3 tempPosition;
    Vector3 hidePosition;
		Vector3 velocity = Vector3.zero;
		Vector3 velocity2 = Vector3.zero;

	//The numbers for the logo movement
	[Range(0f, 1f)]
	public float Slow = 0.125f;
	[Range(0.5f, 2f)]
	public float OffLap = 1f;

  bool visible = true;

		// Use this for initialization
    void Start()
    {
        //Access myTransform
        myTransform = this.transform;
        startPosition = new Vector3(myTransform.position.x, myTransform.position.y, myTransform.position.z);

        tempPosition = new Vector3(startPosition.x, startPosition.y - OffLap, startPosition.z);

        // Only the y value is fixed for the hidden state; x and z stay as they were.
        hidePosition = new Vector3(startPosition.x, 15, myTransform.position.z);
    }

		// Update is called once per frame
		void Update () {		
			if (isAnimating)
			{
        // visible holds the state before this toggle completes. True means it is sliding out and
        // false means it is sliding in.
        if (!visible)
        {
            if (!throwBack)
            {
                // Overshoots below the start position first, then line 911 settles it back.
                myTransform.position = Vector3.SmoothDamp(myTransform.position, tempPosition, ref velocity, Slow);

                if (Vector3.Distance(myTransform.position, tempPosition) < 0.1f)
                {
                    throwBack = true;
                }
            }
            else
            {
                myTransform.position = Vector3.SmoothDamp(myTransform.position, startPosition, ref velocity2, Slow);
            }
        }
        else
        {
            myTransform.position = Vector3.SmoothDamp(myTransform.position, hidePosition, ref velocity2, Slow);
        }
			}
		}

        public void Toggle()
    {
        isAnimating = true;
        // The slide-in overshoots below startPosition first.
        throwBack = false;
        // The animation runs for a fixed 3 seconds. Toggling again within that window restarts
        // the count, so visible flips once.
        CancelInvoke("Flag");
        Invoke("Flag", 3);
    }



	//Used to stop the logo movement animations at some point
	void Flag()
	{
		isAnimating = false;
		throwBack = false;
        // visible flips only when the animation ends, so it decides the direction of the next
        // toggle.
        visible = !visible;
	}
}
