using UnityEngine;

/// <summary>
/// Counts the sacks still in the car: a trigger over the car's load space, entered and left by the
/// sacks of the "shipment" the car carries.
/// </summary>
public class SackCounter : MonoBehaviour
{
    private static SackCounter _instance;

    /// <summary>
    /// Null in levels without a shipment.
    /// </summary>
    public static SackCounter instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<SackCounter>();
            }
            return _instance;
        }
    }

    public int SackCount;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (IsSack(other))
        {
            SackCount++;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (IsSack(other))
        {
            SackCount--;
        }
    }

    private bool IsSack(Collider2D other)
    {
        return other.transform.parent != null && other.transform.parent.CompareTag("shipment");
    }
}
