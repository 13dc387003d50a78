using UnityEngine;

/// <summary>
/// Puts a GUI point at the same fraction of the screen width whatever the aspect ratio. The
/// orthographic camera keeps the height fixed, so only x moves.
/// </summary>
public class RepositionGUI : MonoBehaviour
{
	[Range(0f, 1f)]
	public float ScreenX = 0.5f;

	public void Reposition()
	{
		Vector3 point = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * ScreenX, 0, 0));
		transform.position = new Vector3(point.x, transform.position.y, transform.position.z);
	}
}
