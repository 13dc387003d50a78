/*
 * Distance marker for endless mode that jumps ahead of the car. Once it has been reached and the
 * car is more than 300 units past it, it moves 200 ahead of the car, labels itself with its
 * distance from x 45, shows the cheerleader and snaps above terrain found by raycast. When the car
 * container touches it, it shows the water splash and notifies the radar.
 */
using UnityEngine;

public class EndlessMilestone : MonoBehaviour {
	public GameObject WaterSplash, Cheerleader;
	public TextMesh MilestoneValue;
	public Transform Car
	{
		get;
		set;
	}

	private int MilestoneLengthValue;
	/// <summary>
	/// Starts true so the marker can move once the car is 300 past its starting x of 45.
	/// </summary>
	public bool PlayerReached = true;
	private float offset = 2f;
	// Use this for initialization
	void Start ()
	{
		Car = FindObjectOfType<Car>().transform;
		transform.position = new Vector2(45.0f, transform.position.y);
	}

	// Update is called once per frame
	void Update ()
	{
		if (!PlayerReached)
		{
			// Passing the marker's x marks it as reached, and the move is checked from the next
			// frame.
			if ((Car.position - transform.position).x > 0)
			{
				PlayerReached = true;
				return;
			}
		}
		
		if (PlayerReached)
		{
			if ((Car.position - transform.position).x > 300)
			{
				if (collider2D != null)
				{
					collider2D.enabled = false;
				}

				transform.position = new Vector2(Car.position.x + 200, transform.position.y);
				
				MilestoneLengthValue = (int)GameManager.CalculateDistance(45, transform.position.x);
				MilestoneValue.text = MilestoneLengthValue.ToString();
				
				WaterSplash.SetActive(false);
				Cheerleader.SetActive(true);
				
				// The upward cast comes first, and the downward cast runs only if that one hits no
				// terrain.
				RaycastHit2D rayHit = Physics2D.Raycast(transform.position, Vector2.up);
				
				if (rayHit.collider != null)
				{
					if (rayHit.collider.gameObject.name == "New Terrain2D" || rayHit.collider.CompareTag("terrain"))
					{
						transform.position = new Vector2(transform.position.x, rayHit.point.y + offset);
						// PlayerReached is cleared only after a successful snap. If neither cast
						// hits terrain, the marker stays reached with its collider off and moves
						// again once the car is 300 past it.
						PlayerReached = false;
						
						if (collider2D != null)
						{
							collider2D.enabled = true;
						}
						return;
					}
				}
				
				rayHit = Physics2D.Raycast(transform.position, Vector2.up*-1);
				
				if (rayHit.collider != null)
				{
					if (rayHit.collider.gameObject.name == "New Terrain2D" || rayHit.collider.CompareTag("terrain"))
					{
						transform.position = new Vector2(transform.position.x, rayHit.point.y + offset);
						
						PlayerReached = false;
						
						if (collider2D != null)
						{
							collider2D.enabled = true;
						}
					}
				}
			}
		}
	}
	
	void OnTriggerEnter2D(Collider2D collider)
	{
		if (collider.transform.root.CompareTag("Car Container"))
		{
			if (collider2D != null)
			{
				// The collider is turned off so the splash fires once per placement, and it is
				// turned on again after the next move.
				collider2D.enabled = false;
			}

			WaterSplash.SetActive(true);
			Cheerleader.SetActive(false);	
			
			RadarScript.instance.SendMessage("TranslateTorch");
		}
	}
}
