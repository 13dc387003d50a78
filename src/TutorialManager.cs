/*
 * Runs the tutorial as a state machine kept in tutorialState. Coroutines slide a pedal into view,
 * stop time, show a prompt and set a state. Update then waits for that state's key, hides the
 * prompt, restores time and returns the state to 0. ShowBrakeSpin and ShowGasSpin stop time and
 * show an arrow and a spin animation at the driver's mouth, and Update steps those animations by
 * real time. When disabled, it marks the tutorial as done and resets the chosen vehicle and
 * character.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TutorialManager : MonoBehaviour {
	
	public Camera GUICamera;
    public Transform GasPedal;
	
	public Transform SpeedoMeter;
	public Transform BrakePedal;
	public Transform BoostPedal;

	public GameObject arrow;
	public GameObject spin;

	private int spinDirection;
	private float arrowStartTime;
	/// <summary>
	/// 0 means waiting. 1 is the gas prompt, 2 the brake prompt, 3 the brake spin, 4 the gas spin
	/// with the moving arrow, and 5 the boost prompt.
	/// </summary>
	private int tutorialState = 0;
	
	/// <summary>
	/// Holds the AnimationStates of the spin and of the arrow's first child. It is refilled on each
	/// Show...Spin call and stepped by hand in Update.
	/// </summary>
	private ArrayList states = new ArrayList();
	
	private float lastRealTime;
	
	private static TutorialManager _instance;	
	public static TutorialManager instance
	{
		get 
		{ 
			if(_instance == null) 
			{
				_instance = FindObjectOfType(typeof(TutorialManager)) as TutorialManager; 
			}
			return _instance; 
		}
	}
	
	public int BoostShots = 3;
	
	// Use this for initialization
	void Start ()
	{
		GameObject.Find("Reusable Token Stack").SetActive(false);

		UIManagerGame.instance.HideTopBar();
		UIManagerGame.instance.HideBottomBar();
		
		FindObjectOfType<StatsCounter>().enabled = false;

        // Invoke waits one second of scaled time, then ShowGas starts the gas pedal slide.
        Invoke("ShowGas", 1f);

		arrow.SetActive(false);
		spin.SetActive(false);

		tutorialState = 0;
	}

	private void ShowGas()
	{
        StartCoroutine(SlideGasPedalCoroutine());
	}
	
	// Update is called once per frame
	void Update ()
	{
		// TUTORIAL
		if (tutorialState != 0)
		{
			switch (tutorialState)
			{
				case 1:
					if (Input.GetKeyDown(Constants.RightCode) && GasPedal.gameObject.activeSelf)
					{
						Time.timeScale = 1f;
						tutorialState = 0;
						transform.FindChild("Tutorial/Tutorial GAS").gameObject.SetActive(false); 
					}
					break;
				case 2:
					if (Input.GetKeyDown(Constants.LeftCode) && BrakePedal.gameObject.activeSelf)
					{
						Time.timeScale = 1f;
						tutorialState = 0;
						transform.FindChild("Tutorial/Tutorial BRAKE").gameObject.SetActive(false); 
					}
					break;
				case 3:
					if (Input.GetKeyDown(Constants.LeftCode) && BrakePedal.gameObject.activeSelf)
					{
						// Pressing left here ends the brake spin with half speed rather than
						// normal speed.
						HideSpin();
						HalfTime();
						tutorialState = 0;
					}
					break;
				case 4:
						// The arrow sweeps over half a real second. Example: 0.25 s after
						// ShowGasSpin, t = 0.5, so the arrow sits midway between the pedals at
						// 270°. From t ≥ 1 it stays where the last frame left it.
						float t = 2f * (Time.unscaledTime - arrowStartTime);
		
						if (t < 1f)
						{
							Vector2 startPosition = (Vector2)BrakePedal.position + new Vector2(2f, 2f);
							Vector2 endPosition = (Vector2)GasPedal.position + new Vector2(-1.8f, 2f);
							Vector2 position = Vector2.Lerp(startPosition, endPosition, t);
							arrow.transform.position = position;
							arrow.transform.localScale = new Vector3(1, 1, 1);
							
							float startAngle = 225;
							float endAngle = 315;
							float angle = Mathf.Lerp(startAngle, endAngle, t);
							arrow.transform.eulerAngles = new Vector3(0, 0, angle);
						}
					// Pressing right ends this state even while the arrow is still moving. It also
					// restores normal time and the -9.81 gravity that the brake slide lowered.
					if (Input.GetKeyDown(Constants.RightCode) && GasPedal.gameObject.activeSelf)
					{
						HideSpin();
						HideArrow();
						NormalTime();
						ReturnGravity();
						tutorialState = 0;
					}
					break;
				case 5:
					if (Input.GetKeyDown(Constants.DownCode))
					{
						// The boost step resumes at 0.5 time scale instead of 1.
						Time.timeScale = 0.5f;
						tutorialState = 0;
						transform.FindChild("Tutorial/Tutorial BOOST").gameObject.SetActive(false); 
					}
					break;
			}
		}

		// SPIN
		if (spin.activeSelf)
		{
			// The animations are advanced by real elapsed time because scaled time may be stopped.
			// Direction -1 plays forward and wraps to 0. Direction 1 plays backward and wraps to
			// the clip length.
			for (int i = 0; i < states.Count; i++)
			{
				AnimationState state = (AnimationState)states[i];

				state.weight = 1;
				state.enabled = true;

				if (spinDirection == -1)
				{
					state.speed = 1;
					state.time += Time.realtimeSinceStartup - lastRealTime;

					if (state.time > state.length)
						state.time = 0.0f;
				}
				else
				{
					state.speed = -1;
					state.time -= Time.realtimeSinceStartup - lastRealTime;

					if (state.time < 0.0f)
						state.time = state.length;
				}
			}
			
			// Updated only while the spin is active.
			lastRealTime = Time.realtimeSinceStartup;
		}
	}

	private void HideSpin()
	{
		spin.SetActive(false);
	}

	private void HideArrow()
	{
		arrow.SetActive(false);
	}

    public IEnumerator SlideGasPedalCoroutine()
    {
		  Vector3 gasPedalStartPosition = GasPedal.position;
          
          UIManagerGame.instance.ShowItem(GasPedal.gameObject);

          // The pedal drops 2.5 units, then rises 3 units per unscaled second until it is back at
          // its start, which takes about 0.83 s. Unscaled time keeps it moving while timeScale is
          // 0. The last step can overshoot the start slightly.
          GasPedal.Translate(Vector3.down * 2.5f);

          while(GasPedal.position.y < gasPedalStartPosition.y)
          {
              GasPedal.Translate(Vector3.up * 3 * Time.unscaledDeltaTime);

              yield return new WaitForEndOfFrame();
          }

          tutorialState = 1;
          // Time stays frozen until Update sees the gas key in state 1.
          Time.timeScale = 0f;

          transform.FindChild("Tutorial/Tutorial GAS").gameObject.SetActive(true);
	}

	public IEnumerator SlideBrakePedalCoroutine()
    {
		Vector3 brakePedalStartPosition = BrakePedal.position;

        // Gravity stays at -3 until ReturnGravity restores -9.81 when state 4 ends.
        Physics2D.gravity = new Vector2(0, -3f);

        UIManagerGame.instance.ShowItem(BrakePedal.gameObject);

        BrakePedal.Translate(Vector3.down * 2.5f);

		while(BrakePedal.position.y < brakePedalStartPosition.y)
		{
			BrakePedal.Translate(Vector3.up * 3 * Time.unscaledDeltaTime);

			yield return new WaitForEndOfFrame();
		}

		tutorialState = 2;
		Time.timeScale = 0f;

		transform.FindChild("Tutorial/Tutorial BRAKE").gameObject.SetActive(true);
	}

	public IEnumerator SlideBoostPedalCoroutine()
	{
		Vector3 boostPedalStartPosition = BoostPedal.position;

        // This Invoke counts in scaled time, so it cannot fire while the slide below leaves
        // timeScale at 0.
        Invoke("NormalTime", 1f);

        UIManagerGame.instance.ShowItem(BoostPedal.gameObject);
        BoostPedal.gameObject.SetActive(true);

		BoostPedal.Translate(Vector3.left * 2.5f);

		while(BoostPedal.position.x < boostPedalStartPosition.x)
		{
			BoostPedal.Translate(Vector3.right * 3 * Time.unscaledDeltaTime);

			yield return new WaitForEndOfFrame();
		}

		tutorialState = 5;

		Time.timeScale = 0f;
		// Boost becomes usable at the same moment the boost prompt appears.
		GameEvents.instance.CanUseBoost = true;
		transform.FindChild("Tutorial/Tutorial BOOST").gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Slides the gas pedal the same way as SlideGasPedalCoroutine, but without ShowItem, a state
	/// change or a time change.
	/// </summary>
	public IEnumerator SlideDashboardCoroutine()
	{
		Vector3 gasPedalStartPosition = GasPedal.position;
        
		GasPedal.Translate(Vector3.down * 2.5f);
		
		while(GasPedal.position.y < gasPedalStartPosition.y)
		{
			GasPedal.Translate(Vector3.up * 3 * Time.unscaledDeltaTime);
			
			yield return new WaitForEndOfFrame();
		}
	}
	
	public void NormalTime()
	{
		StartCoroutine(GameManager.TimeFastener(1f));
	}
	
	public void HalfTime()
	{
		StartCoroutine(GameManager.SetTime(0.5f));
	}
	
	private void ReturnGravity()
	{
		Physics2D.gravity = new Vector2(0, -9.81f);
	}
	
	public void ShowBrakeSpin()
	{
		Debug.Log("ShowBrakeSpin");
		tutorialState = 3;
		
		Vector2 position = (Vector2)BrakePedal.position + new Vector2(1.7f, 2.3f);
		arrow.transform.position = position;
		Quaternion rotation;
		rotation = new Quaternion();
		rotation.eulerAngles = new Vector3(0, 0, 225);
		arrow.transform.rotation = rotation;
		// The negative y scale mirrors the arrow.
		arrow.transform.localScale = new Vector3(1, -1, 1);
		arrow.SetActive(true);
		

		// Depends on the exact child names "Dude(Clone)", "Dude Head" and "Dude Mouth" under the
		// car.
		Vector2 mouthPosition = (Vector2)Car.instance.transform.FindChild("Dude(Clone)").FindChild("Dude Head").FindChild("Dude Mouth").position;
		spinDirection = -1;
		spin.transform.position = mouthPosition;
		spin.SetActive(true);
		
		// Cleared so that Update steps only the states of the spin now being shown.
		states.Clear();
		
		foreach (AnimationState state in spin.animation)
		{
			states.Add(state);
		}
		
		foreach (AnimationState arrowState in arrow.transform.GetChild(0).animation)
		{
			states.Add(arrowState);
		}
		
		StartCoroutine(GameManager.TimeStop());
	}
	
	public void ShowGasSpin()
	{
		Debug.Log("ShowGasSpin");

		tutorialState = 4;
		arrowStartTime = Time.unscaledTime;

		Vector2 mouthPosition = (Vector2)Car.instance.transform.FindChild("Dude(Clone)").FindChild("Dude Head").FindChild("Dude Mouth").position;
		spinDirection = 1;
		spin.transform.position = mouthPosition;
		// Only the gas spin sets this scale. ShowBrakeSpin never resets it, so a brake spin shown
		// afterwards stays mirrored.
		spin.transform.localScale = new Vector3(-1, 1, 1);
		spin.SetActive(true);
		
		states.Clear();
		
		foreach (AnimationState state in spin.animation)
		{
			states.Add(state);
		}
		
		foreach (AnimationState arrowState in arrow.transform.GetChild(0).animation)
		{
			states.Add(arrowState);
		}
		
		StartCoroutine(GameManager.TimeStop());
	
	}


    /// <summary>
    /// OnDisable also runs when the object is destroyed, for example on a scene change, so these
    /// settings are applied however the tutorial ends.
    /// </summary>
    void OnDisable()
    {
        // Unlock tutorial. Select default driver and disable tutorial.
        GameInfo.Tutorial = false;
        GameInfo.GetFreakItem(Enums.FreakItem.Helmet).Buy = false;
        GameInfo.GetFreakItem(Enums.FreakItem.Boost).Buy = true;
        PlayerProgression.TutorialCompleted = true;
        PlayerProgression.LastActiveVehicle = 0;
        PlayerProgression.LastActiveCharacter = 0;
        // Index 0 matches the LastActive values of 0 set just above.
        GameInfo.CurrentVehicle = PlayerProgression.Vehicles[0];
        GameInfo.CurrentCharacter = PlayerProgression.Characters[0];
    }
}
