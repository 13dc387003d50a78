/*
 * Holds no code; adding it only gives an object this component type.
 */
using UnityEngine;

public class StartpointBlock : MonoBehaviour {
}
