using UnityEngine;

/// <summary>
/// The driver's head: a knock on the ground hurts the driver, and while the magnet is on, tokens
/// in its reach are pulled to the head, which picks them up.
/// </summary>
public class Head : MonoBehaviour
{
    /// <summary>
    /// The magnet: its art and a trigger collider as big as its reach. Off until a magnet is on.
    /// </summary>
    public GameObject Magnet;

    /// <summary>
    /// Seconds the vehicle's magnet lasts, and the share of the way to the head a token moves per
    /// second.
    /// </summary>
    public float MagnetTime = 10f;
    public float MagnetPull = 5f;

    private bool stillTouching;

    void Start()
    {
        // The magnet bought in the freak shop stays on for the whole run.
        Magnet.SetActive(GameInfo.MagnetEnabled);
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (!stillTouching && coll.gameObject.CompareTag("terrain"))
        {
            stillTouching = true;
            // Hit strength reaches 1 at a relative speed of 20.
            IngameCharacterController.instance.TakeHit(Mathf.Lerp(0f, 1f, coll.relativeVelocity.magnitude / 20f));
            // Further ground hits are ignored for half a second.
            Invoke("ResetGroundHit", 0.5f);
        }
    }

    void ResetGroundHit()
    {
        stillTouching = false;
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (Magnet.activeSelf && !other.gameObject.name.Contains("Coin") && other.gameObject.name.Contains("Token"))
        {
            Vector3 toHead = transform.position - other.transform.position;
            other.transform.position += toHead * Mathf.Min(1f, MagnetPull * Time.deltaTime);
        }
    }

    /// <summary>
    /// The vehicle's skill turns the magnet on for MagnetTime seconds; each call starts the time
    /// again.
    /// </summary>
    public void EnableMagnetByCar()
    {
        Magnet.SetActive(true);
        CancelInvoke("DisableMagnet");
        Invoke("DisableMagnet", MagnetTime);
    }

    void DisableMagnet()
    {
        Magnet.SetActive(GameInfo.MagnetEnabled);
    }
}
