/*
 * Steers the boss car by writing AiCar.Direction each frame and keeps it near the player. Update
 * measures the horizontal distance to the player. When the boss is more than 300 units behind, it
 * goes kinematic and slides itself right each frame. Once back in range, it snaps onto land found
 * by DoRayForLand and restores physics. GasOn then picks the direction from tilt, AiCarInfo.isAir
 * and a downward terrain raycast.
 */
using UnityEngine;

public partial class AiBossBaseNew : MonoBehaviour
{
    public AiCar carController;
    public Car playerController;
    public AiCarInfo aiCarInfo;
    /// <summary>
    /// Boss x minus player x, so the value is negative when the boss is behind.
    /// </summary>
    public float distanceToPlayer;

    private bool warping = false;
    public bool rayFrontCheck = false;
    public bool rayDownCheck = false;


    /// <summary>
    /// Set to 1 while warping and 0.8 otherwise.
    /// </summary>
    public float speedMultiplier = 0.8f;

    // Use this for initialization
    void Start()
    {
        carController = GetComponent<AiCar>();
        aiCarInfo = GetComponent<AiCarInfo>();
        playerController = FindObjectOfType<Car>();
    }

    // Update is called once per frame
    void Update()
    {
        GetDistanceToPlayer();

        // Beyond 300 units behind: physics is turned off, rotation is reset, then the car moves 2
        // units right per frame. Zeroing rotation first makes local right equal world right.
        if (distanceToPlayer < -300)
        {
            speedMultiplier = 1f;
            rigidbody2D.isKinematic = true;
            transform.eulerAngles = Vector3.zero;
            transform.Translate(new Vector3(2f, 0, 0));
            warping = true;
        }
        else
        {
            //checks if there is geometry above and warps car there
            if (warping)
            {
                Vector3 position = transform.position;

                // The upward search runs first, and the downward one runs only if it returns
                // false; whatever position remains is applied.
                if (DoRayForLand(Vector3.up, 800, ref position) == false)
                {
                    DoRayForLand(Vector3.down, 800, ref position);
                }

                transform.position = position;

                warping = false;
            }

            // This runs on every in-range frame, not only after a warp.
            speedMultiplier = 0.8f;
            rigidbody2D.isKinematic = false;
        }
        GasOn();
    }

    void GetDistanceToPlayer()
    {
        distanceToPlayer = gameObject.transform.position.x - playerController.gameObject.transform.position.x;
    }

    void GasOn()
    {
        // Each result is stored back into the field passed by ref, so the debug colour drawn
        // inside shows the previous frame's result.
        rayFrontCheck = DoRayCastCheck(Vector3.right, ref rayFrontCheck, 3f);
        rayDownCheck = DoRayCastCheck(Vector3.down, ref rayDownCheck, 4f);


        if (!AiCarInfo.isAir)
        {
            //check rotation
            if (transform.rotation.eulerAngles.z > 50 && transform.rotation.eulerAngles.z < 200 && rayDownCheck == false)
            {
                carController.Direction = 1;
            }
            else
            {
                //flip back to normal
                carController.Direction = -1;
            }
        }
        else if (rayDownCheck == false)
        {

            // Every branch here and below sets 1, so in the air Direction is always 1.
            if (transform.rotation.eulerAngles.z > 20 && transform.rotation.eulerAngles.z < 120)
            {
                carController.Direction = 1;
            }
            else
            {
                carController.Direction = 1;
            }

            if (transform.rotation.eulerAngles.z > 240 && transform.rotation.eulerAngles.z < 340)
            {
                carController.Direction = 1;
            }
            else
            {
                carController.Direction = 1;
            }


        }
        else
        {
            carController.Direction = 1;
        }
    }

    void RayCastDown()
    {
    }

    /// <summary>
    /// The ref flag is only read, to colour a one-unit debug ray; the cast itself uses distance.
    /// RaycastAll hits are sorted by distance and index 0 is skipped. The result is true only when
    /// a farther hit's object name contains "Terrain", so a single hit returns false.
    /// </summary>
    bool DoRayCastCheck(Vector3 direction,ref bool thingToCheck, float distance)
    {

        if (thingToCheck == false)
        {
            //miss
            Debug.DrawRay(transform.position, direction, Color.red);
        }
        else
        {
            //hit
            Debug.DrawRay(transform.position, direction, Color.green);
        }


        RaycastHit2D[] hit = Physics2D.RaycastAll(transform.position, direction, distance);

        if (hit.Length > 1)
        {
            for (int i = 1; i < hit.Length; i++)
            {
                if (hit[i].transform.name.Contains("Terrain"))
                {
                    return true;
                }
            }
        }

        return false;
    }


    /// <summary>
    /// Runs the same test as DoRayCastCheck with a fixed 4-unit ray to the right; the debug colour
    /// follows rayDownCheck.
    /// </summary>
    bool IsSomethingFront()
    {
        if (rayDownCheck == false)
        {
            //miss
            Debug.DrawRay(transform.position, Vector3.right, Color.red);
        }
        else
        {
            //hit
            Debug.DrawRay(transform.position, Vector3.right, Color.green);
        }


        RaycastHit2D[] hit = Physics2D.RaycastAll(transform.position, Vector3.right, 4f);

        if (hit.Length > 1)
        {
            for (int i = 1; i < hit.Length; i++)
            {
                if (hit[i].transform.name.Contains("Terrain"))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Runs the same test straight down for 4 units.
    /// </summary>
    bool IsGrounded()
    {
        if (rayDownCheck == false)
        {
            //miss
            Debug.DrawRay(transform.position, Vector3.down, Color.red);
        }
        else
        {
            //hit
            Debug.DrawRay(transform.position, Vector3.down, Color.green);
        }


        RaycastHit2D[] hit = Physics2D.RaycastAll(transform.position, Vector3.down, 4f);

        if (hit.Length > 1)
        {
            for (int i = 1; i < hit.Length; i++)
            {
                if (hit[i].transform.name.Contains("Terrain"))
                {
                    return true;
                }
            }
        }

        return false;
    }

    void BreakOn()
    {
        // Sets the same value that GasOn uses for the upright, grounded case.
        carController.Direction = -1;
    }
}
