/*
 * Defines a purchasable character, unowned at level 1 and costing 200 premium credits. Activating
 * its skill adds health to the in-game character and lowers the current vehicle's suspension
 * magnification, both by amounts chosen by the current skill level. Deactivating calls the
 * vehicle's initMagnification instead of subtracting the added amount, and it leaves the added
 * health in place.
 */
using System.Collections.Generic;
using NorriTra;

namespace NorriTra
{	
	public class Dude2: Character
	{
        private int[] expForUpgrade = {
                                 500 , 1000, 2000, 3000,
                                 4000, 6000, 8000, 10000,
                                 12000, 15000, 18000, 21000,
                                 24000, 28000, 32000, 36000,
                                 40000, 45000, 50000, 50000
                             };
        /// <summary>
        /// Negative steps: at skill level 3 the suspension magnification drops by 0.2.
        /// </summary>
        private float[] SuspensionDown = { 0.0f, -0.05f, -0.1f, -0.2f };

        /// <summary>
        /// Shares the 0 to 3 index range with SuspensionDown; both are read with the same
        /// CurrentSkillLevel.
        /// </summary>
        private int[] ExtraHealth = { 0, 1, 2, 3 };
        private Dictionary<int, int> upgradePrice = new Dictionary<int,int>{
            {5 , 50 },
            {10 , 100 },
            {20 , 200},
        };

        public Dude2() {
            CurrentLevel = 1;
            Bought = false;
        }

		public override Enums.Character ID { get {return Enums.Character.Dude2;}}
		
		public override string path { get {return "character/Girl";}}
		
		public override string menuPath { get {return "character/Menu/menuGirl";}}
		
		public override int[] ExpForUpgrade { get { return expForUpgrade; } }
		
		public override int MaxLevel { get {return expForUpgrade.Length;} }
		
		public override string NameLanguageKey { get {return "Character.Name2";} }
		
		public override string DescriptionLanguageKey { get {return "Character.Intro2";} }
		
		public override string CharacterSkillNameLanguageKye { get {return "Character.Ability2";} }
		
		public override string CharacterSkillDescriptionLanguageKey { get {return "Character.Ability2Lv";} }
				
		public override int BasePrice {get {return 200;}}

        public override Enums.CreditType CreditType { get { return Enums.CreditType.PremiumCredits; } }
		
		public override Dictionary<int ,int> UpgradePrice { get { return upgradePrice;}}

        public override void ActivateCharacterSkill()
        {
            // Both lookups use CurrentSkillLevel, which must be between 0 and 3 for these
            // four-entry tables.
            IngameCharacterController.health += ExtraHealth[CurrentSkillLevel];

            GameInfo.CurrentVehicle.SuspensionExtraMagnification += SuspensionDown[CurrentSkillLevel];
        }

        public override void DeactivateCharacterSkill()
        {
            // Only the vehicle's magnification goes through initMagnification here; the health
            // added on activation is not taken back.
            GameInfo.CurrentVehicle.initMagnification();
        }
	}
}
