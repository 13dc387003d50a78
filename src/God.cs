/*
 * Keeps this game object alive across scene loads, set once in Awake.
 */
using UnityEngine;

public class God : MonoBehaviour 
{

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
}
