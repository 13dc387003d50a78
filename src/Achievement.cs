using UnityEngine;

/// <summary>
/// Base class for a stat-driven achievement with tiers. Requirements[i] is the stat threshold for
/// tier i, and PrizeLevels[i] is its reward.
/// </summary>
public abstract class Achievement  {

    /// <summary>
    /// Tiers reached so far. LevelsReclaimed counts tiers already claimed and is compared against
    /// it.
    /// </summary>
    public int LevelsCompleted;
    public int LevelsReclaimed;
    public bool IsDone;
    
    public abstract Enums.Achievement AchievementType { get; }
    public abstract float Amount { get; }

    /// <summary>
    ///   checks if the stat is completed, returns false if the level is max or not completed.
    /// </summary>
    public abstract bool IsCompleted(Stats stats);

    /// <summary>
    /// The stats argument is not read here. Subclasses use it to count the tiers already met.
    /// </summary>
    public Achievement(Stats stats, int[] prizeLevels, int[] requirements)
    {
        PrizeLevels = prizeLevels;
        Requirements = requirements;
    }

    public int[] PrizeLevels { get; private set;}
    public int[] Requirements { get; private set;}
}
