using UnityEngine;
using System.Collections;

public class KillSwitch : MonoBehaviour
{
    bool inDeadZone;
    public float dyingDelay = 1.0f;

    /// <summary>
    /// inDeadZone lets only one countdown run at a time, rather than one per physics step.
    /// Colliders parented under "shipment" are ignored.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.transform.root.tag == "Car Container")
        {
            if (!inDeadZone && other.transform.parent.tag != "shipment")
            {
                inDeadZone = true;
                StartCoroutine(waitToDie(dyingDelay));
            }
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.root.tag == "Car Container")
        {
            if (inDeadZone && other.transform.parent.tag != "shipment")
            {
                inDeadZone = false;
                StopAllCoroutines();
            }
        }
    }
    /// <summary>
    /// The car dies only if it is still inside when the delay ends, since leaving clears the flag
    /// and stops the countdown.
    /// The switch then turns itself off, so it fires once.
    /// </summary>
    IEnumerator waitToDie(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        if (inDeadZone)
        {
            IngameCharacterController.instance.Die(Enums.DeathType.Explode);
            gameObject.SetActive(false);
        }
    }
}
