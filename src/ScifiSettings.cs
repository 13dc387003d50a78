using UnityEngine;

/// <summary>
/// Hover car: one wheel and less gravity. BaseCarSettings blends each min/max pair by the
/// upgrade level out of 7, so a new car at level 1 starts one seventh of the way up.
/// </summary>
public class ScifiSettings : BaseCarSettings
{
    public ScifiSettings()
    {
        minTorque = 2000f;
        maxTorque = 4000f;
        minSpeed = 30f;
        maxSpeed = 50f;
        minSpin = 80f;
        maxSpin = 150f;
        minSuspensionFrequency = 2.5f;
        maxSuspensionFrequency = 4.5f;
        minSuspensionDamp = 0.6f;
        maxSuspensionDamp = 0.9f;
        minGrip = 0.4f;
        maxGrip = 0.9f;
        minStabilizer = -25f;
        maxStabilizer = -50f;
        minBodyGrip = 0.4f;
        maxBodyGrip = 1f;
        bodyBounciness = 0.1f;
        centerOfMass = new Vector2(0f, -0.3f);
        carType = Enums.CarType.RearWheelDrive;
        gravity = 0.8f;
    }
}
