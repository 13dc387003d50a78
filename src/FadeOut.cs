/*
 * Once IsFading is set, darkens the material color from white to black over about one second, then
 * destroys the whole GameObject.
 */
using UnityEngine;

public class FadeOut : MonoBehaviour
{
    public bool IsFading = false;
    float i = 1;

    void Start()
    {

    }

    void Update()
    {
        if (IsFading)
        {
            if (i > 0f)
            {
                renderer.material.SetColor("_Color", new Color(i, i, i));
                i -= Time.deltaTime;
            }
            else
            {
                Destroy(gameObject);
            }
        }
    } 
}
