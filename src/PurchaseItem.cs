/*
 * Serializable record of one purchasable item, built from each entry of a channel's data file.
 */
using System;

[Serializable]
public class PurchaseItem {
    public string Name;
    public float Price;
    public float Value;
    public string PriceString;
    public string ID;
    public string Currency;
    public PurchaseItem(string name,float price,float value,string id,string currency)
    {
        Name = name;
        Price = price;
        Value = value;
        ID = id;
        Currency = currency;
        // Only CNY gets a symbol: a price of 6 in CNY gives ￥6, and any other currency leaves
        // PriceString empty.
        string CurrencyChar = Currency.Equals("CNY")?"￥":string.Empty;
        PriceString = CurrencyChar.Equals(string.Empty)?string.Empty: CurrencyChar + Price.ToString();
    }
}
