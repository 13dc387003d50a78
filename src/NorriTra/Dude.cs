/*
 * Defines a playable character that is owned from the start at level 1 and costs 100 premium
 * credits. Its level thresholds, upgrade prices and skill strength come from private tables, which
 * the overrides hand back unchanged. Activating its skill lengthens the car's farting time by an
 * amount chosen by the current skill level.
 */
using System.Collections.Generic;
using NorriTra;

namespace NorriTra
{	
	public class Dude: Character
	{
        /// <summary>
        /// Experience needed per level; its 20 entries also set MaxLevel to 20, and the last two
        /// thresholds are equal.
        /// </summary>
        private int[] expForUpgrade = {
                                 500 , 1000, 2000, 3000,
                                 4000, 6000, 8000, 10000,
                                 12000, 15000, 18000, 21000,
                                 24000, 28000, 32000, 36000,
                                 40000, 45000, 50000, 50000
                             };
        /// <summary>
        /// Returned as-is by UpgradePrice, so the same dictionary is shared with any caller that
        /// changes it.
        /// </summary>
        private Dictionary<int ,int> upgradePrice = new Dictionary<int,int>{
            {5 , 50 },
            {10 , 100 },
            {20 , 200},
        };
        
        /// <summary>
        /// Indexed by CurrentSkillLevel, so only skill levels 0 to 3 are valid; level 0 adds
        /// nothing, level 2 adds 3.0.
        /// </summary>
        private float[] BoosterAdd = {0.0f, 2.0f, 3.0f, 5.0f };
        
        public Dude()
    	{
			// This character alone is marked owned when constructed; the other characters start
			// unbought.
			Bought = true;
			
			CurrentLevel = 1;
        }
        
        public override bool Bought
    	{
    		set{
    			bought = value;
    		}
    		get{
    			return bought;
    		}
    	}

		public override Enums.Character ID { get {return Enums.Character.Dude;}}
		
		public override string path { get {return "character/Dude";}}
		
		public override string menuPath { get {return "character/Menu/MenuDude";}}
		
		public override int[] ExpForUpgrade { get { return expForUpgrade; } }
		
		public override int MaxLevel { get {return expForUpgrade.Length;} }
		
		public override string NameLanguageKey { get {return "Character.Name1";} }
		
		public override string DescriptionLanguageKey { get {return "Character.Intro1";} }
		
		public override string CharacterSkillNameLanguageKye { get {return "Character.Ability1";} }
		
		public override string CharacterSkillDescriptionLanguageKey { get {return "Character.Ability1Lv";} }
		
		public override int BasePrice {get {return 100;}}

        public override Enums.CreditType CreditType { get { return Enums.CreditType.PremiumCredits; } }
		
		public override Dictionary<int ,int> UpgradePrice { get { return upgradePrice;}}

        public override void  ActivateCharacterSkill()
        {
            // Adds rather than assigns, so each further activation adds the bonus again.
            Car.FartingTime += BoosterAdd[CurrentSkillLevel];
        }
	}
}
