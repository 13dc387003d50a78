using System.Collections.Generic;

namespace NorriTra
{
    /// <summary>
    /// A car of the garage. Each part is upgraded from level 1 up to one past its last upgrade
    /// price, and the car is at max upgrade when all four parts are there. The extra
    /// magnifications are added on top of the upgrade levels by skills and reset by
    /// initMagnification.
    /// </summary>
    public abstract class Vehicle
    {
        private bool bought;

        public Vehicle()
        {
            TopSpeedUpgrades = 1;
            SpinUpgrades = 1;
            SuspensionUpgrades = 1;
            TireUpgrades = 1;
        }

        public abstract Enums.Vehicle GetID();

        public virtual bool Bought
        {
            get
            {
                return bought;
            }
            set
            {
                bought = value;
            }
        }

        public abstract string PrefabName { get; }
        public abstract string Path { get; }
        public abstract BaseCarSettings CarSettings { get; }
        public abstract string LanguageKey { get; }
        public abstract string DescriptionLanguageKey { get; }
        public abstract int BasePrice { get; }
        public abstract int BaseUpgradePrice { get; }
        public abstract KeyValuePair<Enums.CreditType, float>[] UpgradePrices { get; }
        public abstract Enums.CreditType CreditType { get; }
        public abstract float MinRpm { get; }
        public abstract float MaxRpm { get; }
        public abstract string EngineSoundPath { get; }
        public abstract string MaxUpgradeSkillDescriptionKey { get; }

        public abstract void ActivateMaxUpgradeSkill();
        public abstract void DeactivateMaxUpgradeSkill();

        public int TopSpeedUpgrades { get; set; }
        public int SpinUpgrades { get; set; }
        public int SuspensionUpgrades { get; set; }
        public int TireUpgrades { get; set; }

        public bool MaxUpgrade
        {
            get
            {
                int maxLevel = UpgradePrices.Length + 1;
                return TopSpeedUpgrades >= maxLevel && SpinUpgrades >= maxLevel
                    && SuspensionUpgrades >= maxLevel && TireUpgrades >= maxLevel;
            }
        }

        public float SpeedExtraMagnification { get; set; }
        public float SpinExtraMagnification { get; set; }
        public float SuspensionExtraMagnification { get; set; }
        public float TireExtraMagnification { get; set; }

        public void initMagnification()
        {
            SpeedExtraMagnification = 0f;
            SpinExtraMagnification = 0f;
            SuspensionExtraMagnification = 0f;
            TireExtraMagnification = 0f;
        }
    }
}
