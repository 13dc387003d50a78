/*
 * A boss reward that hands the player RewardValue of its RewardType when GetReward runs.
 */
namespace NorriTra
{
    /// <summary>
    /// A boss reward. RewardValue is the amount, or the 0-based index of a character.
    /// </summary>
    public class Reward
    {
        public Enums.Reward RewardType { get; set; }
        public int RewardValue { get; set; }

        public virtual void GetReward()
        {
            // Types without a case, such as Vehicle, do nothing here; VehicleReward overrides this
            // method for them.
            switch (RewardType)
            {
                case Enums.Reward.Character:
                    // Uses RewardValue as the list index as it is, so 0 is the first character.
                    PlayerProgression.Characters[RewardValue].Bought = true;
                    break;

                case Enums.Reward.Credits:
                    BellariaUtils.AddCredits(RewardValue);
                    break;

                case Enums.Reward.PremiumCredits:
                    BellariaUtils.AddPremiumCredits(RewardValue);
                    break;

                case Enums.Reward.Booster:
                    // Booster and spring rewards add to the stock counts in GameInfo.
                    GameInfo.BoostCount += RewardValue;
                    break;

                case Enums.Reward.Spring:
                    GameInfo.SpringCount += RewardValue;
                    break;

                case Enums.Reward.Gas:
                    PlayerProgression.Fuel += RewardValue;
                    break;
            }
        }
    }
}
