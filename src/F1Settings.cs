using UnityEngine;

/// <summary>
/// Formula car: the fastest, rear-wheel drive. BaseCarSettings blends each min/max pair by the
/// upgrade level out of 7, so a new car at level 1 starts one seventh of the way up.
/// </summary>
public class F1Settings : BaseCarSettings
{
    public F1Settings()
    {
        minTorque = 5000f;
        maxTorque = 9000f;
        minSpeed = 50f;
        maxSpeed = 70f;
        minSpin = 100f;
        maxSpin = 170f;
        minSuspensionFrequency = 4f;
        maxSuspensionFrequency = 6f;
        minSuspensionDamp = 0.7f;
        maxSuspensionDamp = 1f;
        minGrip = 0.7f;
        maxGrip = 1.2f;
        minStabilizer = -40f;
        maxStabilizer = -80f;
        minBodyGrip = 0.4f;
        maxBodyGrip = 1f;
        bodyBounciness = 0.05f;
        centerOfMass = new Vector2(0f, -0.35f);
        carType = Enums.CarType.RearWheelDrive;
        gravity = 1f;
    }
}
