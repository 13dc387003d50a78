using UnityEngine;

/// <summary>
/// First look at the map: once enabled, it waits Delay seconds for the map to settle, slides the
/// map holder out to EndX so the whole map passes by, slides it back, and switches itself off.
/// </summary>
public class MapSlider : MonoBehaviour
{
	public Transform MapHolder;
	public float EndX = -100f;
	public float Delay = 1f;

	float waitTime;
	float startX;
	bool returning;
	Vector3 velocity;

	void OnEnable()
	{
		waitTime = Delay;
		returning = false;
		velocity = Vector3.zero;
	}

	void Update()
	{
		if (waitTime > 0)
		{
			waitTime -= Time.deltaTime;
			startX = MapHolder.position.x;
			return;
		}

		float targetX = returning ? startX : EndX;
		MapHolder.position = Vector3.SmoothDamp(MapHolder.position, new Vector3(targetX, MapHolder.position.y, MapHolder.position.z), ref velocity, 0.75f);

		if (Mathf.Abs(MapHolder.position.x - targetX) < 0.1f)
		{
			if (returning)
				enabled = false;
			returning = true;
		}
	}
}
