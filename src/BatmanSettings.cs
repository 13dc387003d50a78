using UnityEngine;

/// <summary>
/// The sixth car: four-wheel drive. BaseCarSettings blends each min/max pair by the
/// upgrade level out of 7, so a new car at level 1 starts one seventh of the way up.
/// </summary>
public class BatmanSettings : BaseCarSettings
{
    public BatmanSettings()
    {
        minTorque = 4000f;
        maxTorque = 7500f;
        minSpeed = 40f;
        maxSpeed = 60f;
        minSpin = 90f;
        maxSpin = 150f;
        minSuspensionFrequency = 3.5f;
        maxSuspensionFrequency = 5.5f;
        minSuspensionDamp = 0.6f;
        maxSuspensionDamp = 0.9f;
        minGrip = 0.5f;
        maxGrip = 1.1f;
        minStabilizer = -35f;
        maxStabilizer = -65f;
        minBodyGrip = 0.4f;
        maxBodyGrip = 1f;
        bodyBounciness = 0.1f;
        centerOfMass = new Vector2(0f, -0.3f);
        carType = Enums.CarType.FourWheelDrive;
        gravity = 1f;
    }
}
