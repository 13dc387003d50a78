/*
 * Holds the face and mouth sprite renderers and exposes hit, landing and death entry points.
 * AiHead calls TakeHit with a strength from 0 to 1 and calls Die.
 */
using UnityEngine;

public class AiDude : MonoBehaviour {

	public SpriteRenderer Mouth;
	public SpriteRenderer Face;
	NorriTra.FreakItem currentFreakItem;
	int health;
	DudeGraphics dudeGraphics;

	// Use this for initialization
	void Start ()
	{		
	}
	
	void FixedUpdate()
	{
	}

	public void TakeHit(float force)
	{
	}
	public void Land()
	{
	}
	public void Die(Enums.DeathType deathType)
	{
	}
	void DeadFace()
	{			
	}
	void HappyFace()
	{			
	}
	void PainFace()
	{
	}
	void DefaultFace()
	{
	}
}
