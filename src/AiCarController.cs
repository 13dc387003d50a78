/*
 * Turns gas and brake requests into wheel-joint motor speeds and mid-air torque for an AI car.
 * InputControl sets the pedal flags, and the boss overload also sets the speed multiplier. Each
 * frame Update ramps or decays speedR and speedF depending on whether either wheel is down. It
 * then clamps both to maxSpeed times the multiplier and writes them to the WheelJoint2D motors
 * that Start cached. The wheel-down flags are read here but set elsewhere.
 */
using UnityEngine;

public class AiCarController : MonoBehaviour
{
	////Motor References
	public CircleCollider2D WheelR;
	public CircleCollider2D WheelF;
	public JointMotor2D WheelRMotor;
	public JointMotor2D WheelFMotor;
	
	//Suspension References
	public JointSuspension2D WheelRSuspension;
	public JointSuspension2D WheelFSuspension;

	
	//rays
	public bool rWheelDown;
	public bool fWheelDown;
	public bool inAir;
	
	//Frame Reference
	public Transform frame;
	public GameObject head;	
	//Speed Settings
	public float speedF;
	public float speedR;

	//Curves
	public AnimationCurve motorDecayCurve;
	public AnimationCurve accelerationCurve;
	public AnimationCurve breakCurve;
		
	//Idle
	public bool onIdle;
	//Go
	public bool onGas;
	//Stop
	bool breakOn;
	/// <summary>
	/// Pedal state from InputControl. Both can be on at once, and then on the ground both gas and
	/// brake apply.
	/// </summary>
	bool gasOn;
	public float idleTime;
	public float gasTimer;
	public float breakTimer;
	public float airTimer;	
	
	//DownForce
	public bool downForceActive;	
	//eyes
	public GameObject faceObject;
	public GameInit gameInit;
	
	float driveSpeedF = 2000;
	public float carAirTurnSpeed = 150;
	public float driveSpeedR = 1500;
	public float maxSpeed = 2500;
	float speedMultiplier = 1;
	float suspensionF = 10;
	public float suspensionR = 10;
	public float acceleration = 50;
	public float currentAirTorque;
	/// <summary>
	/// Caps the torque summed over airborne frames. At 150 per frame the cap is reached after 200
	/// frames.
	/// </summary>
	float maxAirTorque = 30000;

	public bool debugging = true;
		
    //Car Related Settings
    public float distToGround = 1f;
    public bool driveF = true;
    public bool driveR = true;
    public float driveBalanceF = 1.0f;
    public float driveBalanceR = 1.0f;	

	#region getters & setters
	public float DriveSpeed
	{
		// Reading returns only the front value, while writing sets both front and rear.
		get {return driveSpeedF;}
		
		set 
		{
			driveSpeedF = value;
			driveSpeedR = value;
		}
	}
	public float Suspension
	{
		get {return suspensionF;}
		
		set
		{
			suspensionF = value;
			suspensionR = value;
		}
	}
	#endregion
	
	void Start ()
	{
		frame = transform.parent;
        gameInit = FindObjectOfType<GameInit>();

		head.GetComponent<HeadCollision>().SetCarController(this);
		float DT = 0;
		//Get Motor
        if(driveR)        
        {
            WheelR.GetComponent<WheelJoint2D>().useMotor = true;
            // JointMotor2D and JointSuspension2D are structs, so these are copies. Changes only
            // take effect when assigned back to the joint, as below and in Update.
            WheelRMotor= WheelR.GetComponent<WheelJoint2D>().motor;
            WheelRMotor.motorSpeed = DT;
        }
        if (driveF)        
        {
            WheelF.GetComponent<WheelJoint2D>().useMotor = true;
            WheelFMotor = WheelF.GetComponent<WheelJoint2D>().motor;
            WheelFMotor.motorSpeed = DT;
        }
        WheelRSuspension = WheelR.GetComponent<WheelJoint2D>().suspension;
        WheelFSuspension = WheelF.GetComponent<WheelJoint2D>().suspension;
        
		//Set suspension to Frequency
		WheelRSuspension.frequency = suspensionR;
		WheelFSuspension.frequency = suspensionF;
		
		WheelR.GetComponent<WheelJoint2D>().suspension = WheelRSuspension;
		WheelF.GetComponent<WheelJoint2D>().suspension = WheelFSuspension;
		
		//////
		//set downforce
		//////
		transform.parent.GetComponent<DownForce>().enabled = downForceActive;

		
	}
	
	bool IsGrounded()
    {
		Debug.DrawRay(frame.position, -frame.up, Color.red);
        RaycastHit2D[] hits = Physics2D.RaycastAll(frame.position, -frame.up, distToGround + 0.1f);
		// Skips index 0, the nearest hit. Only a ground_collider tag further along within
		// distToGround + 0.1 counts.
		if(hits.Length > 1)
		{
	        for(int j = 1; j < hits.Length; j++)
	        {
	            if(hits[j].transform.tag.Equals("ground_collider"))
	            {
	                return true;
	            }
	        }
		}
        return false;
    }
	void Update ()
	{
		if(fWheelDown == false && rWheelDown == false)
		{
			inAir = true;
		}
		else
		{
			inAir = false;
		}
		
		/*
		* AiCar movement ... G A S / B R E A K
		*
		*/
		if(inAir == false)
		{
			airTimer = 0;
			// This runs before onGas is set, so gasTimer starts counting from the second grounded
			// frame with gas held.
			CurveTimer(ref gasTimer, 1, onGas);
			if(gasOn)
			{
				onGas = true;
				if(speedR < 0 && driveR)
					speedR = 0;
				if(speedF < 0 && driveF)
					speedF = 0;
				
				// Speed changes per frame, not per second: +50 per frame at the default for gas,
				// and -150 for brake.
				if(driveR)					
					speedR += acceleration;				
				if(driveF)					
					speedF += acceleration;
			}
			CurveTimer(ref breakTimer, 1, breakOn);
			if(breakOn)
			{
				if(driveR)
					speedR -= acceleration * 3.0f;
				if(driveF)
					speedF -= acceleration * 3.0f;
			}
			currentAirTorque = 0;
		}
		else
		{
			airTimer += Time.deltaTime;
			if(gasOn)
			{
				if(currentAirTorque < maxAirTorque)
				{
					currentAirTorque += carAirTurnSpeed;
					frame.rigidbody2D.AddTorque(carAirTurnSpeed);
				}
				else
				{
					Debug.Log("Max air turn");
				}
		
				// Gas in the air sets both wheels straight to the cap, 2500 at the defaults.
				speedR = maxSpeed * speedMultiplier;
				speedF = maxSpeed * speedMultiplier;
				onIdle = false;
			} 
			else if(breakOn)
			{
				if(currentAirTorque > -maxAirTorque)
				{
					currentAirTorque -= carAirTurnSpeed;
					frame.rigidbody2D.AddTorque(-carAirTurnSpeed);
				}
				else
				{
					Debug.Log("-Max air turn");
				}
				// Braking in the air lowers speed by 1% of the cap each frame, 25 at the defaults.
				speedR += -(maxSpeed * 0.01f) * speedMultiplier;
				speedF += -(maxSpeed * 0.01f) * speedMultiplier;
				onIdle = false;
			} 
			else
			{
				WheelR.GetComponent<WheelJoint2D>().useMotor = false;                
				WheelF.GetComponent<WheelJoint2D>().useMotor = false;
				onIdle = true;
			}
		}

		// 空气中无踩、松油门 开始IDLE状态
		
		CurveTimer(ref idleTime, 3, onIdle);		
		// On the ground with no pedal, speeds are multiplied each frame by the decay curve at
		// idleTime, which climbs to 3 s, so the wheels spin down.
		if( !gasOn && !breakOn && !inAir )//Idle Mode            
		{
			WheelR.GetComponent<WheelJoint2D>().useMotor = false;
			WheelF.GetComponent<WheelJoint2D>().useMotor = false;
			onIdle = true;
			speedR*= motorDecayCurve.Evaluate(idleTime);
			speedF*= motorDecayCurve.Evaluate(idleTime);
		}
		else if ( (!gasOn && !breakOn) && inAir )
		{
			onIdle = true;
		}
		else
		{
			onIdle = false;
		}
		//motor direction
		if(driveR && !onIdle)
		{
			if(speedR >= 0 && speedR >= maxSpeed * speedMultiplier)
				speedR = maxSpeed * speedMultiplier;
			else if(speedR <= 0 && speedR <= -maxSpeed * speedMultiplier)
				speedR = -maxSpeed * speedMultiplier;
			
			
			WheelRMotor.motorSpeed = speedR * driveBalanceR;
			WheelR.GetComponent<WheelJoint2D>().motor = WheelRMotor;
		}
		if(driveF && !onIdle)
		{
			if(speedF >= 0 && speedF >= maxSpeed * speedMultiplier)
				speedF = maxSpeed * speedMultiplier;
			else if(speedF <= 0 && speedF <= -maxSpeed * speedMultiplier)
				speedF = -maxSpeed * speedMultiplier;
			
			WheelFMotor.motorSpeed = speedF * driveBalanceF;
			WheelF.GetComponent<WheelJoint2D>().motor = WheelFMotor;
		}
		
		if(debugging)//Editor Debugging 
		{
			WheelRSuspension.frequency = suspensionR;
			WheelFSuspension.frequency = suspensionF;
			WheelR.GetComponent<WheelJoint2D>().suspension = WheelRSuspension;
		        WheelF.GetComponent<WheelJoint2D>().suspension = WheelFSuspension;
		}
	}
	#region Helping Methods
	/// <summary>
	/// Adds frame time while running until the timer reaches curveLength, possibly overshooting by
	/// one frame, and resets to 0 when not running.
	/// </summary>
	void CurveTimer(ref float timer, float curveLength, bool isRunning)
	{		
		if(isRunning)
		{
			if(timer < curveLength)
				timer += Time.deltaTime;
		}
		else
		{
			timer = 0;
		}
	}
	public void InputControl(bool gas, bool onOff)
	{
		if(gas)
		{
			gasOn = onOff;
		}
		else
		{
			breakOn = onOff;
		}
	}


	//THIS IS FOR THE BOSS AI
	public void InputControl(bool gas, bool onOff, float speedMulti)
	{
		// The multiplier persists and scales the clamp, the airborne gas speed and MaxForward.
		speedMultiplier = speedMulti;
		if(gas)
		{
			gasOn = onOff;
		}
		else
		{
			breakOn = onOff;
		}
	}
	public bool speedNotDown
	{
		get;
		set;
	}
	public void MaxForward()
	{
		speedR = maxSpeed * speedMultiplier;
		speedF = maxSpeed * speedMultiplier;
	}
	#endregion
}
