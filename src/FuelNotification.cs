/*
 * Pulses the object's scale up and down for as long as it is active, and lifts a child TextMesh to
 * sorting order 1 until the object is clicked.
 */
using UnityEngine;

public class FuelNotification : MonoBehaviour {

    Vector2 startSize;
    Vector2 endSize;
    Vector2 velocity;
    Vector2 velocity2;
    TextMesh textItem = null;

    bool growing = true;

    // Use this for initialization
    void Start() {

        //Retrieve my local scale
        startSize = transform.localScale;

        //Calculate my end scale
        endSize = startSize + new Vector2(0.2f, 0.2f);

        textItem = transform.GetComponentInChildren<TextMesh>();

        if(textItem != null)
            textItem.renderer.sortingOrder = 1;
    }

    // Update is called once per frame
    void Update() {
        if (growing)
        {            
            transform.localScale = Vector2.SmoothDamp(transform.localScale, endSize, ref velocity, 0.15f);

            // With a start scale of 0.9 the target is 1.1, so growth turns at 1.095 before
            // SmoothDamp's slow approach ends, and shrinking aims back at 0.9 and turns below
            // 0.95.
            if (transform.localScale.x > 1.095f)
            {
                growing = false;
            }
        }
        else
        {
            transform.localScale = Vector2.SmoothDamp(transform.localScale, startSize, ref velocity2, 0.15f);

            if (transform.localScale.x < 0.95f)
            {
                growing = true;
            }
        }
    }

    void OnMouseUp()
    {
        if (textItem != null)
            textItem.renderer.sortingOrder = 0;
    }

    void OnDisable()
    {
        // Writes back a 0.9 scale with a z of 1, since assigning a Vector2 in Update leaves z at
        // 0.
        transform.localScale = new Vector3(0.9f, 0.9f, 1f);
    }
}
