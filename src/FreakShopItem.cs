using UnityEngine;

/// <summary>
/// Freak shop cell. Price and credit type are set in the inspector; the bought state and the count
/// come from the freak item itself.
/// </summary>
public class FreakShopItem : ShopItem
{
	public Enums.FreakItem FreakItemCode;
	/// <summary>
	/// Shown while the item is bought for the next run.
	/// </summary>
	public GameObject BoughtSign;
	/// <summary>
	/// Only items that stack (MaxCount above 1) have one; it shows "count/max".
	/// </summary>
	public TextMesh CountText;

	public bool Bought
	{
		get
		{
			return GameInfo.GetFreakItem(FreakItemCode).Buy;
		}
	}

	public int MaxCount
	{
		get
		{
			return GameInfo.GetFreakItem(FreakItemCode).MaxCount;
		}
	}

	public override void Refresh()
	{
		base.Refresh();

		NorriTra.FreakItem item = GameInfo.GetFreakItem(FreakItemCode);
		if (BoughtSign != null)
			BoughtSign.SetActive(item.Buy);
		if (CountText != null)
			CountText.text = item.Count + "/" + item.MaxCount;
	}
}
