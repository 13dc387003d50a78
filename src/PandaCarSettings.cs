using UnityEngine;

/// <summary>
/// Panda car: four-wheel drive, bouncy body. BaseCarSettings blends each min/max pair by the
/// upgrade level out of 7, so a new car at level 1 starts one seventh of the way up.
/// </summary>
public class PandaCarSettings : BaseCarSettings
{
    public PandaCarSettings()
    {
        minTorque = 4000f;
        maxTorque = 8000f;
        minSpeed = 40f;
        maxSpeed = 60f;
        minSpin = 90f;
        maxSpin = 160f;
        minSuspensionFrequency = 3f;
        maxSuspensionFrequency = 5f;
        minSuspensionDamp = 0.6f;
        maxSuspensionDamp = 1f;
        minGrip = 0.6f;
        maxGrip = 1.1f;
        minStabilizer = -35f;
        maxStabilizer = -70f;
        minBodyGrip = 0.4f;
        maxBodyGrip = 1f;
        bodyBounciness = 0.3f;
        centerOfMass = new Vector2(0f, -0.3f);
        carType = Enums.CarType.FourWheelDrive;
        gravity = 1f;
    }
}
