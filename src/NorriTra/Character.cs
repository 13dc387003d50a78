/*
 * Base of every driver: subclasses supply identity, prices, experience table and skill, while the
 * base keeps purchase state, level and experience and derives the skill level from them.
 */
using System.Collections.Generic;

namespace NorriTra
{
    /// <summary>
    /// A driver. Levels start at 1 and experience counts toward ExpForUpgrade[CurrentLevel - 1].
    /// The skill level is the number of UpgradePrice levels reached, so with keys 5, 10 and 20 it
    /// runs from 0 to 3.
    /// </summary>
    public abstract class Character
    {
        protected bool bought;

        public virtual bool Bought
        {
            get
            {
                return bought;
            }
            set
            {
                bought = value;
            }
        }

        public abstract Enums.Character ID { get; }
        public abstract string path { get; }
        public abstract string menuPath { get; }
        public abstract int[] ExpForUpgrade { get; }
        public abstract int MaxLevel { get; }
        public abstract string NameLanguageKey { get; }
        public abstract string DescriptionLanguageKey { get; }
        public abstract string CharacterSkillNameLanguageKye { get; }
        public abstract string CharacterSkillDescriptionLanguageKey { get; }
        public abstract int BasePrice { get; }
        public abstract Enums.CreditType CreditType { get; }
        public abstract Dictionary<int, int> UpgradePrice { get; }

        public abstract void ActivateCharacterSkill();

        /// <summary>
        /// Does nothing unless a driver overrides it.
        /// </summary>
        public virtual void DeactivateCharacterSkill()
        {
        }

        /// <summary>
        /// Defaults to 0 until set; AddExperience indexes ExpForUpgrade with CurrentLevel - 1, so a
        /// driver needs level 1 or more there.
        /// </summary>
        public int CurrentLevel { get; set; }
        public int CurrentExp { get; set; }

        /// <summary>
        /// Counts the UpgradePrice keys at or below CurrentLevel, in any key order; the prices
        /// themselves are not read. With keys 5, 10 and 20, level 12 gives 2.
        /// </summary>
        public int CurrentSkillLevel
        {
            get
            {
                int skillLevel = 0;
                foreach (int level in UpgradePrice.Keys)
                {
                    if (CurrentLevel >= level)
                    {
                        skillLevel++;
                    }
                }
                return skillLevel;
            }
        }
    }
}
