using UnityEngine;

/// <summary>
/// Counts the run into the player's stats: while enabled, game time, distance and air time each
/// frame; and the events the game reports through the Add methods, each of which also refreshes
/// the achievements. The tutorial disables it. The instance is looked up lazily on first access.
/// </summary>
public class StatsCounter : MonoBehaviour {

	static StatsCounter _instance;
	public static StatsCounter instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<StatsCounter>();
			}
			return _instance;
		}
	}

	Stats stats;
	float lastCarX;

	// Use this for initialization
	void Start () {
		// Cached in Start, so the Add methods must not run before Start.
		stats = PlayerProgression.Stats;
		lastCarX = Car.instance.transform.position.x;
	}

	// Update is called once per frame
	void Update () {
		float carX = Car.instance.transform.position.x;
		if(GameManager.IsRunning && !GameManager.IsPaused && !GameManager.IsDead)
		{
			stats.OverallGametime += Time.deltaTime;
			// Distance counts either way along the road, in world units.
			stats.MetersTravelled += Mathf.Abs(carX - lastCarX);
			if(CarInfo.isFrontAir && CarInfo.isRearAir)
			{
				stats.AirTime += Time.deltaTime;
			}
		}
		lastCarX = carX;
	}

	public void AddBoost()
	{
		stats.BoostUsed++;
		SaveAndRefresh();
	}

	public void AddCharge()
	{
		stats.ChargeCount++;
		SaveAndRefresh();
	}

	public void AddLevelStar()
	{
		stats.LevelStar++;
		SaveAndRefresh();
	}

	public void AddFlips(int frontFlips, int backFlips)
	{
		stats.FrontFlips += frontFlips;
		stats.BackFlips += backFlips;
		SaveAndRefresh();
	}

	public void AddTakeHit()
	{
		stats.TakeHit++;
		SaveAndRefresh();
	}

	public void AddDeath()
	{
		stats.Deaths++;
		SaveAndRefresh();
	}

	void SaveAndRefresh()
	{
		// The stats are written back first, so the achievement check reads the updated values.
		PlayerProgression.Stats = stats;
		GameManager.UpdateAchievements(stats);
	}
}
