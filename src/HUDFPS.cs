/*
 * Shows the average frame rate in the attached GUIText, recomputed each time updateInterval
 * seconds have run down.
 */
using UnityEngine;

[RequireComponent(typeof(GUIText))]
public class HUDFPS : MonoBehaviour
{
    public float updateInterval = 0.5F;

    private float accum = 0;
    private int frames = 0;
    private float timeleft;

    void Start()
    {
        if (!guiText)
        {
            enabled = false;
            return;
        }
        timeleft = updateInterval;
    }

    void Update()
    {
        timeleft -= Time.deltaTime;
        // Each frame adds its own rate scaled by timeScale: 30 frames at 60 fps sum to 1800, and
        // 1800 / 30 shows 60.00 FPS.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;

        if (timeleft <= 0.0)
        {
            // display two fractional digits (f2 format)
            float fps = accum / frames;
            string format = System.String.Format("{0:F2} FPS", fps);
            guiText.text = format;

            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0;
        }
    }
}
