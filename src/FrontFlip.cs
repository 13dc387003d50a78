/*
 * Front-flip achievement whose tiers are checked against stats.FrontFlips. Reaching three tiers
 * marks it done.
 */
using UnityEngine;

public class FrontFlip : Achievement {
	public FrontFlip(Stats stats, int[] prizeLevels, int[] requirements)
		:base(stats, prizeLevels, requirements)
	{
		// Counts the tiers already met: requirements 10, 50, 100 with 60 flips give 2.
		foreach (int level in Requirements)
		{
			if (stats.FrontFlips >= level)
				LevelsCompleted++;
		}

		if (LevelsCompleted >= 3)
			IsDone = true;

		LevelsReclaimed = BellariaUtils.GetAchievementReclaims(AchievementType);
	}


	public override Enums.Achievement AchievementType {
		get {
			return Enums.Achievement.FrontFlip;
		}
	}

	public override float Amount {
		get {
			return (float) PlayerProgression.Stats.FrontFlips;
		}
	}

	public override bool IsCompleted(Stats stats)
	{						
		bool granted = false;
		
		// Resumes at the first uncounted tier, which assumes ascending requirements, and returns
		// true if any tier is newly reached.
		for (int i = LevelsCompleted; i < Requirements.Length; i++)
		{
			int level = Requirements[i];
			if (stats.FrontFlips >= level)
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
