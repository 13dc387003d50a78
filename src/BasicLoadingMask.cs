/*
 * Counts down from Timeout each time the object is enabled, but only if TimeOutEnabled is set.
 * Start, OnEnable and the coroutine all reset timer from Timeout, and subclasses can override the
 * enable, disable and timer hooks.
 */
using UnityEngine;
using System.Collections;

public class BasicLoadingMask : MonoBehaviour 
{

    public GameObject MaskSprite;
    public GameObject Text, Indicator;
    public float Timeout = 10;
    public bool TimeOutEnabled = false;

    // Use this for initialization
    void Start()
    {
        timer = Timeout;
    }

    protected virtual void OnEnable()
    {
        timer = Timeout;

        if (TimeOutEnabled)
        {
            StartCoroutine(Timer());
        }
    }

    protected virtual IEnumerator Timer()
    {
        timer = Timeout;

        while (timer > 0)
        {
            // Unscaled delta time keeps the countdown running even when Time.timeScale is zero.
            timer -= Time.unscaledDeltaTime;
            yield return null;
        }

        if (Timeout > 0)
        {
            timer = Timeout;
        }
        else
        {
            Timeout = 10f;
        }

        // Whichever branch ran, Timeout ends at 10 after every finished countdown.
        Timeout = 10f;
    }

    protected virtual void OnDisable()
    {

    }

    protected float timer;
}
