using UnityEngine;

/// <summary>
/// Class for GemDialog
/// </summary>
public class GemDialog :MonoBehaviour
{
    /// <summary>
    /// Text Item for amount of coins missing
    /// </summary>
    public TextMesh CoinMissingText;

    /// <summary>
    /// Text item for amount of gems needed
    /// </summary>
    public TextMesh GemAmountText;

    /// <summary>
    /// The associated button
    /// </summary>
    public Button GemButtonObject;

    /// <summary>
    /// The amount of coins missing
    /// </summary>
    public int CoinsMissing { get; set; }

    /// <summary>
    /// The amount of gems needed
    /// </summary>
    public int GemsNeeded { get; set; }

    /// <summary>
    /// The final total to be paid
    /// </summary>
    public int Price { get; set; }

    /// <summary>
    /// Used to setup the Dialog
    /// </summary>
    /// <param name="coinsMissing">The amount of missing coins</param>
    /// <param name="gemAmount">The amount of gems</param>
    /// <param name="price">The gem price</param>
    public void Setup(int coinsMissing, int gemAmount, int price)
    {
        CoinsMissing = coinsMissing;
        GemsNeeded = gemAmount;
        Price = price;

        CoinMissingText.text = Translatable.GetTranslation("UI.BuyTheMissing", coinsMissing.ToString());
        GemAmountText.text = gemAmount.ToString();

        GemButtonObject.ComponentParameter = this;
    }
}
