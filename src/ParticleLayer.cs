/*
 * At start, sets sorting order 7 on every particle system renderer found by
 * GetComponentsInChildren, which includes any on this object itself.
 */
using UnityEngine;

public class ParticleLayer : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
        foreach (ParticleSystem system in transform.GetComponentsInChildren<ParticleSystem>())
        {
            system.renderer.sortingOrder = 7;
        }
	}
	
}
