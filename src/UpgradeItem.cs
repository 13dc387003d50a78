using UnityEngine;

/// <summary>
/// Tuning cell for one part of the current vehicle. Upgrades run from 1 to 7: going from level n to
/// n + 1 costs UpgradePrices[n - 1], in the credit type given there. Past the last price the part is
/// maxed, and the cell hides its price and stops taking clicks.
/// </summary>
public class UpgradeItem : ShopItem
{
	public Enums.CarUpgrade UpgradeType;
	public SpriteRenderer CreditIcon;
	/// <summary>
	/// Indexed by Enums.CreditType.
	/// </summary>
	public Sprite[] CreditIcons;

	public override void Refresh()
	{
		NorriTra.Vehicle vehicle = GameInfo.CurrentVehicle;
		int level = 1;
		switch (UpgradeType)
		{
			case Enums.CarUpgrade.TopSpeed:
				level = vehicle.TopSpeedUpgrades;
				break;
			case Enums.CarUpgrade.Spin:
				level = vehicle.SpinUpgrades;
				break;
			case Enums.CarUpgrade.Suspension:
				level = vehicle.SuspensionUpgrades;
				break;
			case Enums.CarUpgrade.Tires:
				level = vehicle.TireUpgrades;
				break;
		}

		GetComponentInChildren<LevelBar>().SetLevel(level);

		bool maxed = level > vehicle.UpgradePrices.Length;
		if (!maxed)
		{
			CreditType = vehicle.UpgradePrices[level - 1].Key;
			Price = (int)vehicle.UpgradePrices[level - 1].Value;
			base.Refresh();
			CreditIcon.sprite = CreditIcons[(int)CreditType];
		}

		PriceText.transform.parent.gameObject.SetActive(!maxed);
		GetComponent<Button>().Disabled = maxed;
	}
}
