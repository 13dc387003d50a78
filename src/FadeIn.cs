/*
 * Fades a renderer's material from black up to white: nothing changes for Delay seconds, then the
 * gray level rises by Speed per second until it holds at white.
 */
using UnityEngine;

public class FadeIn : MonoBehaviour
{
    float i;
    public float Delay;
    public bool IsFading = false;
    public float Speed = 1; 

    void Awake()
    {
        renderer.material.SetColor("_Color", Color.black);
    }
    void Update()
    {
        Delay -= Time.deltaTime;
        if (Delay < 0)
        {
            if (i < 1f)
            {
                renderer.material.SetColor("_Color", new Color(i, i, i));
                i += Speed * Time.deltaTime;
            }
            else
            {
                renderer.material.SetColor("_Color", new Color(1, 1, 1));
            }
        }
    }
}
