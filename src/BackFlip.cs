/*
 * Back-flip tiers work like the other stat achievements: the constructor counts the thresholds
 * stats.BackFlips already meets, and IsCompleted later raises that count.
 */
using UnityEngine;

public class BackFlip : Achievement {
    /// <summary>
    /// With the defaults {50, 100, 200} and 120 back flips, two tiers pass, so LevelsCompleted is 2
    /// and IsDone stays false.
    /// </summary>
    public BackFlip(Stats stats, int [] prizeLevels, int [] requirements) : base(stats,prizeLevels, requirements)
    {
        foreach (var level in Requirements)
        {
            if (stats.BackFlips >= level)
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
        get { return Enums.Achievement.BackFlip; }
    }

    public override float Amount
    {
        // Reads the global PlayerProgression.Stats, not the stats passed to the constructor.
        get { return PlayerProgression.Stats.BackFlips; }
    }

    public override bool IsCompleted(Stats stats)
    {
        bool completed = false;
        for (int i = LevelsCompleted; i < Requirements.Length; i++)
        {
            if (stats.BackFlips >= Requirements[i])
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
