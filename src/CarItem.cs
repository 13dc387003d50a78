using UnityEngine;

/// <summary>
/// A car of the garage (and of the main menu's car holder). Its price and credit type are the
/// vehicle's; the price tag shows until the car is bought.
/// </summary>
public class CarItem : ShopItem
{
	public Enums.Vehicle CarCode;

	/// <summary>
	/// PlayerProgression.Vehicles is ordered by vehicle ID.
	/// </summary>
	public NorriTra.Vehicle Vehicle
	{
		get
		{
			return PlayerProgression.Vehicles[(int)CarCode];
		}
	}

	public override void Refresh()
	{
		CreditType = Vehicle.CreditType;
		Price = Vehicle.BasePrice;
		base.Refresh();

		if (PriceText != null)
			PriceText.transform.parent.gameObject.SetActive(!Vehicle.Bought);
	}
}
