/*
 * Saves a screenshot when the P key is pressed, naming the file with the current date and time.
 */
using UnityEngine;
using System;

public class takeScreenshot : MonoBehaviour {
    public int screenshotQuality = 1;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    if (Input.GetKeyDown("p"))
        {
            // Dots separate the time fields so the file name contains no colons.
            string tiem = DateTime.Now.ToString("HH.mm.ss");
            string currDate = DateTime.Now.ToString("yyyy-MM-dd");
            // The second argument is the resolution multiplier; 1 saves at screen size.
            Application.CaptureScreenshot("Screenshot " + currDate + " at " +tiem + ".png", screenshotQuality);
            print("Screenshot taken " + currDate + " at " + tiem);
        }
	}
}
