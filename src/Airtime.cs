/*
 * Tracks three air-time tiers: the constructor counts the tiers the loaded stats already meet and
 * reads reclaims from BellariaUtils, then IsCompleted advances from the first unmet tier.
 */
using UnityEngine;

public class Airtime : Achievement {

    public Airtime(Stats stats, int[] prizeLevels, int[] requirements) : base(stats, prizeLevels, requirements)
    {
        foreach (var level in Requirements)
        {
            if (stats.AirTime >= level)
            {
                LevelsCompleted++;
            }
        }

        if (LevelsCompleted >= 3)
        {
            IsDone = true;
        }
        LevelsReclaimed = BellariaUtils.GetAchievementReclaims(AchievementType);
    }


    public override Enums.Achievement AchievementType
    {
        get { return Enums.Achievement.AirTime; }
    }

    public override float Amount
    {
        get { return PlayerProgression.Stats.AirTime; }
    }

    /// <summary>
    /// Scans from index LevelsCompleted. With 1 tier done and AirTime 600 against {30, 150, 500},
    /// both 150 and 500 pass, LevelsCompleted becomes 3, IsDone is set and true is returned.
    /// </summary>
    public override bool IsCompleted(Stats stats)
    {
        bool completed = false;
        for (int i = LevelsCompleted; i < Requirements.Length; i++)
        {
            if (stats.AirTime >= Requirements[i])
            {
                completed = true;
                LevelsCompleted++;

                if (LevelsCompleted >= 3)
                {
                    IsDone = true;
                }
            }
        }
        return completed;
    }
}
