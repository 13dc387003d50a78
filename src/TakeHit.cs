/*
 * Achievement tiered on the TakeHit counter. Tiers already met are counted at construction, and
 * three tiers set IsDone.
 */
using UnityEngine;

public class TakeHit : Achievement {
	public TakeHit(Stats stats, int[] prizeLevels, int[] requirements)
		:base(stats, prizeLevels, requirements)
		{
		foreach (int level in Requirements)
		{
			if (stats.TakeHit >= level)
				LevelsCompleted++;
		}

		if (LevelsCompleted >= 3)
			IsDone = true;

		LevelsReclaimed = BellariaUtils.GetAchievementReclaims(AchievementType);
	}

	public override Enums.Achievement AchievementType {
		get {
			return Enums.Achievement.TakeHit;
		}
	}

	public override float Amount {
		get {
			return (float) PlayerProgression.Stats.TakeHit;
		}
	}
	

	public override bool IsCompleted(Stats stats)
	{						
		bool granted = false;
		
		// Scans only tiers past LevelsCompleted, assuming ascending requirements. It returns true
		// if any of them is now met and raises IsDone at three.
		for (int i = LevelsCompleted; i < Requirements.Length; i++)
		{
			int level = Requirements[i];
			if (stats.TakeHit >= level)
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
