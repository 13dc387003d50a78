/*
 * Defines the hover car: catalogue values and a max-upgrade skill that enables the head's magnet
 * after every fifth flip. ActivateMaxUpgradeSkill subscribes check to GameEvents.whenFlip unless
 * the magnet is already enabled. check fires and resets the shared GameEvents.FlipCount, and
 * DeactivateMaxUpgradeSkill unsubscribes and sets the count to zero.
 */
using System.Collections.Generic;
using Enums;

namespace NorriTra {
    public class ScifiCar : Vehicle
    {
        public override KeyValuePair<CreditType, float>[] UpgradePrices
        {
            get
            {
                return upgradePrices;
            }
        }

        /// <summary>
        /// Five Credits steps rising by 7500 from 15000 to 45000, then 30 PremiumCredits; the first
        /// entry equals BaseUpgradePrice.
        /// </summary>
        private KeyValuePair<CreditType, float>[] upgradePrices = new KeyValuePair<CreditType, float>[]
        {
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,15000),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,22500),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,30000),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,37500),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,45000),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.PremiumCredits,30),
        };

        public override string PrefabName
        {
            get
            {
                return "HoverCar";
            }
        }

        public override int BasePrice
        {
            get
            {
                return 200;
            }
        }

        public override int BaseUpgradePrice
        {
            get
            {
                return 15000;
            }
        }

        public override string LanguageKey
        {
            get
            {
                return "Vehicle.Third";
            }
        }
        public override string DescriptionLanguageKey
        {
            get
            {
                return "Vehicle.ThirdDescription";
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
                // Reading CarSettings has a side effect: initMagnification runs on every get,
                // before a new ScifiSettings is returned.
                initMagnification();
                return new ScifiSettings();
            }
        }
        public override string Path
        {
            get
            {
                return "Vehicles/HoverCar";
            }
        }

        public override float MinRpm
        {
            get
            {
                return 0.15f;
            }
        }
        /// <summary>
        /// RPM range 0.15 to 1, a span of 0.85 and the widest among these vehicles.
        /// </summary>
        public override float MaxRpm
        {
            get
            {
                return 1f;
            }
        }

        public override string EngineSoundPath
        {
            get
            {
                return "Sounds/Engine Sounds/hovercar";
            } 
        }

        public override Enums.Vehicle GetID()
        {
            return Enums.Vehicle.Third;
        }

        public override void ActivateMaxUpgradeSkill()
        {
            // When GameInfo.MagnetEnabled is already true no handler is attached, so check never
            // runs for this activation.
            if (!GameInfo.MagnetEnabled)
                GameEvents.whenFlip += check;
        }

        private void check()
        {
            // The threshold uses >=: with FlipCount at 5 the magnet turns on and the count returns
            // to 0, so the next trigger needs five more flips. A count already above 5 also
            // triggers.
            if (GameEvents.FlipCount >= 5)
            {
                // Searches the scene for the Head component each time the threshold is reached
                // instead of keeping a reference.
                var head = UnityEngine.Object.FindObjectOfType<Head>();
                head.EnableMagnetByCar();
                GameEvents.FlipCount = 0;
            }
        }

        public override void DeactivateMaxUpgradeSkill()
        {
            GameEvents.whenFlip -= check;
            // Zeroing the count here keeps flips from this activation from carrying into the next
            // one.
            GameEvents.FlipCount = 0;
        }

        public override string MaxUpgradeSkillDescriptionKey
        {
            get
            {
                return "Vehicle.ThirdAbility";
            }
        }
    }
}
