/*
 * Clips this object's camera viewport to the screen area covered by a 2D box collider, recomputing
 * it each frame from the main camera's projection; the collider must be given through
 * SetDrawCollider before Update runs.
 */
using UnityEngine;

public class ScrollCamera : MonoBehaviour
{
	private BoxCollider2D drawCollider;

    private void Awake()
    {
    }

    private void OnDisable()
    {
        transform.position = Vector3.zero;
    }

	// Update is called once per frame
	void Update () {

        // Viewport coordinates run from 0 to 1, so the corners give the rect directly: corners at
        // 0.25 and 0.75 give x 0.25 and width 0.5.
        var min = Camera.main.WorldToViewportPoint(drawCollider.bounds.min); 
        var max = Camera.main.WorldToViewportPoint(drawCollider.bounds.max); 
        camera.rect = new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
	}

    public void SetDrawCollider(BoxCollider2D collider)
    {
        drawCollider = collider;       
    }

    /// <summary>
    /// Sets both in one call, so the rect is already computed from the new position on the next
    /// frame.
    /// </summary>
    public void SetDrawCollider(BoxCollider2D collider, Vector3 newPosition)
    {
        drawCollider = collider;
        transform.position = newPosition;
    }
}
