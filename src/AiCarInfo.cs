using UnityEngine;

/// <summary>
/// State of the boss car, shared by its parts through static values: AiCar writes the engine
/// values, AiTire and AiCarBody the ground contact, and this component on the boss sets isAir
/// once both tires and the body are off the ground. Terrain contact clears it again.
/// </summary>
public class AiCarInfo : MonoBehaviour
{
    public static float MaxRPM;
    public static float MaxSpeed;
    public static float RPM;
    public static float Speed;

    public static bool isAir;
    public static bool isBodyAir;
    public static bool isFrontAir;
    public static bool isRearAir;
    public static bool isWheeling;
    public static bool isRearWheeling;
    public static bool isScreeching;

    private void Awake()
    {
        // The values outlive the boss that wrote them, so a new boss starts on the ground.
        isAir = isBodyAir = isFrontAir = isRearAir = false;
        isWheeling = isRearWheeling = isScreeching = false;
    }

    private void Update()
    {
        if (isFrontAir && isRearAir && isBodyAir)
        {
            isAir = true;
        }
    }
}
