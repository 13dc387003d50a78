/*
 * Rocks the object about its z axis between +25 and -25 degrees, stored as 25 and 335, heading
 * toward 25 first.
 */
using UnityEngine;

public class HilightRotator : MonoBehaviour
{
    float target;
    float target2;
    float velocity = 0;
    float velocity2 = 0;
    TextMesh textItem = null;

    bool movingBack = true;

    // Use this for initialization
    void Start()
    {        
        target = 25f;
        target2 = 360 - 25;
    }

    // Update is called once per frame
    void Update()
    {
        if (movingBack)
        {
            float angle = Mathf.SmoothDampAngle(transform.eulerAngles.z, target, ref velocity, 0.15f);
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, angle);

            // eulerAngles.z reads back in 0 to 360, so the 180 test tells the +25 side from the
            // wrapped -25 side; SmoothDampAngle takes the short way through 0 between them.
            if (transform.eulerAngles.z < 180f && transform.eulerAngles.z >= target - 0.01f)
            {
                movingBack = false;
            }
        }
        else
        {
            // Both directions share the one velocity value.
            float angle = Mathf.SmoothDampAngle(transform.eulerAngles.z, target2, ref velocity, 0.15f);
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, angle);

            if (transform.eulerAngles.z > 180f && transform.eulerAngles.z <= target2 + 0.01f)
            {
                movingBack = true;
            }
        }
    }
}
