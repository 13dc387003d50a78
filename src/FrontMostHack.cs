using UnityEngine;

/// <summary>
/// Brings an object forward by changing only its local Z and restores its saved position
/// afterwards.
/// </summary>
public class FrontMostHack : MonoBehaviour {

    /// <summary>
    /// In order to make stuff appear ahead of our other dialogs without using Vector.Zpos we 
    /// use this, since Vector.Zpos crushes our touch events.
    /// </summary>
    
    public float ZValue;
    /// <summary>
    /// Vector3.zero marks "not yet captured"; an object whose real start position is the origin is
    /// recaptured on every call.
    /// </summary>
    Vector3 startPosition = Vector3.zero;

    void OnDisable()
    {
        // Restores the position on disable, so the object reappears without the forward offset. An
        // object that Set never moved stays where it is.
        if (startPosition != Vector3.zero)
            transform.localPosition = startPosition;
    }

    public void Set(bool value)
    {
        // Saves the position on the first call only, so later calls restore the original and not a
        // shifted value.
        if(startPosition == Vector3.zero)
            startPosition = transform.localPosition;
        
        
        if (value)
        {
            transform.localPosition = new Vector3(startPosition.x, startPosition.y, ZValue);
        }
        else
        {
            transform.localPosition = startPosition;
        }
    }
}
