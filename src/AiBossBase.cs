/*
 * Drives a boss AI car by its signed x gap to the player-tagged car. Each frame Update measures
 * that gap, which, per episode, sets speedMultiplier, pushes the boss forward and swaps its body
 * collision layer. GasOn then runs, unless the game is paused and no boss false start is set, and
 * picks the AiCar Direction from terrain raycasts, tilt and gap. The static AiCarInfo.isAir flag
 * gates both the pushes and the steering.
 */
using UnityEngine;

public partial class AiBossBase : MonoBehaviour
{
	public AiCar carController;
	public Car playerController;
	public Transform playerTransform;
	public float distanceToPlayer;
	/// <summary>
	/// Set while WarpBoss moves the boss kinematically, so the re-landing step runs once, on the
	/// first frame back within range.
	/// </summary>
	bool warping;
	public bool rayFrontCheck;
	public bool rayDownCheck;
	public float speedMultiplier = 0.8f;

	/// <summary>
	/// Gap below which WarpBoss warps. A negative gap means the boss is behind. Start narrows it to
	/// -90 or -70 for two episodes.
	/// </summary>
	int warpDistance = -160;
	int EscobarWarpDistance = -70;
	int CommunismWarpDistance = -90;

	// Use this for initialization
	void Start ()
	{
		carController = GetComponent<AiCar>();
		playerTransform = GameObject.FindGameObjectWithTag("Player").transform;
		playerController = playerTransform.GetComponent<Car>();

		if(GameInfo.CurrentEpisode == (int)Enums.Episode.Communism)
		{
			warpDistance = CommunismWarpDistance;
		}
		else if(GameInfo.CurrentEpisode == (int)Enums.Episode.Escobar)
		{
			warpDistance = EscobarWarpDistance;
		}
	}
	void WarpBoss()
	{
		// With the default -160, a gap of -200 makes the boss kinematic, zeroes its rotation and
		// slides it right at 700 units per second.
		if(distanceToPlayer < warpDistance)
		{
			speedMultiplier = 1;
			carController.rigidbody2D.isKinematic = true;
			transform.eulerAngles = Vector3.zero;
			transform.Translate(new Vector3(700,0,0) * Time.deltaTime);
			warping = true;
		}
		else
		{
			if(warping == true)
			{
				Vector3 SomePos = new Vector3();
				SomePos = transform.position;
				SomePos.y += 20;
				// Starts 20 units above the boss and searches 1000 units down for land, searching
				// upward when the downward search reports false.
				if(DoRayForLand(Vector3.down, 1000, ref SomePos) == false)
				{
					DoRayForLand(Vector3.up, 1000, ref SomePos);
				}
				transform.position = SomePos;
				warping = false;
			}
			carController.rigidbody2D.isKinematic = false;
		}
	}
	// Update is called once per frame
	void Update ()
	{
		GetDistanceToPlayer();		
		if(GameManager.IsPaused == false || GameManager.BossFalseStart)
		{
			GasOn();
		}
	}
	void GetDistanceToPlayer()
	{
		// Positive when the boss is right of the player, negative when it is behind.
		distanceToPlayer = carController.transform.position.x - playerController.gameObject.transform.position.x;

		if(GameInfo.CurrentEpisode == (int)Enums.Episode.Communism)
		{
			// A gap of 0 to 10 leaves the layer as it was, so it does not flip back and forth
			// while the cars are side by side.
			if(distanceToPlayer < 0)
			{
				GetComponentInChildren<AiCarBody>().gameObject.layer = LayerMask.NameToLayer("AiFrame");
			}
			else if(distanceToPlayer > 10)
			{
				GetComponentInChildren<AiCarBody>().gameObject.layer = LayerMask.NameToLayer("Default");
			}
			if(distanceToPlayer < -20)
			{
				// Mathf.Lerp clamps t to 0..1. At -45 the multiplier is 1.1 + 0.8*0.5 = 1.5, and
				// at -90 or further it stays 1.9.
				speedMultiplier = Mathf.Lerp(1.1f, 1.9f, Mathf.Abs(distanceToPlayer / CommunismWarpDistance));
				if(distanceToPlayer < -25 && AiCarInfo.isAir == false)
				{
					// The push grows with the gap: 50 units behind on the ground adds a rightward
					// force of 90.
					carController.rigidbody2D.AddForce(Vector2.right * 1.8f * Mathf.Abs(distanceToPlayer));
				}
				else if(AiCarInfo.isAir == true)
				{
					carController.rigidbody2D.AddForce(transform.right * 0);
				}
			}
			else if(distanceToPlayer > -10 && distanceToPlayer < 20)
			{
				speedMultiplier = 1.5f;
				carController.rigidbody2D.AddForce(transform.right * 0);
			}
			else
				speedMultiplier = 1f;
		}
		else if(GameInfo.CurrentEpisode == (int)Enums.Episode.Escobar)
		{
			// A gap of -10 to -5 leaves the multiplier unchanged. At -35 the Lerp gives 1 + 2*0.5
			// = 2.
			if(distanceToPlayer < -10)
			{
				speedMultiplier = Mathf.Lerp(1, 3, Mathf.Abs(distanceToPlayer / EscobarWarpDistance));
				if(distanceToPlayer < -20 && AiCarInfo.isAir == false)
				{
					carController.rigidbody2D.AddForce(Vector2.right * 3 * Mathf.Abs(distanceToPlayer));
				}
				else if(AiCarInfo.isAir == true)
				{
					carController.rigidbody2D.AddForce(transform.right * 0);
				}
			}
			else if(distanceToPlayer > -5)
			{
				speedMultiplier = 1f;
				carController.rigidbody2D.AddForce(transform.right * 0);
			}
		}
	}
	void GasOn()
	{
		// The front probe reaches 10 units and the down probe 2. The previous result is passed in
		// only to colour the debug ray.
		rayFrontCheck = DoRayCastCheck(Vector3.right, ref rayFrontCheck, 10);		
		rayDownCheck = DoRayCastCheck(Vector3.down, ref rayDownCheck, 2);

		carController.Direction = 1;
		if(AiCarInfo.isAir == false)
		{
			// Euler z lies in 0..360. A grounded car rolled 50 to 200 degrees counter-clockwise
			// with no terrain within 2 units below gets Direction -1.
			if(transform.rotation.eulerAngles.z > 50 && transform.rotation.eulerAngles.z < 200 && !rayDownCheck)
			{
				carController.Direction = -1;
			}
			else
			{
				if(GameInfo.CurrentEpisode == (int)Enums.Episode.Escobar)
				{
					// Between -10 and -6 the layers stay as they are and Direction keeps the 1 set
					// above.
					if(distanceToPlayer < -10)
					{
						GetComponentInChildren<AiCarBody>().gameObject.layer = LayerMask.NameToLayer("Default");
						transform.parent.FindChild("Harvester").gameObject.layer = LayerMask.NameToLayer("Default");
						carController.Direction = 1;
					}
					else if(distanceToPlayer > -6)
					{
						GetComponentInChildren<AiCarBody>().gameObject.layer = LayerMask.NameToLayer("AiFrame");
						transform.parent.FindChild("Harvester").gameObject.layer = LayerMask.NameToLayer("AiFrame");
						carController.Direction = -1;
					}
				}
				else
				{
					carController.Direction = 1;
				}
			}
		}
		else
		{
			// In the air with no terrain below, a counter-clockwise tilt of 20 to 120 degrees
			// gives -1. Any other tilt, including 240 to 340, gives 1.
			if(!rayDownCheck)
			{
				if(transform.rotation.eulerAngles.z > 20 && transform.rotation.eulerAngles.z < 120)
				{
					carController.Direction = -1;
				}
				else
				{
					carController.Direction = 1;
				}
				if(transform.rotation.eulerAngles.z > 240 && transform.rotation.eulerAngles.z < 340)
				{
					carController.Direction = 1;
				}
				else if(transform.rotation.eulerAngles.z > 20 && transform.rotation.eulerAngles.z < 120)
				{
					carController.Direction = -1;
				}
			}
		}
	}

	void RayCastDown()
	{

	}
	/// <summary>
	/// Returns true if any hit, including the nearest, is on an object whose name contains Terrain.
	/// No hits returns false. The drawn ray is unit length, not the probe distance.
	/// </summary>
	bool DoRayCastCheck(Vector3 direction, ref bool thingToCheck, float distance)
	{		
		if(!thingToCheck)
			Debug.DrawRay(transform.position, direction, Color.red, 2);
		else
			Debug.DrawRay(transform.position, direction, Color.green, 3);
		RaycastHit2D[] ray = Physics2D.RaycastAll(transform.position, direction, distance);
		if(ray.Length >= 1)
		{
			for(int i = 0; i < ray.Length; i++)
			{
				if(ray[i].transform.name.Contains("Terrain"))
				{
					return true;
				}
			}
		}
		return false;
	}
	bool IsSomethingFront()
	{
		if(!rayDownCheck)
			Debug.DrawRay(transform.position, Vector3.right, Color.red);
		else
			Debug.DrawRay(transform.position, Vector3.right, Color.green);
		RaycastHit2D[] ray = Physics2D.RaycastAll(transform.position, Vector3.right, 4);
		// Unlike DoRayCastCheck, this skips index 0, the nearest hit in the distance-ordered
		// result, so only terrain beyond the first thing hit within 4 units counts.
		if(ray.Length > 1)
		{
			for(int i = 1; i < ray.Length; i++)
			{
				if(ray[i].transform.name.Contains("Terrain"))
				{
					return true;
				}
			}
		}
		return false;
	}
	bool IsGrounded()
	{		
		if(!rayDownCheck)
			Debug.DrawRay(transform.position, Vector3.down, Color.red);
		else
			Debug.DrawRay(transform.position, Vector3.down, Color.green);
		RaycastHit2D[] ray = Physics2D.RaycastAll(transform.position, Vector3.down, 4);
		if(ray.Length > 1)
		{
			for(int i = 1; i < ray.Length; i++)
			{
				if(ray[i].transform.name.Contains("Terrain"))
				{
					return true;
				}
			}
		}
		return false;
	}		
	void BreakOn()
	{
		carController.Direction = 0;
	}
}
