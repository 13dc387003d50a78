/*
 * Makes a notification pulse while the static needShrinking flag is true. Its scale eases up to
 * 0.2 above the starting size and back down, over and over. Disabling it restores the starting
 * size.
 */
using UnityEngine;

public class LevelNotification : MonoBehaviour {

    Vector2 startSize;
    Vector2 endSize;
    Vector2 velocity;
    /// <summary>
    /// Each direction keeps its own SmoothDamp velocity, so switching direction does not carry
    /// speed over from the other phase.
    /// </summary>
    Vector2 velocity2;

    public static bool needShrinking = false;

    bool growing = true;

	// Use this for initialization
	void Start () {

        startSize = transform.localScale;
        endSize = startSize + new Vector2(0.2f, 0.2f);

    }
	
	// Update is called once per frame
	void Update () {

        if(needShrinking)
        {
            if (growing)
            {
                transform.localScale = Vector2.SmoothDamp(transform.localScale, endSize, ref velocity, 0.3f);
                // Direction flips near each end instead of exactly on it, because SmoothDamp only
                // approaches the target. For example, with a start of 1 and an end of 1.2,
                // shrinking begins once x passes 1.1, and growing begins again below 1.01.
                if (transform.localScale.x > endSize.x - 0.1f)
                {
                    growing = false;
                }
            }
            else
            {
                transform.localScale = Vector2.SmoothDamp(transform.localScale, startSize, ref velocity2, 0.3f);
                if (transform.localScale.x < startSize.x + 0.01f)
                {
                    growing = true;
                }
            }
            
        }

	}

    void OnDisable()
    {
        transform.localScale = startSize;
    }

}
