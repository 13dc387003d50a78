/*
 * Turns per-vehicle stat ranges into physics tuning. GetSettings fills the player's
 * Car.CarSettings, placing each stat between its min and max by upgrade level out of 7 plus an
 * extra magnification. GetBossSettings ignores the ranges and writes fixed per-episode values into
 * AiCar.CarSettings for AiCar.Start. GetMaxAndMin widens an AllCarSetting so it spans every
 * vehicle passed to it.
 */
using UnityEngine;

public class BaseCarSettings
{
    /// <summary>
    /// Each stat group is a min/max range; only torque and speed store their last computed value in
    /// the current field.
    /// </summary>
    protected float maxTorque;
    protected float minTorque;
    protected float currentTorque;
    protected float upgradeTorque;

    protected float maxSpeed;
    protected float minSpeed;
    protected float currentSpeed;
    protected float upgradeSpeed;

    protected float maxSpin;
    protected float minSpin;
    protected float currentSpin;
    protected float upgradeSpin;

    protected float maxSuspensionFrequency;
    protected float minSuspensionFrequency;
    protected float currentSuspensionFrequency;
    protected float upgradeSuspensionFrequency;

    protected float maxSuspensionDamp;
    protected float minSuspensionDamp;
    protected float currentSuspensionDamp;
    protected float upgradeSuspensionDamp;

    protected float maxGrip;
    protected float minGrip;
    protected float currentGrip;
    protected float upgradeGrip;

    protected float maxDownforce;
    protected float minDownforce;
    protected float currentDownforce;
    protected float upgradeDownforce;

    protected float maxStabilizer;
    protected float minStabilizer;

    protected float maxBodyGrip;
    protected float minBodyGrip;

    protected float bodyBounciness;
    protected float wheelSpeed;

    protected Vector2 centerOfMass = Vector2.zero;

    protected Enums.CarType carType;
    protected float gravity;

    /// <summary>
    /// The max values are copied unchanged so callers can compare against them. Working values come
    /// from the blending getters below, while bounciness, centre of mass, car type and gravity pass
    /// straight through.
    /// </summary>
    public void GetSettings(ref Car.CarSettings settings, NorriTra.Vehicle vehicle)
    {
        settings.maxTorque = maxTorque;
        settings.maxSpeed = maxSpeed;
        settings.maxSpin = maxSpin;
        settings.maxTire = maxGrip;
        settings.maxDamp = maxSuspensionDamp;

        settings.torque = GetTorque(vehicle);
        settings.speedMultiplier = GetSpeed(vehicle);
        settings.spinMultiplier = GetSpin(vehicle);
        settings.suspensionFrequency = GetSuspensionFrequency(vehicle);
        settings.suspensionDamp = GetSuspensionDamp(vehicle);
        settings.tire = GetGrip(vehicle);
        settings.stabilizer = GetStabilizer(vehicle);
        settings.bodyGrip = GetBodyGrip(vehicle);
        settings.bodyBounciness = bodyBounciness;

        settings.centerOfMass = centerOfMass;
        settings.carType = carType;
        settings.gravity = gravity;
    }

    /// <summary>
    /// Linear blend: with min 1000, max 2000, 3 top speed upgrades and no extra, the result is 1000
    /// + 1000 × 3/7 ≈ 1428.6. Seven upgrades reach max, and any extra magnification goes past it.
    /// </summary>
    float GetTorque(NorriTra.Vehicle vehicle)
    {
        currentTorque = minTorque + (maxTorque - minTorque) * ((vehicle.TopSpeedUpgrades / 7f) + vehicle.SpeedExtraMagnification);
        return currentTorque;
    }

    /// <summary>
    /// Uses the same top speed upgrade fraction as torque, so both rise together.
    /// </summary>
    float GetSpeed(NorriTra.Vehicle vehicle)
    {
        currentSpeed = minSpeed + (maxSpeed - minSpeed) * ((vehicle.TopSpeedUpgrades / 7f) + vehicle.SpeedExtraMagnification);
        return currentSpeed;
    }

    float GetSpin(NorriTra.Vehicle vehicle)
    {
        float curSpin = minSpin + (maxSpin - minSpin) * ((vehicle.SpinUpgrades / 7f) + vehicle.SpinExtraMagnification);
        return curSpin;
    }
    float GetSuspensionFrequency(NorriTra.Vehicle vehicle)
    {
        float curSuspensionFrequency = minSuspensionFrequency + (maxSuspensionFrequency - minSuspensionFrequency) * ((vehicle.SuspensionUpgrades / 7f) + vehicle.SuspensionExtraMagnification);
        return curSuspensionFrequency;
    }
    /// <summary>
    /// Frequency and damping share the suspension upgrade fraction.
    /// </summary>
    float GetSuspensionDamp(NorriTra.Vehicle vehicle)
    {
        float curSuspensionDamp = minSuspensionDamp + (maxSuspensionDamp - minSuspensionDamp) * ((vehicle.SuspensionUpgrades / 7f) + vehicle.SuspensionExtraMagnification);
        return curSuspensionDamp;
    }
    float GetGrip(NorriTra.Vehicle vehicle)
    {
        float curGrip = minGrip + (maxGrip - minGrip) * ((vehicle.TireUpgrades / 7f) + vehicle.TireExtraMagnification);
        return curGrip;
    }

    /// <summary>
    /// Driven by spin upgrades, like GetSpin.
    /// </summary>
    float GetStabilizer(NorriTra.Vehicle vehicle)
    {
        float curStabalizer = minStabilizer + (maxStabilizer - minStabilizer) * ((vehicle.SpinUpgrades / 7f) + vehicle.SpinExtraMagnification);
        return curStabalizer;
    }

    /// <summary>
    /// Inverted blend: starts at maxBodyGrip and falls toward minBodyGrip. For example, max 0.8 and
    /// min 0.2 with 7 upgrades gives 0.2.
    /// </summary>
    float GetBodyGrip(NorriTra.Vehicle vehicle)
    {
        float curBody = maxBodyGrip + (minBodyGrip - maxBodyGrip) * ((vehicle.SuspensionUpgrades / 7f) + vehicle.SuspensionExtraMagnification);
        return curBody;
    }

    /// <summary>
    /// Always returns 0, and GetSettings does not call it.
    /// </summary>
    float GetDownforce(NorriTra.Vehicle vehicle)
    {
        float curDownforce = 0f;
        return curDownforce;
    }

    /// <summary>
    /// Writes fixed values per episode, independent of the ranges. In AiCar, torque becomes motor
    /// speed, tire becomes friction on the shared front tire material, and maxTorque and maxSpeed
    /// are published to AiCarInfo.
    /// </summary>
    public void GetBossSettings(ref AiCar.CarSettings settings, Enums.Episode bossCode)
    {
        switch (bossCode)
        {
			case Enums.Episode.Hillbilly:
				  settings.maxTorque = -9500f;
				  settings.maxSpeed = 110f;
				  settings.torque = -9500f;
				  settings.speedMultiplier = 25f;
				  settings.spinMultiplier = 128f;
				  settings.suspensionFrequency = 5f;
				  settings.suspensionDamp = 0.75f;
				  settings.tire = 0.05f;
				  settings.stabilizer = -48f;
				  break;
			case Enums.Episode.Ghetto:
				  settings.maxTorque = -20000f;
				  settings.maxSpeed = 970f;
				  settings.torque = -7450f;
				  settings.speedMultiplier = 245f;
				  settings.spinMultiplier = 128f;
				  settings.suspensionFrequency = 3.5f;
				  settings.suspensionDamp = 0.5f;
				  settings.tire = 1.5f;
				  settings.stabilizer = -18f;
				  break;
			case Enums.Episode.Scifi:
				  settings.maxTorque = -2700f;
				  settings.maxSpeed = 80f;
				  settings.torque = -2200f;
				  settings.speedMultiplier = 90f;
				  settings.spinMultiplier = 128f;
				  settings.suspensionFrequency = 3f;
				  settings.suspensionDamp = 1f;
				  settings.tire = 0.01f;
				  settings.stabilizer = -16f;
				  break;
			case Enums.Episode.Communism:
				  settings.maxTorque = -2500f;
				  settings.maxSpeed = 75f;
				  settings.torque = -2000f;
				  settings.speedMultiplier = 85f;
				  settings.spinMultiplier = 128f;
				  settings.suspensionFrequency = 3f;
				  settings.suspensionDamp = 1f;
				  settings.tire = 0.01f;
				  settings.stabilizer = -16f;
				  break;
			case Enums.Episode.Escobar:
				  settings.maxTorque = -3000f;
				  settings.maxSpeed = 5f;
				  settings.torque = -16500f;
				  settings.speedMultiplier = 157f;
				  settings.spinMultiplier = 128f;
				  settings.suspensionFrequency = 3.7f;
				  settings.suspensionDamp = 1.1f;
				  settings.tire = 0.6f;
				  settings.stabilizer = -320f;
				  break;
			// Matches Hillbilly except for speedMultiplier, which is 110 instead of 25.
			default:
				settings.maxTorque = -9500f;
				settings.maxSpeed = 110f;
				settings.torque = -9500f;
				settings.speedMultiplier = 110f;
				settings.spinMultiplier = 128f;
				settings.suspensionFrequency = 5f;
				settings.suspensionDamp = 0.75f;
				settings.tire = 0.05f;
				settings.stabilizer = -48f;
				break;
        }
    }

    /// <summary>
    /// A MINCarControl of 0 marks an empty accumulator, so the first vehicle is copied in. Later
    /// vehicles only widen each range; for example, MAXSpeed 50 and a vehicle max of 60 gives 60.
    /// Car control is spin divided by gravity, and the method returns the object it was given.
    /// </summary>
    public AllCarSetting GetMaxAndMin(AllCarSetting allSettings, BaseCarSettings settings)
    {
        if (allSettings.MINCarControl == 0)
        {
            allSettings.MAXSpeed = settings.maxSpeed;
            allSettings.MAXCarControl = settings.maxSpin / settings.gravity;
            allSettings.MAXSuspensionDamp = settings.maxSuspensionDamp;
            allSettings.MAXGrip = settings.maxGrip;

            allSettings.MINSpeed = settings.minSpeed;
            allSettings.MINCarControl = settings.minSpin / settings.gravity;
            allSettings.MINSuspensionDamp = settings.minSuspensionDamp;
            allSettings.MINGrip = settings.minGrip;
        }
        else
        {
            allSettings.MAXSpeed = allSettings.MAXSpeed < settings.maxSpeed ? settings.maxSpeed : allSettings.MAXSpeed;
            allSettings.MAXSuspensionDamp = allSettings.MAXSuspensionDamp < settings.maxSuspensionDamp ? settings.maxSuspensionDamp : allSettings.MAXSuspensionDamp;
            allSettings.MAXGrip = allSettings.MAXGrip < settings.maxGrip ? settings.maxGrip : allSettings.MAXGrip;

            allSettings.MINSpeed = allSettings.MINSpeed > settings.minSpeed ? settings.minSpeed : allSettings.MINSpeed;
            allSettings.MINSuspensionDamp = allSettings.MINSuspensionDamp > settings.minSuspensionDamp ? settings.minSuspensionDamp : allSettings.MINSuspensionDamp;
            allSettings.MINGrip = allSettings.MINGrip > settings.minGrip ? settings.minGrip : allSettings.MINGrip;
            allSettings.MAXCarControl = allSettings.MAXCarControl > settings.maxSpin / settings.gravity ? allSettings.MAXCarControl : settings.maxSpin / settings.gravity;
            allSettings.MINCarControl = allSettings.MINCarControl < settings.minSpin / settings.gravity ? allSettings.MINCarControl : settings.minSpin / settings.gravity;

        }

        return allSettings;
    }
}
