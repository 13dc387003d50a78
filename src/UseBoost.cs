/*
 * Achievement tiered on stats.BoostUsed. It counts tiers already met when built, and three
 * completed tiers mark it done.
 */
using UnityEngine;

public class UseBoost : Achievement {
	public UseBoost(Stats stats, int[] prizeLevels, int[] requirements)
		:base(stats, prizeLevels, requirements)
		{
		foreach (int level in Requirements)
		{
			if (stats.BoostUsed >= level)
				LevelsCompleted++;
		}

		if (LevelsCompleted >= 3)
			IsDone = true;

		LevelsReclaimed = BellariaUtils.GetAchievementReclaims(AchievementType);
	}

	public override Enums.Achievement AchievementType {
		get {
			return Enums.Achievement.UseBoost;
		}
	}

	public override float Amount {
		get {
			return (float) PlayerProgression.Stats.BoostUsed;
		}
	}
	

	public override bool IsCompleted(Stats stats)
	{						
		bool granted = false;
		
		// Starting at LevelsCompleted means already counted tiers are not granted twice when
		// requirements ascend. Returns whether any tier was newly met.
		for (int i = LevelsCompleted; i < Requirements.Length; i++)
		{
			int level = Requirements[i];
			if (stats.BoostUsed >= level)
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
