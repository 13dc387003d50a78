using UnityEngine;

/// <summary>
/// Hillbilly: a slow rear-wheel drive pickup. BaseCarSettings blends each min/max pair by the
/// upgrade level out of 7, so a new car at level 1 starts one seventh of the way up.
/// </summary>
public class HillbillySettings : BaseCarSettings
{
    public HillbillySettings()
    {
        minTorque = 1000f;
        maxTorque = 3000f;
        minSpeed = 20f;
        maxSpeed = 40f;
        minSpin = 60f;
        maxSpin = 120f;
        minSuspensionFrequency = 3f;
        maxSuspensionFrequency = 5f;
        minSuspensionDamp = 0.5f;
        maxSuspensionDamp = 0.8f;
        minGrip = 0.3f;
        maxGrip = 0.8f;
        minStabilizer = -20f;
        maxStabilizer = -40f;
        minBodyGrip = 0.4f;
        maxBodyGrip = 1f;
        bodyBounciness = 0.1f;
        centerOfMass = new Vector2(0f, -0.2f);
        carType = Enums.CarType.RearWheelDrive;
        gravity = 1f;
    }
}
