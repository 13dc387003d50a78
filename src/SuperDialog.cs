/*
 * Shows and hides a dialog by enabling or disabling every sprite renderer, 2D collider and mesh
 * renderer under it, plus its notification animation, while the GameObject itself stays active.
 * Start gathers these components into lists and disables them all. Show and Hide then switch the
 * gathered lists, so components added after Start are not affected, and the lists are null if
 * either is called before Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class SuperDialog : MonoBehaviour {

	public NotificationAnimation Notification;

    private List<SpriteRenderer> sprites;
    private List<Collider2D> colliders;
    private List<MeshRenderer> meshes;

	private void Start()
	{
	    sprites = new List<SpriteRenderer>();
	    colliders = new List<Collider2D>();
	    meshes = new List<MeshRenderer>();

	    // GetComponentsInChildren includes this object's own components but skips inactive
	    // children by default, so children inactive at Start are never toggled.
	    foreach (SpriteRenderer sprite in transform.GetComponentsInChildren<SpriteRenderer>())
	    {
	        sprite.enabled = false;
	        sprites.Add(sprite);
	    }

	    foreach (Collider2D col in transform.GetComponentsInChildren<Collider2D>())
	    {
	        col.enabled = false;
	        colliders.Add(col);
	    }

        foreach(MeshRenderer mesh in transform.GetComponentsInChildren<MeshRenderer>())
        {
            mesh.enabled = false;
            meshes.Add(mesh);
        }

	    // With no notification assigned, it looks on this object first and then among its
	    // children.
	    if (Notification == null)
	    {
	        Notification = gameObject.GetComponent<NotificationAnimation>();

	        if (Notification == null)
	        {
	            Notification = gameObject.GetComponentInChildren<NotificationAnimation>();
	        }            
	    }

        Notification.enabled = false;
	}

	public void Show()
	{
	    Notification.enabled = true;

	    foreach (SpriteRenderer sprite in sprites)
	    {
	        sprite.enabled = true;
	    }

	    foreach (Collider2D collider in colliders)
	    {
	        collider.enabled = true;
	    }

        foreach (MeshRenderer mesh in meshes)
        {
            mesh.enabled = true;
        }
	}

	public void Hide()
	{
	    Notification.enabled = false;

        foreach (SpriteRenderer sprite in sprites)
        {
            sprite.enabled = false;
        }

        foreach (Collider2D collider in colliders)
        {
            collider.enabled = false;
        }

        foreach (MeshRenderer mesh in meshes)
        {
            mesh.enabled = false;
        }
	}

}
