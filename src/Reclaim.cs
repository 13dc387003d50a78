/*
 * Pairs an achievement type with a level as a simple settable record.
 */
using UnityEngine;

public class Reclaim {

	public Enums.Achievement AchievementType { get; set; }
	public int Level { get; set; }

}
