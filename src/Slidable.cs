/*
 * Slides this object left along its local x axis at 100 units per second, from x 50 until x is no
 * longer positive. StartSlide places it and starts the motion; Update does nothing before that
 * call.
 */
using Enums;
using UnityEngine;

public class Slidable : MonoBehaviour
{
    private float speed = 100f;
    private float translation;

    private Transform myTransform;

    private bool isSliding { get; set; }

    void Update()
    {
        if (isSliding)
        {
            if (myTransform.localPosition.x > 0)
            {                
                translation = speed * Time.deltaTime;
                // The last step can pass below 0, and sliding then stops because the test fails.
                myTransform.Translate(Vector2.right * -1 * translation);
            }
        }
    }

    public void StartSlide(Direction direction)
    {
        myTransform = this.gameObject.transform;
        Vector2 pos = myTransform.localPosition;
        pos.x = 50;
        myTransform.localPosition = pos;
        isSliding = true;
    }
}
