using UnityEngine;

/// <summary>
/// Something the menu sells for credits or premium credits. Refresh writes the price on PriceText;
/// items refresh on every enable, so a window that opens shows the current state.
/// </summary>
public class ShopItem : MonoBehaviour
{
	public Enums.CreditType CreditType;
	public int Price;
	/// <summary>
	/// Its parent is the price tag, which the items hide once there is nothing left to buy.
	/// </summary>
	public TextMesh PriceText;

	void OnEnable()
	{
		Refresh();
	}

	public virtual void Refresh()
	{
		if (PriceText != null)
			PriceText.text = Price.ToString();
	}
}
