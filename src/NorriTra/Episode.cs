using System.Collections.Generic;

namespace NorriTra
{
    /// <summary>
    /// One episode of the map: its checkpoints in map order (the last one is the boss), the stars
    /// the boss asks for, the rewards for beating the boss and the fuel that one run costs.
    /// </summary>
    public class Episode
    {
        public Enums.Episode Code { get; set; }
        public bool Available { get; set; }
        public bool BossBeaten { get; set; }
        public int BossStarRequirements { get; set; }
        public List<CheckpointData> Checkpoints { get; set; }
        public float EndlessScore { get; set; }
        public List<Reward> EpisodeRewards { get; set; }
        public int FuelCost { get; set; }

        /// <summary>
        /// Every done objective of every checkpoint is one star.
        /// </summary>
        public int GetStarsUnlocked()
        {
            int stars = 0;
            foreach (CheckpointData checkpoint in Checkpoints)
            {
                foreach (Objective objective in checkpoint.Objectives)
                {
                    if (objective.Done)
                    {
                        stars++;
                    }
                }
            }
            return stars;
        }
    }
}
