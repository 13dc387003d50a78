using System.Collections;
using UnityEngine;

/// <summary>
/// The player's car. It takes its settings from the current vehicle and its upgrades, drives its
/// WheelJoint2D motors by Direction (1 gas, -1 brake or reverse, 0 coast), turns in the air, boosts
/// and jumps, and scores air time and flips. Its start also starts the level.
/// </summary>
public class Car : MonoBehaviour
{
    private static Car _instance;

    public static Car instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<Car>();
            }
            return _instance;
        }
    }

    public struct CarSettings
    {
        public float maxTorque;
        public float maxSpeed;
        public float maxSpin;
        public float maxTire;
        public float maxDamp;
        public float torque;
        public float speedMultiplier;
        public float spinMultiplier;
        public float suspensionFrequency;
        public float suspensionDamp;
        public float tire;
        public float stabilizer;
        public float bodyGrip;
        public float bodyBounciness;
        public Vector2 centerOfMass;
        public Enums.CarType carType;
        public float gravity;
    }

    /// <summary>
    /// Seconds one boost lasts. Each level starts it at BoostTime, and the driver's skill adds to it.
    /// </summary>
    public static float FartingTime;

    public float BoostTime = 2f;

    public float JumpForce = 12f;

    /// <summary>
    /// A wheel is on the ground while the ground lies within this distance below its centre.
    /// </summary>
    public float GroundDistance = 1f;

    /// <summary>
    /// The air score starts after MinAirTime seconds in the air and is worth AirScorePerSecond per
    /// second; for example, 5 s of air scores 500. Each full flip adds FlipScore to the spin score.
    /// </summary>
    public float MinAirTime = 1f;
    public float AirScorePerSecond = 100f;
    public int FlipScore = 500;

    public int Direction;

    private bool _isFarting;

    private bool motorsDisabled;

    private float frontAccelerator;

    private float jumpLock;

    private Rigidbody2D myRigidBody2D;

    private Transform frontTire;

    private Transform rearTire;

    private WheelJoint2D[] wheelJoints;

    private JointMotor2D motorFront;

    private JointMotor2D motorBack;

    private CarSettings carSettings;

    private bool wasInAir;
    private float airTime;
    private float nextAirScoreTime;
    private float spin;
    private float lastAngle;
    private int airScore;
    private int spinScore;
    private int frontFlips;
    private int backFlips;

    public bool IsFarting
    {
        get
        {
            return _isFarting;
        }
        set
        {
            _isFarting = value;
            if (value)
            {
                // One boost at a time: the next is allowed once this one has burnt out.
                GameEvents.instance.CanUseBoost = false;
                CancelInvoke("FartDisabler");
                Invoke("FartDisabler", FartingTime);
            }
        }
    }

    private void Awake()
    {
        // Every level starts from a clean state; the skills switched on in Start add to it.
        GameManager.IsDead = false;
        GameManager.IsPaused = false;
        GameManager.IsRunning = false;
        GameManager.BossCountDown = false;
        GameManager.BossFalseStart = false;
        GameManager.DamageTaken = false;
        GameManager.DynamiteRunning = false;
        GameManager.AscendingTimer = 0f;
        GameManager.TokenMagnification = 0f;
        GameEvents.FlipCount = 0;
        CarInfo.isFrontAir = false;
        CarInfo.isRearAir = false;
        FartingTime = BoostTime;
    }

    private IEnumerator Start()
    {
        myRigidBody2D = rigidbody2D;
        frontTire = GameObject.FindGameObjectWithTag("front_tire").transform;
        rearTire = GameObject.FindGameObjectWithTag("rear_tire").transform;
        // Joint 0 holds the front wheel, the others the rear ones. JointMotor2D is a struct, so
        // these are copies that SetMotors writes back to the joints.
        wheelJoints = gameObject.GetComponents<WheelJoint2D>();
        motorFront = wheelJoints[0].motor;
        motorBack = wheelJoints[1].motor;

        // The settings object is taken before the skills switch on, because a vehicle may reset
        // its magnifications when asked for it; the values are read after, so the skills count.
        NorriTra.Vehicle vehicle = GameInfo.CurrentVehicle;
        BaseCarSettings settings = vehicle.CarSettings;
        GameInfo.CurrentCharacter.ActivateCharacterSkill();
        if (vehicle.MaxUpgrade)
        {
            vehicle.ActivateMaxUpgradeSkill();
        }
        carSettings = new CarSettings();
        settings.GetSettings(ref carSettings, vehicle);
        ApplySettings();

        GameEvents.instance.CanUseSpring = true;
        // In the tutorial the boost is allowed only once its lesson comes.
        GameEvents.instance.CanUseBoost = !GameInfo.Tutorial;

        // A boss race starts after a countdown from 3, and the game waits paused until then.
        if (GameInfo.BossBattle)
        {
            GameManager.IsPaused = true;
            GameManager.BossCountDown = true;
            for (int count = 3; count > 0; count--)
            {
                GameEvents.instance.ToggleCountdown(count);
                yield return new WaitForSeconds(1f);
            }
            GameEvents.instance.ToggleCountdown(0);
            GameManager.BossCountDown = false;
            GameManager.IsPaused = false;
        }
        GameManager.IsRunning = true;
    }

    private void ApplySettings()
    {
        myRigidBody2D.centerOfMass = carSettings.centerOfMass;
        myRigidBody2D.gravityScale = carSettings.gravity;
        Collider2D body = GameObject.FindGameObjectWithTag("Body").collider2D;
        body.sharedMaterial.friction = carSettings.bodyGrip;
        body.sharedMaterial.bounciness = carSettings.bodyBounciness;
        frontTire.collider2D.sharedMaterial.friction = carSettings.tire;
        rearTire.collider2D.sharedMaterial.friction = carSettings.tire;

        // JointSuspension2D is a struct too, so each copy is assigned back to its joint.
        foreach (WheelJoint2D joint in wheelJoints)
        {
            JointSuspension2D suspension = joint.suspension;
            suspension.frequency = carSettings.suspensionFrequency;
            suspension.dampingRatio = carSettings.suspensionDamp;
            joint.suspension = suspension;
        }
    }

    private void Update()
    {
        if (GameManager.IsRunning && !GameManager.IsPaused)
        {
            if (!GameManager.IsDead)
            {
                GameManager.AscendingTimer += Time.deltaTime;
            }
            UpdateTricks();
        }
    }

    private void FixedUpdate()
    {
        UpdateGround();
        if (!GameManager.IsPaused && !GameManager.IsDead && !motorsDisabled)
        {
            Drive();
        }
    }

    /// <summary>
    /// Looks for ground below each wheel. Right after a jump both wheels count as airborne for half
    /// a second, while the car leaves the ground.
    /// </summary>
    private void UpdateGround()
    {
        if (jumpLock > 0f)
        {
            jumpLock -= Time.fixedDeltaTime;
            return;
        }
        CarInfo.isFrontAir = !OnGround(frontTire);
        CarInfo.isRearAir = !OnGround(rearTire);
    }

    private bool OnGround(Transform tire)
    {
        // The ray starts inside the tire, which it skips; the car's other parts and triggers are not ground.
        foreach (RaycastHit2D hit in Physics2D.RaycastAll(tire.position, -Vector2.up, GroundDistance))
            if (!hit.collider.isTrigger && hit.transform.root != transform.root)
                return true;
        return false;
    }

    private void Drive()
    {
        bool inAir = CarInfo.isFrontAir || CarInfo.isRearAir;

        if (Direction != 0)
        {
            if (inAir)
            {
                // With a wheel off the ground the pedals only turn the car: gas tips it back,
                // brake tips it forward.
                myRigidBody2D.AddTorque(carSettings.spinMultiplier * Mathf.PI * Direction, ForceMode2D.Force);
            }
            else
            {
                // The push fades with horizontal speed and is gone at speedMultiplier; Lerp clamps,
                // so faster gives none.
                float speedMod = Mathf.Lerp(carSettings.speedMultiplier, 0f, Mathf.Abs(myRigidBody2D.velocity.x) / carSettings.speedMultiplier);
                myRigidBody2D.AddForce(Vector2.right * Direction * speedMod);
                myRigidBody2D.AddTorque(carSettings.stabilizer * Mathf.PI * myRigidBody2D.velocity.x * 0.0125f, ForceMode2D.Force);
            }
        }

        if (IsFarting)
        {
            // The boost pushes on past the top speed, as hard as full gas does from a standstill.
            myRigidBody2D.AddForce(transform.right * carSettings.speedMultiplier);
        }

        if (Direction > 0)
        {
            // Motor output ramps up over one second; in the air it is full at once. The wheels turn
            // clockwise (negative speed) to drive right, the rear ones at 70%.
            frontAccelerator += Time.fixedDeltaTime;
            if (frontAccelerator > 1f || inAir)
            {
                frontAccelerator = 1f;
            }
            motorFront.motorSpeed = -carSettings.torque * frontAccelerator;
            motorBack.motorSpeed = -carSettings.torque * frontAccelerator * .7f;
            SetMotors(carSettings.carType != Enums.CarType.RearWheelDrive, true);
        }
        else if (Direction < 0)
        {
            if (myRigidBody2D.velocity.x < 0f)
            {
                // Reversing drives the rear wheels only.
                frontAccelerator += Time.fixedDeltaTime;
                if (frontAccelerator > 1f || inAir)
                {
                    frontAccelerator = 1f;
                }
                motorBack.motorSpeed = carSettings.torque * frontAccelerator;
                SetMotors(false, true);
            }
            else
            {
                // Rolling forward, both motors hold the wheels still, which brakes.
                frontAccelerator = 0f;
                motorFront.motorSpeed = 0f;
                motorBack.motorSpeed = 0f;
                SetMotors(true, true);
            }
        }
        else
        {
            frontAccelerator = 0f;
            SetMotors(false, false);
        }
    }

    private void SetMotors(bool front, bool rear)
    {
        wheelJoints[0].useMotor = front;
        wheelJoints[0].motor = motorFront;
        for (int i = 1; i < wheelJoints.Length; i++)
        {
            wheelJoints[i].useMotor = rear;
            wheelJoints[i].motor = motorBack;
        }
    }

    /// <summary>
    /// Follows one jump from take-off to landing: air time and the turn since take-off, shown as
    /// the air and spin scores while in the air.
    /// </summary>
    private void UpdateTricks()
    {
        bool inAir = CarInfo.isFrontAir && CarInfo.isRearAir;
        float angle = transform.eulerAngles.z;

        if (inAir)
        {
            if (!wasInAir)
            {
                CancelInvoke("HideScores");
                airTime = 0f;
                spin = 0f;
                airScore = 0;
                spinScore = 0;
                frontFlips = 0;
                backFlips = 0;
                nextAirScoreTime = MinAirTime;
            }
            else
            {
                spin += Mathf.DeltaAngle(lastAngle, angle);
            }
            airTime += Time.deltaTime;

            // The air score shows after MinAirTime and rises every half second of air.
            if (airTime >= nextAirScoreTime)
            {
                if (airScore == 0)
                {
                    GameEvents.instance.AirScoreTrigger(true);
                }
                airScore = (int)(airTime * AirScorePerSecond);
                GameEvents.instance.AirScoreTrigger(airScore);
                nextAirScoreTime += 0.5f;
            }

            // Turning counter-clockwise (nose up) makes back flips, clockwise front flips; each
            // full turn since take-off counts once.
            if (spin >= 360f * (backFlips + 1))
            {
                backFlips++;
                ScoreFlip();
            }
            else if (spin <= -360f * (frontFlips + 1))
            {
                frontFlips++;
                ScoreFlip();
            }
        }
        else if (wasInAir)
        {
            Land();
        }

        wasInAir = inAir;
        lastAngle = angle;
    }

    private void ScoreFlip()
    {
        if (spinScore == 0)
        {
            GameEvents.instance.SpinScoreTrigger(true);
        }
        spinScore += FlipScore;
        GameEvents.instance.SpinScoreTrigger(spinScore);
    }

    /// <summary>
    /// A wheel is back on the ground. The jump's tricks count only if the driver survived it; the
    /// score pop-ups stay a second longer.
    /// </summary>
    private void Land()
    {
        if (airScore == 0 && spinScore == 0)
        {
            return;
        }

        if (!GameManager.IsDead)
        {
            for (int i = 0; i < frontFlips + backFlips; i++)
            {
                GameEvents.FlipCount++;
                if (GameEvents.whenFlip != null)
                {
                    GameEvents.whenFlip();
                }
            }
            StatsCounter.instance.AddFlips(frontFlips, backFlips);
            IngameCharacterController.instance.AddExperience(airScore + spinScore);
            // A flip waters the fuse's torch longer than air time alone.
            RadarScript.instance.PlayerTricks(frontFlips + backFlips > 0 ? 0 : 1);
        }
        Invoke("HideScores", 1f);
    }

    private void HideScores()
    {
        GameEvents.instance.AirScoreTrigger(false);
        GameEvents.instance.SpinScoreTrigger(false);
    }

    private void FartDisabler()
    {
        _isFarting = false;
        GameEvents.instance.CanUseBoost = true;
    }

    /// <summary>
    /// FinishLevel stops the motors so the car rolls out; false gives them back.
    /// </summary>
    public void DisableMotors(bool disable)
    {
        motorsDisabled = disable;
        if (disable)
        {
            SetMotors(false, false);
        }
    }

    /// <summary>
    /// The spring: throws the car up along its own up direction. The ground rays wait half a
    /// second, so the wheels count as airborne at once and the spring fires once per jump.
    /// </summary>
    public void DoJump()
    {
        myRigidBody2D.AddForce(transform.up * JumpForce, ForceMode2D.Impulse);
        CarInfo.isFrontAir = true;
        CarInfo.isRearAir = true;
        jumpLock = 0.5f;
    }
}
