/*
 * Defines the starter vehicle: the constructor marks it bought and BasePrice is 0, so it is owned
 * without a purchase. Its max-upgrade skill raises four magnifications inherited from Vehicle by
 * 0.05 each. Deactivation hands the reset to initMagnification instead of subtracting.
 */
using System.Collections.Generic;
using Enums;

namespace NorriTra {
    public class HillbillyCar : Vehicle
    {
        public HillbillyCar()
        {
            // Goes through the Bought property rather than a field, so the Vehicle setter runs
            // during construction.
            Bought = true;
        }
        public override KeyValuePair<CreditType, float>[] UpgradePrices
        {
            get
            {
                return upgradePrices;
            }
        }

        /// <summary>
        /// Five Credits steps rising by 2500 from 5000 to 15000, then 20 PremiumCredits; the first
        /// entry equals BaseUpgradePrice.
        /// </summary>
        private KeyValuePair<CreditType, float>[] upgradePrices = new KeyValuePair<CreditType, float>[]
        {
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,5000),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,7500),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,10000),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,12500),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,15000),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.PremiumCredits,20),
        };

        public override string PrefabName
        {
            get
            {
                return "Hillbilly";
            }
        }

        public override int BasePrice
        {
            get
            {
                return 0;
            }
        }

        public override int BaseUpgradePrice
        {
            get
            {
                return 5000;
            }
        }

        public override string LanguageKey
        {
            get
            {
                return "Vehicle.First";
            }
        }
        public override string DescriptionLanguageKey
        {
            get
            {
                return "Vehicle.FirstDescription";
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
                return new HillbillySettings();
            }
        }

        public override string Path
        {
            get
            {
                return "Vehicles/Hillbilly";
            }
        }
        /// <summary>
        /// RPM range 0.15 to 0.35, a span of 0.2 and the narrowest among these vehicles.
        /// </summary>
        public override float MinRpm
        {
            get
            {
                return 0.15f;
            }
        }

        public override float MaxRpm
        {
            get
            {
                return 0.35f;
            }
        }

        public override string EngineSoundPath
        {
            get
            {
                return "Sounds/Engine Sounds/hillbilly";
            }
        }

        public override Enums.Vehicle GetID()
        {
            return Enums.Vehicle.First;
        }

        /// <summary>
        /// Increments each value, so each ends 0.05 above what it held before; a second activation
        /// without a deactivation adds another 0.05, for 0.1 in total.
        /// </summary>
        public override void ActivateMaxUpgradeSkill()
        {
            SpeedExtraMagnification += 0.05f;
            SpinExtraMagnification += 0.05f;
            SuspensionExtraMagnification += 0.05f;
            TireExtraMagnification += 0.05f;
        }

        /// <summary>
        /// Calls initMagnification rather than subtracting the four 0.05 steps, so the result is
        /// whatever that method sets.
        /// </summary>
        public override void DeactivateMaxUpgradeSkill()
        {
            initMagnification();
        }

        public override string MaxUpgradeSkillDescriptionKey
        {
            get
            {
                return "Vehicle.FirstAbility";
            }
        }
    }
}
