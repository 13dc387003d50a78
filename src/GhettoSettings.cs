using UnityEngine;

/// <summary>
/// Low rider: bouncy rear-wheel drive. BaseCarSettings blends each min/max pair by the
/// upgrade level out of 7, so a new car at level 1 starts one seventh of the way up.
/// </summary>
public class GhettoSettings : BaseCarSettings
{
    public GhettoSettings()
    {
        minTorque = 1500f;
        maxTorque = 3500f;
        minSpeed = 25f;
        maxSpeed = 45f;
        minSpin = 70f;
        maxSpin = 130f;
        minSuspensionFrequency = 3f;
        maxSuspensionFrequency = 5.5f;
        minSuspensionDamp = 0.5f;
        maxSuspensionDamp = 0.8f;
        minGrip = 0.35f;
        maxGrip = 0.85f;
        minStabilizer = -20f;
        maxStabilizer = -45f;
        minBodyGrip = 0.4f;
        maxBodyGrip = 1f;
        bodyBounciness = 0.2f;
        centerOfMass = new Vector2(0f, -0.25f);
        carType = Enums.CarType.RearWheelDrive;
        gravity = 1f;
    }
}
