/*
 * Tiers for the number of deaths in stats.Deaths, counted at construction and advanced by
 * IsCompleted as deaths accumulate.
 */
using UnityEngine;

public class Death : Achievement {

    public Death(Stats stats, int[] prizeLevels, int[] requirements) : base(stats, prizeLevels, requirements)
    {
        foreach (var level in Requirements)
        {
            if (stats.Deaths >= level)
            {
                LevelsCompleted++;
            }
        }

        // With {20, 100, 200} and 150 deaths at load, two tiers count and the achievement stays
        // open.
        if (LevelsCompleted >= 3)
        {
            IsDone = true;
        }

        LevelsReclaimed = BellariaUtils.GetAchievementReclaims(AchievementType);
    }

    public override Enums.Achievement AchievementType
    {
        get { return Enums.Achievement.Deaths; }
    }

    public override float Amount
    {
        get { return PlayerProgression.Stats.Deaths; }
    }

    public override bool IsCompleted(Stats stats)
    {
        bool completed = false;
        for (int i = LevelsCompleted; i < Requirements.Length; i++)
        {
            if (stats.Deaths >= Requirements[i])
            {
                completed = true;
                LevelsCompleted++;

                if (LevelsCompleted >= 3)
                {
                    IsDone = true;
                }
            }
        }

        // False when no new tier passed. This also holds once LevelsCompleted reaches
        // Requirements.Length, because the loop body then never runs.
        return completed;
    }
}
