using UnityEngine;

/// <summary>
/// While enabled, pulses the scale up by 0.2 and back, like the other notifications; disabling
/// puts the resting size back.
/// </summary>
public class NotificationAnimation : MonoBehaviour
{
	Vector3 startSize;
	Vector3 endSize;
	Vector3 velocity;
	Vector3 velocity2;

	bool growing = true;

	void Awake()
	{
		startSize = transform.localScale;
		endSize = startSize + new Vector3(0.2f, 0.2f, 0);
	}

	void Update()
	{
		if (growing)
		{
			transform.localScale = Vector3.SmoothDamp(transform.localScale, endSize, ref velocity, 0.3f);
			if (transform.localScale.x > endSize.x - 0.1f)
			{
				growing = false;
			}
		}
		else
		{
			transform.localScale = Vector3.SmoothDamp(transform.localScale, startSize, ref velocity2, 0.3f);
			if (transform.localScale.x < startSize.x + 0.01f)
			{
				growing = true;
			}
		}
	}

	void OnDisable()
	{
		transform.localScale = startSize;
		growing = true;
	}
}
