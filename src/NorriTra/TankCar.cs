/*
 * Defines the tank vehicle: catalogue values and a max-upgrade skill that sets the inherited
 * suspension and tire magnifications to 0.15, with initMagnification handling the reset.
 */
using System.Collections.Generic;
using Enums;

namespace NorriTra
{
    public class TankCar : Vehicle
    {

        public override KeyValuePair<CreditType, float>[] UpgradePrices
        {
            get
            {
                return upgradePrices;
            }
        }

        /// <summary>
        /// Five Credits steps rising by 10000 from 20000 to 60000, then 40 PremiumCredits; the
        /// first entry equals BaseUpgradePrice.
        /// </summary>
        private KeyValuePair<CreditType, float>[] upgradePrices = new KeyValuePair<CreditType, float>[]
        {
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,20000),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,30000),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,40000),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,50000),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,60000),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.PremiumCredits,40),
        };

        public override string PrefabName
        {
            get
            {
                return "Tank";
            }
        }

        public override int BasePrice
        {
            get
            {
                return 300;
            }
        }

        public override int BaseUpgradePrice
        {
            get
            {
                return 20000;
            }
        }

        public override string LanguageKey
        {
            get
            {
                return "Vehicle.Fourth";
            }
        }
        public override string DescriptionLanguageKey
        {
            get
            {
                return "Vehicle.FourthDescription";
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
                return new TankSettings();
            }
        }
        public override string Path
        {
            get
            {
                return "Vehicles/Tank";
            }
        }
        /// <summary>
        /// RPM range 0.2 to 0.9.
        /// </summary>
        public override float MinRpm
        {
            get
            {
                return 0.2f;
            }
        }
        public override float MaxRpm
        {
            get
            {
                return 0.9f;
            }
        }

        public override string EngineSoundPath
        {
            get
            {
                return "Sounds/Engine Sounds/communism";
            }
        }
        public override Enums.Vehicle GetID()
        {
            return Enums.Vehicle.Fourth;
        }

        public override void ActivateMaxUpgradeSkill()
        {
            // Assigns rather than adds, unlike the hillbilly car's +=: repeated activations leave
            // both values at 0.15 and overwrite whatever they held. Speed and spin magnifications
            // are untouched.
            SuspensionExtraMagnification = 0.15f;
            TireExtraMagnification = 0.15f;
        }

        public override void DeactivateMaxUpgradeSkill()
        {
            // Restoring is left to initMagnification, since the values that activation overwrote
            // are not saved anywhere.
            initMagnification();
        }

        public override string MaxUpgradeSkillDescriptionKey
        {
            get
            {
                return "Vehicle.FourthAbility";
            }
        }
    }
}
