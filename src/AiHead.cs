/*
 * Reacts to the AI head touching terrain. It plays a particle at the contact and reports a clamped
 * hit strength to the dude (speed 10 over 20 gives 0.5). It then kicks the car upward and ignores
 * terrain contact for 0.5 s.
 */
using UnityEngine;

public class AiHead : MonoBehaviour {

	public AiDude dude;
	public GameObject hitParticle;
	bool stillTouching = false;
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionStay2D(Collision2D coll)
	{
		if(!stillTouching && coll.gameObject.CompareTag("terrain"))
		{
			stillTouching = true;
			ContactPoint2D[] points = coll.contacts;
			hitParticle.transform.position = points[0].point;

			hitParticle.GetComponent<ParticleSystem>().Play();

			float collisionPower = coll.relativeVelocity.magnitude;
			float lerpValue = Mathf.Lerp(0f, 1f, Mathf.Abs(collisionPower / 20));
			dude.TakeHit (lerpValue);
			// The impulse is gravityScale*mass*9 plus four times the downward speed: scale 1, mass
			// 2, falling at 5 gives 38.
			float gravityStop = AiCar.instance.rigidbody2D.gravityScale * AiCar.instance.rigidbody2D.mass * 9 + ((-AiCar.instance.transform.rigidbody2D.velocity.y) * 4);
			AiCar.instance.rigidbody2D.AddForce(Vector2.up * gravityStop, ForceMode2D.Impulse);
			Invoke("ResetGroundHit", 0.5f);
		}
	}

	void Fatality()
	{
		dude.Die(Enums.DeathType.Explode);
	}
	void ResetGroundHit()
	{
		stillTouching = false;
	}
}
