/*
 * Drives a computer-controlled car built from a Rigidbody2D with two WheelJoint2D wheels. Start
 * loads per-episode tuning into CarSettings through BaseCarSettings.GetBossSettings, then pushes
 * suspension and tire friction onto the joints and the tire material. Each physics step,
 * FixedUpdate turns the public Direction input, which AiBossBaseNew writes, into motor speeds,
 * forces and torques. It picks ground or air handling from the static AiCarInfo flags and
 * publishes speed and wheel spin back to AiCarInfo. While IsFarting is set, a timed burst adds an
 * extra push.
 */
using UnityEngine;

public class AiCar : MonoBehaviour
{
    private static AiCar _instance;

    /// <summary>
    /// Lazily finds the first AiCar in the scene on first access and caches it; it yields null if
    /// the scene has none.
    /// </summary>
    public static AiCar instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<AiCar>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Start fills these from GetBossSettings. torque becomes wheel motor speed, speedMultiplier
    /// both scales and caps the ground push, spinMultiplier sets air rotation, and stabilizer sets
    /// the ground leveling torque.
    /// </summary>
    public struct CarSettings
    {
        public float maxTorque;
        public float maxSpeed;
        public float torque;
        public float speedMultiplier;
        public float spinMultiplier;
        public float suspensionFrequency;
        public float suspensionDamp;
        public float tire;
        public float stabilizer;
    }

    public Transform centerOfMass;

    public float Direction;

    public int DamageStage;

    private bool _isFarting;

    private Enums.Direction lastDirection;

    private float frontAccelerator;

    private float speedMultiplier;

    private float spinMultiplier;

    private float suspensionMultiplier;

    private float tireMultiplier;

    private bool throttle;

    private Rigidbody2D myRigidBody2D;

    private Rigidbody2D tireRigidBody2D;

    private WheelJoint2D[] wheelJoints;

    private JointSuspension2D frontSuspension;

    private JointSuspension2D rearSuspension;

    private JointMotor2D motorBack;

    private JointMotor2D motorFront;

    private PhysicsMaterial2D gripTire;

    private PhysicsMaterial2D tire;

    private CarSettings carSettings;

    private AiBossBase _aiBossBase;

    /// <summary>
    /// Setting true schedules FartDisabler to clear the flag after 3 seconds, and setting false
    /// schedules nothing. FixedUpdate therefore applies the burst for about that long.
    /// </summary>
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
                Invoke("FartDisabler", 3f);
            }
        }
    }

    private void FartDisabler()
    {
        IsFarting = false;
    }

    private void Start()
    {
        // The centre of mass follows a child marker's local position; FixedUpdate repeats this so
        // that moving the marker at runtime takes effect.
        rigidbody2D.centerOfMass = centerOfMass.transform.localPosition;
        wheelJoints = gameObject.GetComponents<WheelJoint2D>();
        // Index 0 is treated as the front wheel and index 1 as the rear throughout, so this
        // depends on the order of the components on the object.
        motorFront = wheelJoints[0].motor;
        motorBack = wheelJoints[1].motor;
        myRigidBody2D = rigidbody2D;
        // The front tire's body is found by name under the parent, and its angular velocity is
        // published as RPM each step.
        tireRigidBody2D = transform.parent.FindChild("Front Tire").rigidbody2D;
        // This is the shared physics material, so the friction set below applies to every collider
        // that uses it.
        tire = GameObject.FindGameObjectWithTag("front_tire_ai").collider2D.sharedMaterial;
        carSettings = new CarSettings();
        BaseCarSettings settings = new BaseCarSettings();
        settings.GetBossSettings(ref carSettings, GameInfo.CurrentEpisodeData.Code);
        
        //hack for AiCarInfo
        AiCarInfo.MaxRPM = carSettings.maxTorque;
        AiCarInfo.MaxSpeed = carSettings.maxSpeed;

        // JointSuspension2D is a struct, so these copies are edited and then written back to the
        // joints; editing the copies alone would change nothing.
        frontSuspension = wheelJoints[0].suspension;
        rearSuspension = wheelJoints[1].suspension;
        frontSuspension.frequency = carSettings.suspensionFrequency;
        rearSuspension.frequency = carSettings.suspensionFrequency;
        frontSuspension.dampingRatio = carSettings.suspensionDamp;
        rearSuspension.dampingRatio = carSettings.suspensionDamp;
        wheelJoints[0].suspension = frontSuspension;
        wheelJoints[1].suspension = rearSuspension;
        tire.friction = carSettings.tire;
        _aiBossBase = GetComponent<AiBossBase>();
    }

    /// <summary>
    /// Runs every physics step. The motor structs are only applied to the joints at the end, after
    /// the direction branches have set their speeds.
    /// </summary>
    private void FixedUpdate()
    {
        rigidbody2D.centerOfMass = centerOfMass.transform.localPosition;
        AiCarInfo.RPM = tireRigidBody2D.angularVelocity;
        AiCarInfo.Speed = myRigidBody2D.velocity.magnitude;
        if (!GameManager.IsPaused && !GameManager.IsDead)
        {
            if (Direction != 0f)
            {
                if (AiCarInfo.isAir || AiCarInfo.isRearAir || AiCarInfo.isFrontAir)
                {
                    // If any wheel is off the ground, the car rotates its body instead of driving.
                    // For example, spinMultiplier 128 with Direction 1 gives about 402 torque per
                    // step.
                    myRigidBody2D.AddTorque(carSettings.spinMultiplier * Mathf.PI * Direction, ForceMode2D.Force);
                }
                else
                {
                    // The push fades linearly as horizontal speed approaches speedMultiplier,
                    // because Lerp clamps its factor to 1. With speedMultiplier 25 and velocity.x
                    // 10, the factor is 0.4 and speedMod is 15; at 25 or more, speedMod is 0.
                    var speedMod = Mathf.Lerp(carSettings.speedMultiplier, 0, Mathf.Abs(myRigidBody2D.velocity.x) / carSettings.speedMultiplier);

                    myRigidBody2D.AddForce(Vector2.right * Direction * speedMod);

                    // Leveling torque grows with horizontal speed. For example, stabilizer -48 at
                    // velocity.x 20 gives -48 × π × 20 × 0.0125 ≈ -37.7.
                    rigidbody2D.AddTorque(carSettings.stabilizer * Mathf.PI * myRigidBody2D.velocity.x * 0.0125f, ForceMode2D.Force);
                }
            }
            if (IsFarting)
            {
                // The burst pushes along the car's own right axis plus straight up, and adds half
                // the air spin torque in the current Direction.
                myRigidBody2D.AddForce(transform.right * 500f + Vector3.up * 350f);
                myRigidBody2D.AddTorque(carSettings.spinMultiplier * Mathf.PI * Direction * 0.5f, ForceMode2D.Force);
            }
            if (Direction > 0f)
            {
                throttle = false;
                // Ramps from 0 to 1 over about one second of held input; in the air it jumps
                // straight to 1.
                frontAccelerator += Time.deltaTime;
                if (frontAccelerator > 1f || AiCarInfo.isAir)
                {
                    frontAccelerator = 1f;
                }
                // Forward drive runs only while the car is not rolling backward faster than 2
                // units per second; otherwise both motors stop and the ramp restarts.
                if (myRigidBody2D.velocity.x >= -2f)
                {
                    // Screeching is on while the rear wheel touches ground and speed is under 30.
                    if (!AiCarInfo.isRearAir && myRigidBody2D.velocity.x < 30f)
                    {
                        AiCarInfo.isScreeching = true;
                    }
                    else
                    {
                        AiCarInfo.isScreeching = false;
                    }
                    // The rear motor runs at 70% of the front. With torque -9500 and ramp 0.5, the
                    // front gets -4750 × m and the rear -3325 × m, where m is
                    // _aiBossBase.speedMultiplier.
                    motorBack.motorSpeed = carSettings.torque * frontAccelerator * .7f * _aiBossBase.speedMultiplier;
                    motorFront.motorSpeed = carSettings.torque * frontAccelerator * _aiBossBase.speedMultiplier;
                }
                else if (myRigidBody2D.velocity.x < -2f)
                {
                    motorBack.motorSpeed = 0f;
                    motorFront.motorSpeed = 0f;
                    frontAccelerator = 0f;
                }
            }
            else if (Direction < 0f)
            {
                throttle = false;
                frontAccelerator += Time.deltaTime;
                if (frontAccelerator > 1f || AiCarInfo.isAir)
                {
                    frontAccelerator = 1f;
                }
                // Moving left powers only the rear motor and turns off the front one. Between 0
                // and 2 units per second rightward, the motor values are left as they were.
                if (myRigidBody2D.velocity.x < 0f)
                {
                    motorBack.motorSpeed = carSettings.torque * -frontAccelerator;
                    wheelJoints[0].useMotor = false;
                }
                else if (myRigidBody2D.velocity.x >= 2f)
                {
                    // At 2 or more units per second rightward, both motors stop and the ramp
                    // restarts.
                    AiCarInfo.isScreeching = false;
                    motorBack.motorSpeed = 0f;
                    motorFront.motorSpeed = 0f;
                    frontAccelerator = 0f;
                }
            }
            else
            {
                // With no input the car coasts, and the motors are disabled below.
                AiCarInfo.isScreeching = false;
                throttle = true;
                frontAccelerator = 0f;
            }
            if (!throttle)
            {
                // Writing back is required because JointMotor2D is a struct. The front motor is
                // skipped while moving left, which matches the reverse branch that drives only the
                // rear.
                if (!(myRigidBody2D.velocity.x < 0f))
                {
                    wheelJoints[0].motor = motorFront;
                }
                wheelJoints[1].motor = motorBack;
            }
            else
            {
                // Zero input disables every joint motor so the wheels roll freely.
                for (int i = 0; i < wheelJoints.Length; i++)
                {
                    wheelJoints[i].useMotor = false;
                }
                AiCarInfo.isScreeching = false;
            }
        }
    }
}
