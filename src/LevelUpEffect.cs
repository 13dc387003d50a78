/*
 * Play shows the sprite, starts the child Star Particle system and grows the scale while
 * GameManager.IsDead is false; Stop hides the sprite, and Restart restores the start scale and
 * stops the particles.
 */
using UnityEngine;

public class LevelUpEffect : MonoBehaviour {

    Transform myTransform;
    bool isPlaying = false;
    Vector3 startSize;

	// Use this for initialization
	void Start () {
        myTransform = transform;
        startSize = myTransform.localScale;
    }
	
	// Update is called once per frame
	void Update () {
        if (isPlaying && !GameManager.IsDead)
        {
            // Adds 0.9 per second per axis, so a scale of 1 reaches 2.8 after two seconds.
            myTransform.localScale += new Vector3(.9f, .9f, .9f) * Time.deltaTime;
        }
    }

    public void Restart()
    {
        myTransform.localScale = startSize;
        transform.FindChild("Star Particle").particleSystem.Stop();
    }

    public void Play()
    {
        gameObject.GetComponent<SpriteRenderer>().enabled = true;
        transform.FindChild("Star Particle").particleSystem.Play();
        isPlaying = true;
    }

    public void Stop()
    {
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        isPlaying = false;
        Restart();
    }
}
