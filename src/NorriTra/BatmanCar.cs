/*
 * The sixth garage car's fixed data: prefab and resource paths, prices, language keys, engine
 * sound and RPM bounds, and its physics settings, with a max upgrade skill that only raises a
 * GameEvents hook.
 */
using System.Collections.Generic;
using Enums;

namespace NorriTra {
    /// <summary>
    /// The sixth car. It is not sold in the garage: the first premium credit purchase gives it.
    /// </summary>
    public class BatmanCar : Vehicle
    {
        /// <summary>
        /// Returns the same array on every read rather than a copy.
        /// </summary>
        public override KeyValuePair<CreditType, float>[] UpgradePrices
        {
            get
            {
                return upgradePrices;
            }
        }

        /// <summary>
        /// Six prices, so Vehicle.MaxUpgrade puts every part's top level at 7. The credit prices
        /// rise by 13750 each, from 1 to 3 times BaseUpgradePrice (27500, 41250, 55000, 68750,
        /// 82500); the sixth costs 55 premium credits instead.
        /// </summary>
        private KeyValuePair<CreditType, float>[] upgradePrices = new KeyValuePair<CreditType, float>[]
        {
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,27500),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,41250),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,55000),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,68750),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,82500),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.PremiumCredits,55),
        };

        public override string PrefabName
        {
            get
            {
                return "Batman";
            }
        }

        public override int BasePrice
        {
            get
            {
                return 400;
            }
        }

        public override int BaseUpgradePrice
        {
            get
            {
                return 27500;
            }
        }

        public override string LanguageKey
        {
            get
            {
                return "Vehicle.Sixth";
            }
        }
        public override string DescriptionLanguageKey
        {
            get
            {
                return "Vehicle.SixthDescription";
            }
        }

        public override CreditType CreditType
        {
            get
            {
                return Enums.CreditType.PremiumCredits;
            }
        }

        /// <summary>
        /// Sixth, matching the Vehicle.Sixth language keys above.
        /// </summary>
        public override Enums.Vehicle GetID()
        {
            return Enums.Vehicle.Sixth;
        }

        /// <summary>
        /// Builds a new BatmanSettings on every read, so each caller gets its own settings object.
        /// </summary>
        public override BaseCarSettings CarSettings
        {
            get
            {
                return new BatmanSettings();
            }
        }

        public override string Path
        {
            get
            {
                return "Vehicles/Batman";
            }
        }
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
                return 0.8f;
            }
        }

        public override string EngineSoundPath
        {
            get
            {
                return "Sounds/Engine Sounds/sugar_engine";
            }
        }

        /// <summary>
        /// Only raises the GameEvents hook; the car keeps no state of its own for the skill.
        /// </summary>
        public override void ActivateMaxUpgradeSkill()
        {
            GameEvents.instance.BatmanCarMaxUpgrade();
        }

        /// <summary>
        /// Empty: nothing set by activation is undone here.
        /// </summary>
        public override void DeactivateMaxUpgradeSkill()
        {
        }

        public override string MaxUpgradeSkillDescriptionKey
        {
            get
            {
                return "Vehicle.SixthAbility";
            }
        }
    }
}
