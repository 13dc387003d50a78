/*
 * Compares FreakStuffCount against three purchase thresholds. Construction sets the starting tier
 * count and reclaims, and IsCompleted moves the count forward when the purchase count grows.
 */
using UnityEngine;

public class BuyFreakStuff : Achievement
{
    public BuyFreakStuff(Stats stats, int[] prizeLevels, int[] requirements) : base(stats, prizeLevels, requirements)
    {
        foreach (var level in Requirements)
        {
            if (stats.FreakStuffCount >= level)
            {
                LevelsCompleted++;
            }
        }

        if (LevelsCompleted >= 3)
        {
            IsDone = true;
        }

        // Reclaims are read per AchievementType, so the reclaimed count is kept separately from
        // the completed count.
        LevelsReclaimed = BellariaUtils.GetAchievementReclaims(AchievementType);
    }

    public override Enums.Achievement AchievementType
    {
        get { return Enums.Achievement.BuyFreakStuff; }
    }

    public override float Amount
    {
        get { return PlayerProgression.Stats.FreakStuffCount; }
    }

    public override bool IsCompleted(Stats stats)
    {
       bool completed = false;
        // Only unmet tiers are tested. With {10, 20, 30}, LevelsCompleted 1 and a count of 25, the
        // tier at 20 passes, LevelsCompleted becomes 2 and true is returned.
        for (int i = LevelsCompleted; i < Requirements.Length; i++)
        {
            if (stats.FreakStuffCount >= Requirements[i])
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
