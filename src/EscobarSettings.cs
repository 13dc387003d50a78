using UnityEngine;

/// <summary>
/// Escobar's car: four-wheel drive. BaseCarSettings blends each min/max pair by the
/// upgrade level out of 7, so a new car at level 1 starts one seventh of the way up.
/// </summary>
public class EscobarSettings : BaseCarSettings
{
    public EscobarSettings()
    {
        minTorque = 3500f;
        maxTorque = 7000f;
        minSpeed = 35f;
        maxSpeed = 55f;
        minSpin = 80f;
        maxSpin = 140f;
        minSuspensionFrequency = 3f;
        maxSuspensionFrequency = 5f;
        minSuspensionDamp = 0.5f;
        maxSuspensionDamp = 0.9f;
        minGrip = 0.5f;
        maxGrip = 1f;
        minStabilizer = -30f;
        maxStabilizer = -60f;
        minBodyGrip = 0.4f;
        maxBodyGrip = 1f;
        bodyBounciness = 0.1f;
        centerOfMass = new Vector2(0f, -0.3f);
        carType = Enums.CarType.FourWheelDrive;
        gravity = 1f;
    }
}
