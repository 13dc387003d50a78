/*
 * Tracks whether each AI tire is airborne and writes air and wheelie flags into the static
 * AiCarInfo. A terrain collision marks the tire grounded and resets its air timer. A downward
 * raycast every 0.2 seconds marks the tire airborne when the ground is more than one unit away.
 */
using UnityEngine;

public class AiTire : MonoBehaviour
{
    private string currentTire;

    private bool inAir;

    /// <summary>
    /// Static, so every AiTire shares this timer and each instance's Update advances it.
    /// </summary>
    private static float rearAirTime;

    private static float frontAirTime;

    // Use this for initialization
    private void Start()
    {
        // The tag decides whether this component acts as the front or the rear tire.
        currentTire = tag;
        InvokeRepeating("RayCast", 0f, .2f);
    }

    // Update is called once per frame
    private void Update()
    {
        rearAirTime += Time.deltaTime;
        frontAirTime += Time.deltaTime;
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.CompareTag("terrain"))
        {
            AiCarInfo.isAir = false;
            switch (currentTire)
            {
                case "front_tire_ai":
                    frontAirTime = 0f;
                    AiCarInfo.isWheeling = false;
                    AiCarInfo.isFrontAir = false;
                    break;

                case "rear_tire_ai":
                    rearAirTime = 0f;
                    AiCarInfo.isRearWheeling = false;
                    AiCarInfo.isRearAir = false;
                    break;
            }
        }
    }

    private void RayCast()
    {
        var hit = Physics2D.Raycast(transform.position, -Vector2.up);
        if (hit.collider != null)
        {
            var distance = Vector2.Distance(hit.point, transform.position);
            switch (currentTire)
            {
                case "front_tire_ai":
                    // A tire counts as airborne only with a gap over one unit and some time since
                    // its last terrain contact.
                    if (distance > 1 && frontAirTime > 0.01f)
                    {
                        AiCarInfo.isFrontAir = true;
                    }
                    break;

                case "rear_tire_ai":
                    if (distance > 1 && rearAirTime > 0.01f)
                    {
                        AiCarInfo.isRearAir = true;
                    }

                    break;
            }
            // Wheelie flags are set when exactly one tire is airborne, and only that tire's
            // terrain collision clears them.
            if (AiCarInfo.isFrontAir && !AiCarInfo.isRearAir)
            {
                AiCarInfo.isWheeling = true;
            }
            else if (!AiCarInfo.isFrontAir && AiCarInfo.isRearAir)
            {
                AiCarInfo.isRearWheeling = true;
            }
        }
    }
}
