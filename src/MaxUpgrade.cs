/*
 * Achievement tiered on the MaxUpgrade counter. The constructor counts tiers already reached, and
 * three completed tiers finish it.
 */
using UnityEngine;

public class MaxUpgrade : Achievement {
	public MaxUpgrade(Stats stats, int[] prizeLevels, int[] requirements)
		:base(stats, prizeLevels, requirements)
		{
		foreach (int level in Requirements)
		{
			if (stats.MaxUpgrade >= level)
				LevelsCompleted++;
		}

		if (LevelsCompleted >= 3)
			IsDone = true;

		LevelsReclaimed = BellariaUtils.GetAchievementReclaims(AchievementType);
	}
		
	public override Enums.Achievement AchievementType {
		get {
			return Enums.Achievement.MaxUpgrade;
		}
	}

	public override float Amount {
		get {
			return (float) PlayerProgression.Stats.MaxUpgrade;
		}
	}
	

	public override bool IsCompleted(Stats stats)
	{						
		bool granted = false;
		
		// Checks only tiers past LevelsCompleted, assuming ascending requirements. The result is
		// true only when this call completes at least one tier.
		for (int i = LevelsCompleted; i < Requirements.Length; i++)
		{
			int level = Requirements[i];
			if (stats.MaxUpgrade >= level)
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
