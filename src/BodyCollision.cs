using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class BodyCollision : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        // Only non-AI bodies are considered, matched by object name. Terrain is also matched by
        // name, not by tag.
        if (!gameObject.name.Contains("AI"))
        {
            if (coll.gameObject.name.Contains("New Terrain"))
            {
                if (GameInfo.SFXEnabled)
                {
                }
            }
        }
    }

}
