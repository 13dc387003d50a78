/*
 * Defines the F1 vehicle's fixed catalogue values and a max-upgrade skill that only toggles
 * GameEvents.instance.F1MaxUpgrade. Its Bought setter also ties ownership to PlayerProgression:
 * buying it marks event entry 2 as bought when the character at index 2 is already owned.
 */
using Enums;
using System.Collections.Generic;

namespace NorriTra {
	public class F1 : Vehicle {
        public override Enums.Vehicle GetID()
        {
            return Enums.Vehicle.Eighth;
        }

        public override bool Bought
        {
            get
            {
                return base.Bought;
            }

            // Stores the value first. Only when the value is true does it mark EventsBought[2],
            // and only if both PlayerProgression arrays exist and Characters[2] is already bought.
            // Setting false never clears EventsBought[2].
            set
            {
                base.Bought = value;
                if (value == true)
                {
                    if (PlayerProgression.EventsBought != null)
                    {
                        // Characters is null-checked on its own, but index 2 must exist in both
                        // arrays for this line and the next to run without throwing.
                        if(PlayerProgression.Characters != null && PlayerProgression.Characters[2].Bought)
                        {
                            PlayerProgression.EventsBought[2] = true;
                        }
                    }
                }
            }
        }

        public override string PrefabName
        {
            get
            {
                return "F1";
            }
        }

        public override string Path
        {
            get
            {
                return "Vehicles/F1Car";
            }
        }

        public override BaseCarSettings CarSettings
        {
            get
            {
                return new F1Settings();
            }
        }

        public override string LanguageKey
        {
            get
            {
                return "Vehicle.Eighth";
            }
        }
        public override string DescriptionLanguageKey
        {
            get
            {
                return "Vehicle.EighthDescription";
            }
        }

        public override int BasePrice
        {
            get
            {
                return 600;
            }
        }

        public override int BaseUpgradePrice
        {
            get
            {
                return 50000;
            }
        }

        /// <summary>
        /// Five Credits steps rising by 15000 from 40000 to 100000, then 80 PremiumCredits.
        /// BaseUpgradePrice above is 50000, not the first entry here, so the two values are kept
        /// separately.
        /// </summary>
        private KeyValuePair<CreditType, float>[] upgradePrices = new KeyValuePair<CreditType, float>[]
        {
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,40000),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,55000),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,70000),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,85000),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,100000),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.PremiumCredits,80),
        };

        public override KeyValuePair<CreditType, float>[] UpgradePrices
        {
            get
            {
                return upgradePrices;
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
        /// RPM range 0.2 to 0.5.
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
                return 0.5f;
            }
        }

        public override string EngineSoundPath
        {
            get
            {
                return "Sounds/Engine Sounds/hovercar";
            }
        }

        public override string MaxUpgradeSkillDescriptionKey
        {
            get
            {
                return "Vehicle.EighthAbility";
            }
        }

        /// <summary>
        /// This sets a flag shared through GameEvents.instance rather than state on this object.
        /// Within this class only DeactivateMaxUpgradeSkill clears it.
        /// </summary>
        public override void ActivateMaxUpgradeSkill()
        {
            GameEvents.instance.F1MaxUpgrade = true;
        }

        public override void DeactivateMaxUpgradeSkill()
        {
            GameEvents.instance.F1MaxUpgrade = false;
        }
    }
}
