/*
 * Achievement tiered on the level star count. Construction counts the tiers already met, and three
 * completed tiers mark it done.
 */
using UnityEngine;

public class LevelStar : Achievement {
	public LevelStar(Stats stats, int[] prizeLevels, int[] requirements)
		:base(stats, prizeLevels, requirements)
		{
		foreach (int level in Requirements)
		{
			if (stats.LevelStar >= level)
				LevelsCompleted++;
		}

		if (LevelsCompleted >= 3)
			IsDone = true;

		LevelsReclaimed = BellariaUtils.GetAchievementReclaims(AchievementType);
	}
		
	public override Enums.Achievement AchievementType {
		get {
			return Enums.Achievement.LevelStar;
		}
	}

	public override float Amount {
		get {
			// Reads the global PlayerProgression.Stats, not the Stats passed to IsCompleted.
			return (float) PlayerProgression.Stats.LevelStar;
		}
	}
	

	public override bool IsCompleted(Stats stats)
	{						
		bool granted = false;
		
		// Starting at LevelsCompleted skips the tiers already counted. This relies on requirements
		// being ascending. Returns whether any tier was newly met.
		for (int i = LevelsCompleted; i < Requirements.Length; i++)
		{
			int level = Requirements[i];
			if (stats.LevelStar >= level)
			{		
				granted = true;
				LevelsCompleted++;

				if (LevelsCompleted >= 3)
					IsDone = true;
			}
		}
		
		return granted;
	}
}
