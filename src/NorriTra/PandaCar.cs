/*
 * Defines the Panda vehicle: catalogue values, a Bought override that flags event entry 1 as
 * bought whenever the car becomes owned, and a max-upgrade skill that toggles
 * GameEvents.instance.PandaCarTakeHit.
 */
using System.Collections.Generic;

namespace NorriTra {
    public class PandaCar : Vehicle
    {
        public override Enums.Vehicle GetID()
        {
            return Enums.Vehicle.Seventh;
        }

        public override bool Bought
        {
            get
            {
                return base.Bought;
            }

            set
            {
                base.Bought = value;
                // Unlike F1 there is no character condition: any true assignment sets
                // EventsBought[1], provided the array exists and has index 1. A false assignment
                // leaves it unchanged.
                if (value && PlayerProgression.EventsBought != null)
                {
                    PlayerProgression.EventsBought[1] = true;
                }
            }
        }

        public override string PrefabName
        {
            get
            {
                return "PandaCar";
            }
        }

        public override string Path
        {
            get
            {
                return "Vehicles/PandaCar";
            }
        }

        public override BaseCarSettings CarSettings
        {
            get
            {
                return new PandaCarSettings();
            }
        }

        public override string LanguageKey
        {
            get
            {
                return "Vehicle.Seventh";
            }
        }
        public override string DescriptionLanguageKey
        {
            get
            {
                return "Vehicle.SeventhDescription";
            }
        }

        public override int BasePrice
        {
            get
            {
                return 500;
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
        /// Five Credits steps rising by 15000 from 30000 to 90000, then 60 PremiumCredits;
        /// BaseUpgradePrice is 50000, separate from this table.
        /// </summary>
        private KeyValuePair<Enums.CreditType, float>[] upgradePrices = new KeyValuePair<Enums.CreditType, float>[]
        {
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,30000),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,45000),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,60000),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,75000),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,90000),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.PremiumCredits,60),
        };

        public override KeyValuePair<Enums.CreditType, float>[] UpgradePrices
        {
            get
            {
                return upgradePrices;
            }
        }

        public override Enums.CreditType CreditType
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

        /// <summary>
        /// Uses the same engine sound file as the hillbilly car.
        /// </summary>
        public override string EngineSoundPath
        {
            get
            {
                return "Sounds/Engine Sounds/hillbilly";
            }
        }

        public override string MaxUpgradeSkillDescriptionKey
        {
            get
            {
                return "Vehicle.SeventhAbility";
            }
        }

        /// <summary>
        /// Sets a flag shared through GameEvents.instance; within this class only
        /// DeactivateMaxUpgradeSkill clears it.
        /// </summary>
        public override void ActivateMaxUpgradeSkill()
        {
            GameEvents.instance.PandaCarTakeHit = true;
        }

        public override void DeactivateMaxUpgradeSkill()
        {
            GameEvents.instance.PandaCarTakeHit = false;
        }
    }
}
