/*
 * Loads MenuScene in the background but holds its activation. Every SplashTime seconds it
 * deactivates the previous image, and after the last image it lets the scene activate.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour {

    public GameObject[] SplashImages;
    public float SplashTime = 1;
    
    private int CurrentImage;
    private float Timer;
    private AsyncOperation async;

    // Use this for initialization
    void Start ()
    {
        async = Application.LoadLevelAsync("MenuScene");
        // Holding activation keeps the splash on screen even if loading finishes early.
        async.allowSceneActivation = false;
        CurrentImage = 0;
        Timer = 0;
    }
    
    // Update is called once per frame
    void Update () 
    {
        Timer += Time.deltaTime;
        if (Timer >= SplashTime)
        {
            // With 3 images and a SplashTime of 1, image 0 is hidden at 1s and image 1 at 2s. At
            // 3s CurrentImage reaches 3, and the scene is allowed to activate.
            CurrentImage ++;
            if (CurrentImage < SplashImages.Length)
            {
                SplashImages[CurrentImage-1].SetActive(false);
                Timer = 0;
            }
            else
            {
                async.allowSceneActivation = true;
            }
        }    
    }
}
