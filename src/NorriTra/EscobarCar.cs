/*
 * Defines the Escobar vehicle: fixed catalogue values (prices, prefab and resource paths, language
 * keys, RPM range, engine sound) plus a max-upgrade skill that grants boosts as tokens are
 * collected. ActivateMaxUpgradeSkill subscribes CheckBooster to GameEvents.whenGetToken only while
 * this is the current vehicle, and DeactivateMaxUpgradeSkill removes it again. BoosterTimes counts
 * the boosts granted between those two calls.
 */
using Enums;
using System.Collections.Generic;

namespace NorriTra {
	public class EscobarCar : Vehicle {

        public override KeyValuePair<CreditType, float>[] UpgradePrices
        {
            get
            {
                return upgradePrices;
            }
        }

        /// <summary>
        /// Six upgrade steps: five paid in Credits, rising by 12500 from 25000 to 75000, then a
        /// last step costing 50 PremiumCredits. The first entry equals BaseUpgradePrice.
        /// </summary>
        private KeyValuePair<CreditType, float>[] upgradePrices = new KeyValuePair<CreditType, float>[]
        {
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,25000),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,37500),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,50000),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,62500),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.Credits,75000),
            new KeyValuePair<Enums.CreditType,float>(Enums.CreditType.PremiumCredits,50),
        };

        public override string PrefabName
        {
            get
            {
                return "Escobar";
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
                return 25000;
            }
        }

        public override string LanguageKey
        {
            get
            {
                return "Vehicle.Fifth";
            }
        }
        public override string DescriptionLanguageKey
        {
            get
            {
                return "Vehicle.FifthDescription";
            }
        }

        /// <summary>
        /// Reports PremiumCredits for the vehicle as a whole, while the upgrade table above sets a
        /// currency for each step.
        /// </summary>
        public override CreditType CreditType
        {
            get
            {
                return Enums.CreditType.PremiumCredits;
            }
        }

       

        public override Enums.Vehicle GetID()
        {
            return Enums.Vehicle.Fifth;
        }

        public override BaseCarSettings CarSettings
        {
            get
            {
                return new EscobarSettings();
            }
        }

        public override string Path
        {
            get
            {
                return "Vehicles/Escobar";
            }
        }
        /// <summary>
        /// MinRpm 0.2 and MaxRpm 0.9 give this car an RPM span of 0.7.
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
                return "Sounds/Engine Sounds/sugar_engine";
            }
        }
        /// <summary>
        /// Boosts granted since the last activation; it is reset to 0 in ActivateMaxUpgradeSkill
        /// and compared against the token quotient in CheckBooster.
        /// </summary>
        private int BoosterTimes;

        public override void ActivateMaxUpgradeSkill()
        {
            // The handler is attached only when this instance is the selected car.
            // DeactivateMaxUpgradeSkill can still run without a matching subscription, and
            // removing a handler that was never added does nothing.
            if (GameInfo.CurrentVehicle != this)
                return;
            GameEvents.whenGetToken += this.CheckBooster;
            BoosterTimes = 0;
        }

        public void CheckBooster()
        {
            // Grants at most one boost per token event: when TokenCount / 10000 exceeds the boosts
            // already given, BoosterTimes rises by one and the code sets IsFarting and calls
            // FartFace and HideFartButton. If the quotient jumps by two in one event, the second
            // boost waits for the next token event.
            if ((GameEvents.instance.TokenCount / 10000) > BoosterTimes)
            {
                BoosterTimes++;
                Car.instance.IsFarting = true;
                IngameCharacterController.instance.FartFace();
                UIManagerGame.instance.HideFartButton(GameInfo.BoostCount);
            }
        }

        public override string MaxUpgradeSkillDescriptionKey
        {
            get
            {
                return "Vehicle.FifthAbility";
            }
        }

        public override void DeactivateMaxUpgradeSkill()
        {
            GameEvents.whenGetToken -= this.CheckBooster;
        }
    }
}
