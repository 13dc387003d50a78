/*
 * Defines a purchasable character, unowned at level 1 and costing 300 premium credits. Activating
 * its skill raises the current vehicle's speed magnification by a skill-level amount and sets a
 * fixed three-second invincibility time on the game events. Deactivating calls initMagnification
 * on the vehicle and sets the invincibility time back to zero.
 */
using System.Collections.Generic;
using NorriTra;

namespace NorriTra
{
    public class Dude3 : Character
    {
        private int[] expForUpgrade = {
                                 500 , 1000, 2000, 3000,
                                 4000, 6000, 8000, 10000,
                                 12000, 15000, 18000, 21000,
                                 24000, 28000, 32000, 36000,
                                 40000, 45000, 50000, 50000
                             };
        private Dictionary<int, int> upgradePrice = new Dictionary<int, int>{
            {5 , 50 },
            {10 , 100 },
            {20 , 200},
        };

        /// <summary>
        /// Speed bonus per skill level, 0 to 3; for example, level 1 adds 0.05 to the speed
        /// magnification.
        /// </summary>
        private float[] SpeedAdd = { 0.0f, 0.05f, 0.1f, 0.15f };

        public Dude3() {
            CurrentLevel = 1;
            Bought = false;
        }

        public override Enums.Character ID { get { return Enums.Character.Dude3; } }

        public override string path { get { return "character/F1Driver"; } }

        public override string menuPath { get { return "character/Menu/MenuF1Driver"; } }

        public override int[] ExpForUpgrade { get { return expForUpgrade; } }

        public override int MaxLevel { get { return expForUpgrade.Length; } }

        public override string NameLanguageKey { get { return "Character.Name3"; } }

        public override string DescriptionLanguageKey { get { return "Character.Intro3"; } }

        public override string CharacterSkillNameLanguageKye { get { return "Character.Ability3"; } }

        public override string CharacterSkillDescriptionLanguageKey { get { return "Character.Ability3Lv"; } }

        public override int BasePrice { get { return 300; } }

        public override Enums.CreditType CreditType { get { return Enums.CreditType.PremiumCredits; } }

        public override Dictionary<int, int> UpgradePrice { get { return upgradePrice; } }

        public override void ActivateCharacterSkill()
        {
            GameInfo.CurrentVehicle.SpeedExtraMagnification += SpeedAdd[CurrentSkillLevel];
            // Assigned, not added, so repeated activations keep invincibility at 3.0 while the
            // speed bonus keeps growing.
            GameEvents.instance.ExtreInvincibleTime = 3.0f;
        }

        public override void DeactivateCharacterSkill()
        {
            GameInfo.CurrentVehicle.initMagnification();
            // Zero here undoes the 3.0 set on activation.
            GameEvents.instance.ExtreInvincibleTime = 0.0f;
        }
    }
}
