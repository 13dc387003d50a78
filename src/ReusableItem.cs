using UnityEngine;

/// <summary>
/// Base of the items that are used again further down the road once the player has passed them.
/// </summary>
public class ReusableItem : MonoBehaviour
{
    protected Transform Player;

    /// <summary>
    /// Height above the terrain at which the item is put back.
    /// </summary>
    protected float offset;

    protected SpriteRenderer spriteRenderer;

    /// <summary>
    /// After the item has been moved to a new x: casts up first in case that spot is under the
    /// terrain, then down, puts the item offset above the terrain found, and shows it again. If
    /// neither cast finds terrain the height stays as it is.
    /// </summary>
    protected void UpdatePosition()
    {
        RaycastHit2D rayHit = Physics2D.Raycast(transform.position, Vector2.up);
        if (rayHit.collider == null || !rayHit.collider.CompareTag("terrain"))
        {
            rayHit = Physics2D.Raycast(transform.position, Vector2.up * -1);
        }

        if (rayHit.collider != null && rayHit.collider.CompareTag("terrain"))
        {
            transform.position = new Vector2(transform.position.x, rayHit.point.y + offset);
        }

        if (spriteRenderer != null)
        {
            spriteRenderer.enabled = true;
        }
        collider2D.enabled = true;
    }
}
