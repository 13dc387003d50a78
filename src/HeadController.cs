using UnityEngine;
using System;

public class HeadController : MonoBehaviour {

    public Transform centerOfMass;

	// Use this for initialization
	void Start () {

        // Logs the Rigidbody2D centre of mass once at startup.
        Debug.Log(rigidbody2D.centerOfMass);

	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (!other.gameObject.name.Contains("Coin") && other.gameObject.name.Contains("Token"))
        {
            // A token is worth the number in its name, and the skills' share more.
            GameEvents.instance.GetToken((int)(BellariaUtils.ParseNumber(other.name) * (1f + GameManager.TokenMagnification)));
            other.gameObject.SetActive(false);
        }
    }
	
}
