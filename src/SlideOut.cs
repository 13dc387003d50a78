/*
 * Moves the object every frame in CurrentDirection at a speed that grows while IsSliding is true.
 * It destroys the object once no camera sees it.
 */
using Enums;
using UnityEngine;

public class SlideOut : MonoBehaviour
{

    public bool IsSliding;
    public float Speed;
    public Direction CurrentDirection;

    void Update()
    {
        if (IsSliding)
        {            
            // Speed grows by 0.5 per second, but each frame translates by the whole Speed value,
            // so distance per second rises with the frame rate.
            Speed = Speed + Time.deltaTime * 0.5f;
            switch (CurrentDirection)
            {
                case Direction.Left:
                    transform.Translate(Vector2.right * -1 * Speed); 
                    break;
                case Direction.Right:
                    transform.Translate(Vector2.right * Speed);
                    break;
                case Direction.Down:
                    transform.Translate(Vector2.up * Speed * -1);
                    break;
                case Direction.Up:
                    transform.Translate(Vector2.up * Speed);
                    break;
            }
        }
    }

    /// <summary>
    /// Unity calls this when the renderer leaves every camera's view; the IsSliding check keeps an
    /// object that was hidden before it started sliding.
    /// </summary>
    void OnBecameInvisible()
    {
        if (IsSliding)
        {
            Destroy(this.gameObject);
        }
    }
}
