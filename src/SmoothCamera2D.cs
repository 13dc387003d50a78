using UnityEngine;

/// <summary>
/// The game camera: eases toward its target's x and y each frame and keeps its own z. It follows
/// the car unless given another target, such as the finish line at the end of a level.
/// </summary>
public class SmoothCamera2D : MonoBehaviour
{
    private static SmoothCamera2D _instance;

    public static SmoothCamera2D instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<SmoothCamera2D>();
            }
            return _instance;
        }
    }

    public Transform target;

    /// <summary>
    /// Roughly the seconds the camera takes to catch up with its target.
    /// </summary>
    public float dampTime = 0.15f;

    private Vector3 velocity = Vector3.zero;

    void Start()
    {
        if (target == null)
        {
            target = Car.instance.transform;
        }
    }

    /// <summary>
    /// Runs in LateUpdate so it follows the target's final position for the frame.
    /// </summary>
    void LateUpdate()
    {
        Vector3 destination = new Vector3(target.position.x, target.position.y, transform.position.z);
        transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
    }

    public void SetTarget(Transform target)
    {
        this.target = target;
    }
}
