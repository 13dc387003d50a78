/*
 * On each physics step while the game is running, not paused and the player is not dead, it maps
 * keys to car controls. Up or down fire spring or boost, and left or right set the car's
 * direction. The pressed pedal sprite shrinks from 0.3 to 0.28 scale as feedback.
 */
using UnityEngine;

public class TouchInput : MonoBehaviour
{	
	public Car car;

	public Camera GUICamera;

	public GameObject GasSprite;
	public GameObject BrakeSprite;

	private Vector3 scaleVector = new Vector3 (0.28f, 0.28f, 1.0f);
	private Vector3 normalValue = new Vector3 (0.3f, 0.3f, 1.0f);

	void Start()
	{
		if(car == null)
		{
			// Falls back to the Car on the object tagged "Player" when none is assigned in the
			// inspector.
			car = GameObject.FindGameObjectWithTag("Player").GetComponent<Car>();
		}
	}
	
	void FixedUpdate() 
	{
		if(!GameManager.IsPaused && !GameManager.IsDead && GameManager.IsRunning)
		{
			// GetKey is true while the key is held, so spring or boost is requested on every fixed
			// step. Up wins over down when both are held.
			if (Input.GetKey(Constants.UpCode))
			{
				GameEvents.instance.UseSpring();
			}
			else if (Input.GetKey(Constants.DownCode))
			{
				GameEvents.instance.UseBoost();
			}
			
			if(Input.GetKey(Constants.LeftCode))
			{
				BrakeSprite.transform.localScale = scaleVector;
				GasSprite.transform.localScale = normalValue;
				car.Direction = -1;
			}
			else if(Input.GetKey(Constants.RightCode))
			{
				BrakeSprite.transform.localScale = normalValue;
				GasSprite.transform.localScale = scaleVector;
				car.Direction = 1;
			}
			else
			{
				// With neither left nor right held, the car gets direction 0 and both pedals
				// return to normal size. With both held, left wins.
				car.Direction = 0;
				GasSprite.transform.localScale = normalValue;
				BrakeSprite.transform.localScale = normalValue;
			}
		}
	}
}
