/*
 * Compares stats.ChargeCount against three tiers, seeding LevelsCompleted at construction and
 * raising it in IsCompleted.
 */
using UnityEngine;

public class ChargeCount : Achievement
{
    public ChargeCount(Stats stats, int[] prizeLevels, int[] requirements) : base(stats, prizeLevels, requirements)
    {
        foreach (var level in Requirements)
        {
            if (stats.ChargeCount >= level)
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
        get { return Enums.Achievement.ChargeCount; }
    }

    public override float Amount
    {
        // Amount reads PlayerProgression.Stats, which can differ from the stats given to
        // IsCompleted.
        get { return PlayerProgression.Stats.ChargeCount; }
    }

    public override bool IsCompleted(Stats stats)
    {
        bool completed = false;
        // Returns true if at least one tier is passed in this call. With {1, 2, 3},
        // LevelsCompleted 0 and ChargeCount 2, tiers 1 and 2 pass and LevelsCompleted ends at 2.
        for (int i = LevelsCompleted; i < Requirements.Length; i++)
        {
            if (stats.ChargeCount >= Requirements[i])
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
