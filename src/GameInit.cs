using UnityEngine;

/// <summary>
/// Marker component for the object that starts the game scene; AiCarController looks it up.
/// </summary>
public class GameInit : MonoBehaviour
{
}
