/*
 * Each Add method bumps one counter in the Stats fetched at Start and assigns it back to
 * PlayerProgression.Stats. It then refreshes achievements and updates the main-menu shrinking
 * flag. Calls before Start has run find stats unset.
 */
using UnityEngine;

public class StatsCounter_Menu : MonoBehaviour {

	static StatsCounter_Menu _instance;
	public static StatsCounter_Menu instance
	{
		get
		{
			// Finds the scene instance on first access and caches it.
			if(_instance == null)
			{
				_instance = FindObjectOfType<StatsCounter_Menu>();
			}
			return _instance;
		}
	}
	
	Stats stats;
	// Use this for initialization
	void Start () {
		stats = PlayerProgression.Stats;
	}	
	
	public void AddMaxUpgrade()
	{
		stats.MaxUpgrade++;
		SaveAndRefreshShrinking();
	}

	public void AddCharacterCount()
	{
		stats.CharacterCount++;
		SaveAndRefreshShrinking();
	}

	public void AddChargeCount()
	{
		stats.ChargeCount++;
		SaveAndRefreshShrinking();
	}

	public void AddFreakStuffCount()
	{
		stats.FreakStuffCount++;
		SaveAndRefreshShrinking();
	}
	
	public void AddMaxLevelCount()
	{
		stats.MaxLevelCount++;
		SaveAndRefreshShrinking();
	}

	void SaveAndRefreshShrinking()
	{
		PlayerProgression.Stats = stats;
		MenuEvents.UpdateAchievements(stats);
		RefreshMainmenuNeedShrinking();
	}
	
	public void RefreshMainmenuNeedShrinking()
	{
		// Re-reads PlayerProgression.Stats so this also works when called alone, then flags
		// shrinking while unreclaimed achievements remain.
		MenuEvents.UpdateAchievements(PlayerProgression.Stats);
		LevelNotification.needShrinking = AchievementManager.IsUnreclaimedAchievements;
	}

}
