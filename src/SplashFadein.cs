/*
 * Fades the object's material colour from black to white after Delay seconds, at a rate of Speed
 * per second. When IsFading is false, Start sets it to white at once.
 */
using UnityEngine;

public class SplashFadeIn : MonoBehaviour
{
    private float i;
    public float Delay;

    public bool IsFading = true;
    public float Speed = 1f;


    void Awake()
    {
        // Runs before Start, so the object begins black even if Start then sets it to white.
        gameObject.renderer.material.SetColor("_Color", Color.black);
    }

    void Start()
    {
        if (!IsFading)
        {
            gameObject.renderer.material.SetColor("_Color", new Color(1f, 1f, 1f));
        }               
    }

    void Update()
    {
        if (IsFading)
        {
            Delay -= Time.deltaTime;

            if (Delay < 0)
            {
                // i climbs by Speed per second: Speed 2 reaches white in half a second. Once i
                // reaches 1, white is applied every frame.
                if (i < 1f)
                {
                    gameObject.renderer.material.SetColor("_Color", new Color(i, i, i));
                    i += Speed * Time.deltaTime;                
                }
                else
                {
                    gameObject.renderer.material.SetColor("_Color", new Color(1f, 1f, 1f));
                }
            }
        }        
    }

}
