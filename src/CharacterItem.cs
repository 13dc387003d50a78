using UnityEngine;

/// <summary>
/// A character card. Like the character scroll, it takes its character from the 1-based number in
/// its name, so "Character 3" is Characters[2]. The price tag shows until the character is bought.
/// </summary>
public class CharacterItem : ShopItem
{
	public NorriTra.Character Character
	{
		get
		{
			return PlayerProgression.Characters[BellariaUtils.ParseNumber(name) - 1];
		}
	}

	public override void Refresh()
	{
		CreditType = Character.CreditType;
		Price = Character.BasePrice;
		base.Refresh();

		if (PriceText != null)
			PriceText.transform.parent.gameObject.SetActive(!Character.Bought);
	}
}
