/*
 * Achievement tiered on MaxLevelCount. Tiers met at construction are counted up front, and three
 * completed tiers set IsDone.
 */
using UnityEngine;

public class MaxLevelCount : Achievement {
	public MaxLevelCount(Stats stats, int[] prizeLevels, int[] requirements)
		:base(stats, prizeLevels, requirements)
		{
		foreach (int level in Requirements)
		{
			if (stats.MaxLevelCount >= level)
				LevelsCompleted++;
		}

		if (LevelsCompleted >= 3)
			IsDone = true;

		LevelsReclaimed = BellariaUtils.GetAchievementReclaims(AchievementType);
	}
		
	public override Enums.Achievement AchievementType {
		get {
			return Enums.Achievement.MaxLevelCount;
		}
	}

	public override float Amount {
		get {
			return (float) PlayerProgression.Stats.MaxLevelCount;
		}
	}
	

	public override bool IsCompleted(Stats stats)
	{						
		bool granted = false;
		
		// Each tier met from the first uncounted one adds to LevelsCompleted. For example,
		// requirements 1, 5, 10 with a count of 6 and one counted tier ends at 2 and returns true.
		for (int i = LevelsCompleted; i < Requirements.Length; i++)
		{
			int level = Requirements[i];
			if (stats.MaxLevelCount >= level)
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
