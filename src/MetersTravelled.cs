/*
 * Achievement tiered on distance travelled. Its integer requirements are compared with
 * stats.MetersTravelled, and three tiers met mark it done.
 */
using UnityEngine;

public class MetersTravelled : Achievement {
	public MetersTravelled(Stats stats, int[] prizeLevels, int[] requirements)
		:base(stats, prizeLevels, requirements)
		{
		foreach (int level in Requirements)
		{
			if (stats.MetersTravelled >= level)
				LevelsCompleted++;
		}

		if (LevelsCompleted >= 3)
			IsDone = true;

		LevelsReclaimed = BellariaUtils.GetAchievementReclaims(AchievementType);
	}

	public override Enums.Achievement AchievementType {
		get {
			return Enums.Achievement.MetersTravelled;
		}
	}

	public override float Amount {
		get {
			return PlayerProgression.Stats.MetersTravelled;
		}
	}
	

	public override bool IsCompleted(Stats stats)
	{						
		bool granted = false;
		
		// Resumes after the counted tiers, assuming ascending order. It reports true only if this
		// call reached a new tier, so repeated calls with unchanged stats return false.
		for (int i = LevelsCompleted; i < Requirements.Length; i++)
		{
			int level = Requirements[i];
			if (stats.MetersTravelled >= level)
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
