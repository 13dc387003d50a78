/*
 * A terrain object that starts a GameManager time coroutine once, the first time a tire, the body
 * or the head enters it. Slow mode runs TimeSlower with Timer and 2, and Normal mode runs
 * TimeFastener(1).
 */
using UnityEngine;

public class TimeTrigger : TerrainObject
{
	public Enums.TimeScale ScaleMode;
	
	public float Timer;
	
	/// <summary>
	/// Latched on first contact and never reset, so each trigger fires at most once. Any other
	/// ScaleMode value sets the latch but starts nothing.
	/// </summary>
	private bool trigged = false;
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if(!trigged)
		{
			if(other.CompareTag("front_tire") || other.CompareTag("rear_tire") || other.CompareTag("Body") || other.CompareTag("Head"))
			{
				trigged = true;
				switch(ScaleMode)
				{
					case Enums.TimeScale.Slow:
						StartCoroutine(GameManager.TimeSlower(Timer, 2f));
						break;
					case Enums.TimeScale.Normal:
						StartCoroutine(GameManager.TimeFastener(1f));
						break;
				}
			}
		}
	}
	
	void Reset()
	{
		
	}
}
