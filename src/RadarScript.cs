/*
 * Drives the in-game radar bar. It maps the car's world x, and in boss battles the boss's x, onto
 * icon positions from -2 to 2 across RalvarexGenerator.Length. In other levels it runs a
 * torch-and-fuse countdown: the torch icon moves right and kills the player when it reaches the
 * player icon. Endless levels pin the player icon at 0, show a distance meter, and slide a record
 * flag past as the previous best nears. PlayerTricks starts the WateringTorch and DryTorch
 * coroutines, which share torchWet and reverseTorch with Update; in endless levels these flags
 * move the torch back or hold it in place.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class RadarScript : MonoBehaviour {

    //prefabs of instantiated objects
    public GameObject PlayerIcon;
    public GameObject BossIcon;
    public GameObject TorchIcon;
    public GameObject FinishIcon;
    public GameObject RecordIcon;
    public GameObject WaterDripping;
    public GameObject SmallWaterSplash;

    //reference to objects within the scene
    public Transform Fuse;
    public TextMesh TripMeter;
    public TextMesh RecordText;

    //private prefab instances
    private GameObject waterDripping;
    private GameObject smallWaterSplash;

    //particle system of prefabs
    private ParticleSystem waterDrippingParticle;
    private ParticleSystem smallWaterSplashParticle;

    //player prefab's car script
    private Car carController;

    //bossbattle car, hardcoded into the level.
    private AiCar bossController;

    //non-changable torch sizes
    private Vector3 torchFullScale;
    private Vector3 torchHalfScale;

    //only need fuse's x value of scales in coroutines
    private float fuseInitialXScale;

    private float previousRecord;
    /// <summary>
    /// Half the width of the distance window in which the record flag slides across the radar.
    /// </summary>
    private float flagMovingDistance = 20;

    //Is the torch wet?
    private bool torchWet = false;

    //is the torch moving forward or backward?
    private bool reverseTorch = false;

    List<FacebookFace> Naamat;

    //coroutines we'll store, in case we want to stop early
    System.Collections.IEnumerator wateringCoroutine;
    System.Collections.IEnumerator dryingCoroutine;

    private static RadarScript _instance;

    /// <summary>
    /// Looked up with FindObjectOfType on first access, then cached until the object is destroyed.
    /// </summary>
    public static RadarScript instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<RadarScript>();
            }

            return _instance;
        }
    }

    void Start()
    {
        // The water particle objects are parented to the car so they follow it; PlayerTricks plays
        // them.
        waterDripping = Instantiate(WaterDripping, Car.instance.transform.position, WaterDripping.transform.rotation) as GameObject;
        waterDripping.transform.parent = Car.instance.transform;
        waterDrippingParticle = waterDripping.GetComponent<ParticleSystem>();

        smallWaterSplash = Instantiate(SmallWaterSplash, Car.instance.transform.position, SmallWaterSplash.transform.rotation) as GameObject;
        smallWaterSplash.transform.parent = Car.instance.transform;
        smallWaterSplashParticle = smallWaterSplash.GetComponent<ParticleSystem>();

        

        // If no object is tagged "Player", the error is logged and carController stays null.
        try
        {
            carController = GameObject.FindGameObjectWithTag("Player").GetComponent<Car>();
        }
        catch (Exception e) 
        {
            Debug.Log("couldn't find player object: " + e.Message);
        }

        // There may be no boss yet at start; Update keeps retrying in boss battles.
        bossController = FindObjectOfType<AiCar>();

        torchFullScale = TorchIcon.transform.localScale;
        // Half the starting scale is the size a wet torch shrinks to; DryTorch grows it back to
        // the full scale.
        torchHalfScale = TorchIcon.transform.localScale/2;

        // The fuse's starting length caps how far reversing can regrow it.
        fuseInitialXScale = Fuse.localScale.x;

        if (GameInfo.EndlessLevel)
        {
            previousRecord = GameInfo.CurrentEpisodeData.EndlessScore;

            if (previousRecord > 0)
            {
                RecordIcon.gameObject.SetActive(true);
            }
            TripMeter.gameObject.SetActive(true);
            FinishIcon.gameObject.SetActive(false);

            // In endless levels the player icon stays at the centre, and only the torch and record
            // flag move relative to it.
            PlayerIcon.transform.localPosition = new Vector2(0, PlayerIcon.transform.localPosition.y);

            RecordText.text = ((int)previousRecord).ToString();
        }
    }
	
	void Update ()
    {
        if (!GameManager.IsPaused && !GameManager.IsDead)
        {
            if (TripMeter.gameObject.activeSelf)
            {
                // Negative results, such as before the starting point, are shown as 0.
                float carTripMeter = GameManager.CalculateDistance(45, carController.transform.position.x);
                if (carTripMeter < 0)
                {
                    carTripMeter = 0;
                }

                TripMeter.text = ((int)carTripMeter).ToString();

                // The flag moves only within 20 of the record. For example, with a record of 500
                // and a trip of 490, distance = (490 - 500 + 20) / 40 = 0.25, and Lerp(2, -2,
                // 0.25) puts the flag at 1. So it slides from the right edge at 480 to the left
                // edge at 520.
                if (carTripMeter + flagMovingDistance > previousRecord && carTripMeter - flagMovingDistance < previousRecord)
                {
                    float distance = 0;

                    distance = (carTripMeter - previousRecord + flagMovingDistance) / (2*flagMovingDistance);

                    RecordIcon.transform.localPosition = new Vector2(Mathf.Lerp(2, -2, distance), RecordIcon.transform.localPosition.y);

                }

            }

            // No icon mapping or torch movement happens until a level length exists, because the
            // code below divides by it.
            if (RalvarexGenerator.Length != 0)
            {
                // In boss battles, car x divided by level length maps onto -2 to 2. For example, x
                // 250 of length 1000 gives -2 + 4 × 0.25 = -1. Mathf.Lerp clamps, so positions
                // beyond either end stay at ±2.
                if (GameInfo.BossBattle)
                {
                    //translate players position
                    PlayerIcon.transform.localPosition = new Vector2(Mathf.Lerp(-2, 2, carController.transform.position.x / RalvarexGenerator.Length), PlayerIcon.transform.localPosition.y);

                    // The boss may spawn after Start, so it is looked up every frame until found.
                    if (bossController == null)
                    {
                        bossController = FindObjectOfType<AiCar>();
                    }
                    else
                    {
                        // Once a boss exists, the boss icon replaces the torch, which stays hidden
                        // for the battle.
                        if (!BossIcon.activeSelf)
                        {
                            BossIcon.SetActive(true);
                            TorchIcon.SetActive(false);
                        }

                        //translate bosses position
                        BossIcon.transform.localPosition = new Vector2(Mathf.Lerp(-2, 2, bossController.transform.position.x / RalvarexGenerator.Length), BossIcon.transform.localPosition.y);
                    }


                }
                else if (GameInfo.EndlessLevel)
                {
                    // In endless levels, the countdown starts once the car passes world x 100.
                    // While the torch is wet, none of this branch runs.
                    if (!torchWet)
                    {
                        if (!GameManager.DynamiteRunning)
                        {
                            if (carController.transform.position.x > 100)
                            {
                                GameManager.DynamiteRunning = true;
                                TorchIcon.SetActive(true);
                            }
                        }

                        if (GameManager.DynamiteRunning && !GameManager.IsDead)
                        {
                            // The fuse shortens at 0.08 times the torch's per-second step, so the
                            // two burn down together.
                            TorchIcon.transform.Translate(Vector2.right * Time.deltaTime * (65 / RalvarexGenerator.Length));
                            if (Fuse.localScale.x > 0)
                            {
                                Fuse.localScale = new Vector3(Fuse.localScale.x - Time.deltaTime * (65 / RalvarexGenerator.Length) * 0.08f, Fuse.localScale.y, Fuse.localScale.z);
                            }

                            //check if car has blown up, via it's torch icon and player icon. If our torch is already behind the player icon,

                            //we'll be done the game before this.
                            if (TorchIcon.transform.localPosition.x + 0.16f > PlayerIcon.transform.localPosition.x && !GameManager.IsDead)
                            {
                                // With the player icon pinned at 0, death comes once the torch's x
                                // exceeds -0.16.
                                IngameCharacterController.instance.Die(Enums.DeathType.Explode);
                            }
                        }
                    }
                    else if (torchWet && reverseTorch && GameManager.DynamiteRunning && !GameManager.IsDead)
                    {
                        // While wet and reversing, the torch moves back at 100 / Length per second
                        // and the fuse regrows at 0.08 of that, up to its starting length. Once
                        // drying clears reverseTorch, neither branch moves the torch, so it holds
                        // still until torchWet clears.
                        if (Fuse.localScale.x <= fuseInitialXScale)
                        {
                            TorchIcon.transform.Translate(-Vector2.right * Time.deltaTime * (100 / RalvarexGenerator.Length));
                            Fuse.localScale = new Vector3(Fuse.localScale.x + Time.deltaTime * (100 / RalvarexGenerator.Length) * 0.08f, Fuse.localScale.y, Fuse.localScale.z);
                        }
                    }
                }
                else
                {
                    PlayerIcon.transform.localPosition = new Vector2(Mathf.Lerp(-2, 2, carController.transform.position.x / RalvarexGenerator.Length), PlayerIcon.transform.localPosition.y);

                    if (!GameInfo.Tutorial && !GameManager.DynamiteRunning)
                    {
                        // The countdown starts when the player icon passes -1.25, which is 18.75%
                        // of the level length, since -2 + 4 × 0.1875 = -1.25. Tutorial levels
                        // never start it.
                        if(PlayerIcon.transform.localPosition.x > -1.25)
                        {
                            GameManager.DynamiteRunning = true;
                            TorchIcon.SetActive(true);
                        }

                    }

                    // This branch does not check torchWet, so in regular levels watering only
                    // changes the torch's size and the torch keeps advancing.
                    if (GameManager.DynamiteRunning && !GameManager.IsDead)
                    {
                        TorchIcon.transform.Translate(Vector2.right * Time.deltaTime * (65 / RalvarexGenerator.Length));
                        if (Fuse.localScale.x > 0)
                        {
                            Fuse.localScale = new Vector3(Fuse.localScale.x - Time.deltaTime * (65 / RalvarexGenerator.Length) * 0.08f, Fuse.localScale.y, Fuse.localScale.z);
                        }

                        //check if car has blown up, via it's torch icon and player icon. If our torch is already behind the player icon,

                        //we'll be done the game before this.
                        if (TorchIcon.transform.localPosition.x + 0.16f > PlayerIcon.transform.localPosition.x && !GameManager.IsDead)
                        {
                            IngameCharacterController.instance.Die(Enums.DeathType.Explode);  
                        }
                    }
                }
            }
        }
	}

    //called by Car, used to funciton Radar + Torch interactions when specific player tricks occur
    public void PlayerTricks(int trickNumber)
    {
        // Trick 0 waters for 3 seconds and then dries for 3; trick 1 uses 2 and 2. Other numbers
        // do nothing. A running watering is stopped first, so only one runs at a time.
        switch (trickNumber)
        {
            case 0:
                
                //bol passing
                reverseTorch = true;
                waterDrippingParticle.Play();
                smallWaterSplashParticle.Play();
                if (wateringCoroutine != null)
                {
                    StopCoroutine(wateringCoroutine);
                }
                wateringCoroutine = WateringTorch(3, 3);
                StartCoroutine(wateringCoroutine);
                break;
            case 1:

                //hole in one
                reverseTorch = true;
                waterDrippingParticle.Play();
                smallWaterSplashParticle.Play();
                if (wateringCoroutine != null)
                {
                    StopCoroutine(wateringCoroutine);
                }
                wateringCoroutine = WateringTorch(2, 2);
                StartCoroutine(wateringCoroutine);
                break;

            default:
                break;
        }
    }

    //call a coroutine to reverse the torch, 'dry' it out, and turn it sprite back to normal
    public System.Collections.IEnumerator WateringTorch(float wateringTime, float dryTime)
    {
        // A new watering cancels any drying in progress, so the two scale animations do not
        // overwrite each other.
        if(dryingCoroutine != null)
        {
            StopCoroutine(dryingCoroutine);
        }
        torchWet = true;

        float startTime = Time.time;

        while(Time.time - startTime < wateringTime)
        {
            // The lerp starts from the current scale with a rising t, so the torch eases toward
            // half size and reaches it when the time runs out.
            TorchIcon.transform.localScale = new Vector3(Mathf.Lerp(TorchIcon.transform.localScale.x, torchHalfScale.x, (Time.time -startTime)/ wateringTime), 
                                                         Mathf.Lerp(TorchIcon.transform.localScale.y, torchHalfScale.y, (Time.time - startTime) / wateringTime), 
                                                         TorchIcon.transform.localScale.z);
            // Waits one frame between scale steps.
            yield return 0;
        }

        // Drying starts straight after watering; the new drying is stored so a later watering can
        // stop it.
        dryingCoroutine = DryTorch(dryTime);

        StartCoroutine(dryingCoroutine);


        
    }

    public System.Collections.IEnumerator DryTorch(float time)
    {
        // reverseTorch clears as soon as drying begins, so in endless levels the torch stops
        // moving back while it is still wet.
        reverseTorch = false;

        float startTime = Time.time;

        while (Time.time - startTime < time)
        {
            // Grows the torch linearly from half to full scale over the drying time.
            TorchIcon.transform.localScale = new Vector3(Mathf.Lerp(torchHalfScale.x, torchFullScale.x, (Time.time - startTime) / time),
                                                         Mathf.Lerp(torchHalfScale.y, torchFullScale.y, (Time.time - startTime) / time),
                                                         TorchIcon.transform.localScale.z);
            yield return 0;
            
        }

        // Only now can the torch advance again in endless levels.
        torchWet = false;
    }

    private void TranslateTorch()
    {
        // Works like a trick with 3 seconds of watering and 5 of drying, but only while the
        // countdown runs and the player is alive, and without playing the particles.
        if (GameManager.DynamiteRunning && !GameManager.IsDead)
        {
            reverseTorch = true;
            if (wateringCoroutine != null)
            {
                StopCoroutine(wateringCoroutine);
            }
            wateringCoroutine = WateringTorch(3, 5);
            StartCoroutine(wateringCoroutine);

        }
    }
}
