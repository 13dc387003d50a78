/*
 * One-shot tutorial trigger: the first time a player tire, body or head collider enters, it starts
 * the brake pedal slide coroutine, and trigged blocks repeats.
 */
using UnityEngine;

public class BrakeTrigger : TerrainObject
{
    private bool trigged;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (!trigged)
        {
            if (other.CompareTag("front_tire") || other.CompareTag("rear_tire") || other.CompareTag("Body") || other.CompareTag("Head"))
            {
                trigged = true;
                StartCoroutine(TutorialManager.instance.SlideBrakePedalCoroutine());
            }
        }
    }
}
