/*
 * The first time a tire, the body or the head touches this trigger, it tells TutorialManager to
 * return to normal time.
 */
using UnityEngine;

public class CoinTrigger : TerrainObject
{ 
    void OnTriggerEnter2D(Collider2D other)
    {
        if (!trigged)
        {
            if (other.CompareTag("front_tire") || other.CompareTag("rear_tire") || other.CompareTag("Body") || other.CompareTag("Head"))
            {
                trigged = true;
                TutorialManager.instance.NormalTime();
            }
        }
    }
    private bool trigged = false;
}
