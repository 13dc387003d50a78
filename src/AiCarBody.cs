/*
 * Tracks whether the AI car body is off the terrain, using the static AiCarInfo flags. A terrain
 * collision clears all four flags and restarts bodyAirTime. A downward raycast every 0.15 s sets
 * isBodyAir once the ground is over 1.5 units below and more than 0.05 s have passed. Player
 * contacts play a clank at most once per random 0.8 to 2 s window.
 */
using UnityEngine;

public class AiCarBody : MonoBehaviour
{
	float bodyAirTime;
	bool soundPlayed;

	// Use this for initialization
	void Start ()
	{
		InvokeRepeating("RayCast", 0.0f, 0.15f);
	}
	void Update()
	{
		bodyAirTime += Time.deltaTime;
	}

	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.gameObject.CompareTag("terrain"))
		{
			bodyAirTime = 0;
			AiCarInfo.isAir = false;
			AiCarInfo.isBodyAir = false;
			AiCarInfo.isWheeling = false;
			AiCarInfo.isRearWheeling = false;
			// Volume scales with impact speed and is clamped: 60 gives 0.5, and 120 or more gives
			// 1.
			GameSoundManager.instance.PlayBodyHitEffect(Mathf.Lerp(0f, 1f, coll.relativeVelocity.magnitude / 120f));
		}
		else
		{
			if(!soundPlayed && coll.gameObject.CompareTag("Player"))
			{
				GameSoundManager.instance.PlayMetalBoardClank();
				soundPlayed = true;
				CancelInvoke("ReleaseSound");
				Invoke("ReleaseSound", Random.Range(0.8f, 2));
			}
		}
	}

	void ReleaseSound()
	{
		soundPlayed = false;
	}

	void RayCast()
	{
		RaycastHit2D hit = Physics2D.Raycast(transform.position, Vector2.up * -1f);
		if(hit.collider != null && hit.collider.CompareTag("terrain"))
		{
			float distance = Vector2.Distance(hit.point, transform.position);
			if(distance > 1.5f && bodyAirTime > .05f)
			{
				AiCarInfo.isBodyAir = true;
			}
		}
	}
}
