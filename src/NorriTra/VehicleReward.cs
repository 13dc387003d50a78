namespace NorriTra
{
    /// <summary>
    /// Gives a car. RewardValue is the 1-based vehicle number, as BossDialog reads it.
    /// </summary>
    public class VehicleReward : Reward
    {
        public VehicleReward()
        {
            RewardType = Enums.Reward.Vehicle;
        }

        public override void GetReward()
        {
            PlayerProgression.Vehicles[RewardValue - 1].Bought = true;
        }
    }
}
