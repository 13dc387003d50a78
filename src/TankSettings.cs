using UnityEngine;

/// <summary>
/// Tank: six wheels, heavy and low. BaseCarSettings blends each min/max pair by the
/// upgrade level out of 7, so a new car at level 1 starts one seventh of the way up.
/// </summary>
public class TankSettings : BaseCarSettings
{
    public TankSettings()
    {
        minTorque = 3000f;
        maxTorque = 6000f;
        minSpeed = 20f;
        maxSpeed = 40f;
        minSpin = 60f;
        maxSpin = 110f;
        minSuspensionFrequency = 3f;
        maxSuspensionFrequency = 5f;
        minSuspensionDamp = 0.6f;
        maxSuspensionDamp = 1f;
        minGrip = 0.5f;
        maxGrip = 1f;
        minStabilizer = -30f;
        maxStabilizer = -60f;
        minBodyGrip = 0.4f;
        maxBodyGrip = 1f;
        bodyBounciness = 0.05f;
        centerOfMass = new Vector2(0f, -0.4f);
        carType = Enums.CarType.SixWheelDrive;
        gravity = 1.2f;
    }
}
