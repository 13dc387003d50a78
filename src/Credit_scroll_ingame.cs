/*
 * Fills the in-game credit tiles from purchase items whose Value is nonzero. It reuses Holder
 * children by position and clones the last child for extras, without setting button parameters or
 * touching other panels.
 */
using UnityEngine;
using System.Collections.Generic;



public class Credit_scroll_ingame : MonoBehaviour
{

	List<PurchaseItem> purchaseItems;
	public GameObject Holder;
	Vector3 itemPosition;
	
	void setItems () {
		
		if(purchaseItems == null || purchaseItems.Count <= 0) {
			Debug.Log("purchaseItems == null");
			return;
		}
		foreach(var purchaseItem in purchaseItems)
		{
			var index = purchaseItems.IndexOf(purchaseItem);

			GameObject item;
			
			if(index < Holder.transform.childCount) {

				item = Holder.transform.GetChild(index).gameObject;
				itemPosition = item.transform.position;
			} else {
				// Each clone copies the current last child and is placed 2.8 units right of the
				// tile before it.
				item = Instantiate(Holder.transform.GetChild(Holder.transform.childCount -1).gameObject) as GameObject;
				itemPosition += new Vector3(2.8f, 0f, 0f);
				item.transform.parent = Holder.transform;
				item.transform.position = itemPosition;
			}
			
			item.SetActive(true);
			item.name = purchaseItem.Name;
			
			var price = purchaseItem.Price + Translatable.GetTranslation("Common." + purchaseItem.Currency);
			item.transform.FindChild("Credit Price Text").GetComponent<Translatable>().SetText(price);
			item.transform.FindChild("Credit Amount Text").GetComponent<TextMesh>().text = purchaseItem.Value.ToString();
        }

    }

    void Awake(){
		purchaseItems = new List<PurchaseItem>();

		foreach(var PurchasableItem in GameInfo.CurrentIapHandler.PurchasableItems) {
					// Items whose Value is exactly 0 get no tile.
					if(PurchasableItem.Value == 0f) continue;
					purchaseItems.Add(PurchasableItem);
				}


		setItems();

    }

}
