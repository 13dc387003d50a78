/*
 * Breathes the object's scale: it shrinks by MinSize from its start scale, grows back, and
 * repeats, with a child TextMesh raised to sorting order 1 until clicked.
 */
using UnityEngine;

public class Hilight : MonoBehaviour
{

    Vector2 startSize;
    Vector2 endSize;
    Vector2 velocity;
    Vector2 velocity2;
    TextMesh textItem = null;

    bool shrinking = true;
    public float MinSize;
    public float MaxSize;

    // Use this for initialization
    void Start()
    {
        startSize = transform.localScale;
        endSize = startSize + new Vector2(-MinSize, -MinSize);
        textItem = transform.GetComponentInChildren<TextMesh>();

        if (textItem != null)
            textItem.renderer.sortingOrder = 1;
    }

    // Update is called once per frame
    void Update()
    {
        if (shrinking)
        {
            transform.localScale = Vector2.SmoothDamp(transform.localScale, endSize, ref velocity, 0.2f);

            if (transform.localScale.x <= endSize.x + 0.01f)
            {
                shrinking = false;
            }
        }
        else
        {
            transform.localScale = Vector2.SmoothDamp(transform.localScale, startSize, ref velocity2, 0.2f);

            // MaxSize is an absolute x scale, not an offset: with start 1 and MinSize 0.2 the
            // shrink turns at 0.81, and with MaxSize 1 the growth turns at 0.99.
            if (transform.localScale.x >= MaxSize -0.01f)
            {
                shrinking = true;
            }
        }
    }

    void OnMouseUp()
    {
        if (textItem != null)
            textItem.renderer.sortingOrder = 0;
    }
}
