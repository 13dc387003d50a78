/*
 * Compares stats.CharacterCount against three tiers. The constructor and IsCompleted read the same
 * field, and IsCompleted resumes at the index the constructor's count reaches.
 */
using UnityEngine;

public class CharacterCount : Achievement
{
    public CharacterCount(Stats stats, int[] prizeLevels, int[] requirements) : base(stats, prizeLevels, requirements)
    {
        foreach (var level in Requirements)
        {
            if (stats.CharacterCount >= level)
            {
                LevelsCompleted++;
            }
        }

        // With {1, 2, 3} and 3 characters, all tiers pass at load, so IsDone is set and the
        // manager skips this achievement.
        if (LevelsCompleted >= 3)
        {
            IsDone = true;
        }

        LevelsReclaimed = BellariaUtils.GetAchievementReclaims(AchievementType);
    }

    public override Enums.Achievement AchievementType
    {
        get { return Enums.Achievement.CharacterCount; }
    }

    public override float Amount
    {
        get { return PlayerProgression.Stats.CharacterCount; }
    }

    public override bool IsCompleted(Stats stats)
    {
        bool completed = false;
        for (int i = LevelsCompleted; i < Requirements.Length; i++)
        {
            if (stats.CharacterCount >= Requirements[i])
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
