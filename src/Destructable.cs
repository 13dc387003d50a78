/*
 * Reusable terrain object. When a tire or the player touches it, it hides its sprite and collider
 * and plays an explosion and a sound.
 */
using UnityEngine;

public class Destructable : ReusableItem
{

    public ParticleSystem Explosion;

   
    void Start()
    {
        offset = 3f;
        spriteRenderer = GetComponent<SpriteRenderer>();

        if (Player == null)
        {
            Player =  FindObjectOfType<Car>().transform;
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.CompareTag("front_tire")  || coll.gameObject.CompareTag("rear_tire") || coll.gameObject.CompareTag("Player"))
        {
            // Hiding depends on having a SpriteRenderer, but the explosion and the sound play
            // either way.
            if (spriteRenderer != null)
            {
                spriteRenderer.enabled = false;
                collider2D.enabled = false;
            }

            Explosion.Play();
            GameSoundManager.instance.PlayDestructableEffect();
        }

    }

    public void UpdateDestructablePosition()
    {
        
    }
    private void CheckDistance()
    {
        // Once the object is more than 50 units behind the player, it moves 100 units ahead of the
        // player at y 0.
        if ((transform.position - Player.position).x < -50)
        {
            transform.position = new Vector2(Player.position.x + 100, 0);
            UpdatePosition();
        }
    }
}
