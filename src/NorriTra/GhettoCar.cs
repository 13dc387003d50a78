/*
 * Defines the low-rider vehicle: catalogue values and a max-upgrade skill that raises the global
 * GameManager.TokenMagnification by 0.1 while active. The skill adds and subtracts the same
 * amount, so Activate and Deactivate must be called in matching pairs.
 */
using System.Collections.Generic;
using Enums;

namespace NorriTra {
    public class GhettoCar : Vehicle
    {

        public override KeyValuePair<CreditType, float>[] UpgradePrices
        {
            get
            {
                return upgradePrices;
            }
        }

        /// <summary>
        /// Five Credits steps rising by 5000 from 10000 to 30000, then 25 PremiumCredits;
        /// BaseUpgradePrice is 6000, not the first entry.
        /// </summary>
        private KeyValuePair<CreditType, float>[] upgradePrices = new KeyValuePair<CreditType, float>[]
        {
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,10000),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,15000),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,20000),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,25000),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,30000),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.PremiumCredits,25),
        };

        public override string PrefabName
        {
            get
            {
                return "LowRider";
            }
        }

        public override int BasePrice
        {
            get
            {
                return 125;
            }
        }

        public override int BaseUpgradePrice
        {
            get
            {
                return 6000;
            }
        }

        public override string LanguageKey
        {
            get
            {
                return "Vehicle.Second";
            }
        }
        public override string DescriptionLanguageKey
        {
            get
            {
                return "Vehicle.SecondDescription";
            }
        }
        public override CreditType CreditType
        {
            get
            {
                return Enums.CreditType.PremiumCredits;
            }
        }
        public override BaseCarSettings CarSettings
        {
            get
            {
                return new GhettoSettings();
            }
        }
        /// <summary>
        /// The resource folder under Vehicles uses the same LowRider name as PrefabName.
        /// </summary>
        public override string Path
        {
            get
            {
                return "Vehicles/LowRider";
            }
        }

        /// <summary>
        /// RPM range 0.27 to 0.5.
        /// </summary>
        public override float MinRpm
        {
            get
            {
                return 0.27f;
            }
        }

        public override float MaxRpm
        {
            get
            {
                return 0.5f;
            }
        }
        public override string EngineSoundPath
        {
            get
            {
                return "Sounds/Engine Sounds/lowrider";
            }
        }

        public override Enums.Vehicle GetID()
        {
            return Enums.Vehicle.Second;
        }

        /// <summary>
        /// Adds rather than assigns: two activations without a deactivation in between leave
        /// TokenMagnification raised by 0.2, and each deactivation takes back exactly 0.1.
        /// </summary>
        public override void ActivateMaxUpgradeSkill()
        {
            GameManager.TokenMagnification +=0.1f;
        }

        public override void DeactivateMaxUpgradeSkill()
        {
            GameManager.TokenMagnification -= 0.1f;
        }
        public override string MaxUpgradeSkillDescriptionKey
        {
            get
            {
                return "Vehicle.SecondAbility";
            } 
        }
    }
}
