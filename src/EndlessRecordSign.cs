/*
 * Places a sign at the player's previous endless record. For a record under 20 the sign is never
 * placed. Otherwise, once the car is within 20 of the record, the sign moves to the record's x and
 * snaps 5 above terrain. After placement it destroys itself when the car is 800 past it.
 */
using UnityEngine;

public class EndlessRecordSign : MonoBehaviour {

	public Transform Car
	{
		get;
		set;
	}
	
	private float previousRecord;
	private bool spawnedToRoad;
	private float offset = 20f;
	
	void Start()
	{
        Car = FindObjectOfType<Car>().transform;
		
		previousRecord = GameInfo.CurrentEpisodeData.EndlessScore;
		
		// A record under 20 would already be in range at start, so the sign counts as placed and
		// is never moved.
		if (previousRecord < offset)	
		{
			spawnedToRoad = true;
		}
	}
	
	void Update()
	{
		if (!spawnedToRoad)
		{
			float distanceFromCarToRecord = previousRecord - GameManager.CalculateDistance(45, Car.position.x);
			
			// When the car is within 20 of the record distance, the sign is placed at the record.
			// With a record of 500 and the car at 485, it spawns 15 ahead of the car.
			if (distanceFromCarToRecord < offset) 
			{
				transform.position = new Vector2(Car.transform.position.x + distanceFromCarToRecord, transform.position.y);
				
				RaycastHit2D rayHit = Physics2D.Raycast(transform.position, Vector2.up);
				
				if (rayHit.collider != null)
				{
					if (rayHit.collider.gameObject.name == "New Terrain2D" || rayHit.collider.CompareTag("terrain"))
					{
						transform.position = new Vector2(transform.position.x, rayHit.point.y + 5);
						spawnedToRoad = true;
						return;
					}
				}
				
				// The downward cast runs only if the upward cast finds no terrain. If neither
				// hits, placement is tried again next frame.
				rayHit = Physics2D.Raycast(transform.position, Vector2.up*-1);
				
				if (rayHit.collider != null)
				{
					if (rayHit.collider.gameObject.name == "New Terrain2D" || rayHit.collider.CompareTag("terrain"))
					{
						transform.position = new Vector2(transform.position.x, rayHit.point.y + 5);
						spawnedToRoad = true;
					}
				}
			}
		}
		else
		{
			// Once placed, the sign removes itself when the car is 800 units past it.
			if (Car.position.x - transform.position.x > 800)
			{
				Destroy(this.gameObject);
			}
		}
	}
}
