/*
 * Builds and polls the game's achievements. Init must run with the loaded Stats before anything
 * reads Achievements, which starts empty. It creates one object per achievement type, each paired
 * with the Requirements and Prizes arrays of its nested Specs class. IsCompleted is then called
 * with fresh stats to advance progress. IsUnreclaimedAchievements tells whether any earned tier
 * has not been reclaimed yet.
 */
using System.Collections.Generic;
using UnityEngine;

public static class AchievementManager {

   static bool initialized;
   /// <summary>
   /// Shared, public and mutable; it starts empty, so every query made before Init sees no
   /// achievements.
   /// </summary>
   public static List<Achievement> Achievements = new List<Achievement>();

   public static void Init(Stats stats)
   {
       // Each constructor counts the tiers the given stats already meet. Init appends without
       // clearing, so a second call would add a second copy of every achievement.
       Achievements.Add(new FrontFlip(stats, FrontFlipSpecs.Prizes, FrontFlipSpecs.Requirements));
       Achievements.Add(new BackFlip(stats, BackFlipSpecs.Prizes, BackFlipSpecs.Requirements));
       Achievements.Add(new Airtime(stats, AirTimeSpecs.Prizes, AirTimeSpecs.Requirements));
       Achievements.Add(new Death(stats, DeathSpecs.Prizes, DeathSpecs.Requirements));
       Achievements.Add(new MetersTravelled(stats, MetersTravelledSpecs.Prizes, MetersTravelledSpecs.Requirements));
       Achievements.Add(new UseBoost(stats, UseBoostSpecs.Prizes, UseBoostSpecs.Requirements));
       Achievements.Add(new TakeHit(stats, TakeHitSpecs.Prizes, TakeHitSpecs.Requirements));
       Achievements.Add(new LevelStar(stats, LevelStarSpecs.Prizes, LevelStarSpecs.Requirements));
       Achievements.Add(new MaxUpgrade(stats, MaxUpgradeSpecs.Prizes, MaxUpgradeSpecs.Requirements));
       Achievements.Add(new BuyFreakStuff(stats, FreakStuffSpecs.Prizes, FreakStuffSpecs.Requirements));
       Achievements.Add(new CharacterCount(stats, CharacterCoumtSpecs.Prizes, CharacterCoumtSpecs.Requirements));
       Achievements.Add(new ChargeCount(stats, ChargeSpecs.Prizes, ChargeSpecs.Requirements));
       Achievements.Add(new MaxLevelCount(stats, MaxLevelSpecs.Prizes, MaxLevelSpecs.Requirements));
   }
   
   /// <summary>
   /// Checks if a stat is completed, if it is returns that achievement
   /// </summary>
   public static Achievement IsCompleted(Stats stats)
   {
       // Skips finished achievements and lets every other one advance through IsCompleted, which
       // can change its LevelsCompleted and IsDone. If several advance in one call, all are
       // updated but only the last in list order is returned; null means none advanced.
       Achievement achievementCompleted = null;
       foreach(Achievement achievement in Achievements)
       {
           if(!achievement.IsDone)
               if(achievement.IsCompleted(stats))
               {
                   achievementCompleted = achievement;
               }
       }
       
       return achievementCompleted;
   }

    /// <summary>
    /// True as soon as one achievement has more completed tiers than reclaimed ones, for example 2
    /// completed against 1 reclaimed; with an empty list it is false.
    /// </summary>
    public static bool IsUnreclaimedAchievements {
        get {
            foreach (var achievement in Achievements) {
                if (achievement.LevelsReclaimed < achievement.LevelsCompleted) {
                    return true;
                }
            }
            return false;
        }
    }
    
    /// <summary>
    /// Requirements[i] is the threshold for tier i, and Prizes[i] sits at the same index. Each
    /// Specs class has three entries, matching the LevelsCompleted &gt;= 3 test in the shown
    /// achievements. The arrays are passed by reference, so changing them at run time changes the
    /// achievement too.
    /// </summary>
    public static class FrontFlipSpecs
    {
        public static int[] Requirements = new int[]{15, 50, 150};
        public static int[] Prizes = new int[]{5, 10, 30};
    }
    
    public static class BackFlipSpecs
    {
        public static int[] Requirements = new int[]{50, 100, 200};
        public static int[] Prizes = new int[]{5, 10, 30};
    }

    public static class AirTimeSpecs
    {
        public static int[] Requirements = new int[]{30, 150, 500};
        public static int[] Prizes = new int[]{5, 10, 30};
    }

    public static class DeathSpecs
    {
        public static int[] Requirements = new int[]{20,100,200};
        public static int[] Prizes = new int[]{5,10,30};
    }


    public static class MetersTravelledSpecs
    {
        public static int[] Requirements = new int[]{3000, 10000, 25000};
        public static int[] Prizes = new int[]{5, 10, 30};
    }

    public static class UseBoostSpecs
    {
        public static int[] Requirements = new int[] { 5, 15, 50 };
        public static int[] Prizes = new int[] {5, 15, 50};
    }

    public static class TakeHitSpecs
    {
        public static int[] Requirements = new int[] { 15, 30, 60 };
        public static int[] Prizes = new int[] { 5, 10, 15};
    }

    public static class LevelStarSpecs
    {
        public static int[] Requirements = new int[] { 30, 60, 100 };
        public static int[] Prizes = new int[] { 10, 20, 50 };
    }

    public static class MaxUpgradeSpecs
    {
        public static int[] Requirements = new int[] { 1, 3, 5 };
        public static int[] Prizes = new int[] { 15, 30, 60 };
    }

    public static class FreakStuffSpecs
    {
        public static int[] Requirements = new int[] { 10, 20, 30 };
        public static int[] Prizes = new int[] { 10, 20, 30 };
    }
    
    public static class CharacterCoumtSpecs
    {
        public static int[] Requirements = new int[] { 1, 2, 3 };
        public static int[] Prizes = new int[] { 5, 10, 15 };
    }
    
    public static class ChargeSpecs
    {
        public static int[] Requirements = new int[] { 1, 2, 3 };
        public static int[] Prizes = new int[] { 10, 15, 20 };
    }

    public static class MaxLevelSpecs
    {
        public static int[] Requirements = new int[] { 1, 2, 3 };
        public static int[] Prizes = new int[] { 10, 20, 30 };
    }
}
