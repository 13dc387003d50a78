/*
 * Builds a row of credit purchase tiles from the purchase handler's items whose Value is nonzero.
 * It reuses Holder children in order and clones the last child for extra items. While shown, it
 * disables the garage car scroll or hides the third tuning tab's content, depending on the window
 * and tab recorded in GameInfo. It restores that on disable.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreditScroll : MonoBehaviour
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
			// IndexOf returns the first match, so a repeated item takes the earlier item's slot.
			var index = purchaseItems.IndexOf(purchaseItem);
			GameObject item;
			
			if(index < Holder.transform.childCount) {
				item = Holder.transform.GetChild(index).gameObject;
				itemPosition = item.transform.position;
			} else {
				// Each extra tile clones the current last child and sits 2.8 units right of the
				// tile before it. With 2 children and 4 items, the clones land at +2.8 and +5.6
				// from the second child.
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
			// The cast drops any fractional part of Value.
			item.GetComponent<Button>().Parameter = (int) purchaseItem.Value;
		}
		
	}

	void Awake(){
		purchaseItems = new List<PurchaseItem>();

		foreach(var PurchasableItem in GameInfo.CurrentIapHandler.PurchasableItems) {
					if(PurchasableItem.Value == 0f) continue;
					purchaseItems.Add(PurchasableItem);
				}


		setItems();
	}

	void OnEnable(){
		if(GameInfo.PreviousWindow == Enums.Window.Garage){
			UIManagerMenu.instance.GaragePanel.GetComponent<CarScroll>().enabled = false;
		} else if(GameInfo.PreviousWindow == Enums.Window.Tuning && GameInfo.CurrentTab == Enums.Tab.FreakStuff){
			UIManagerMenu.instance.TabContainer.transform.FindChild("Tab 3 Content").gameObject.SetActive(false);
		}
	}
	
	void OnDisable(){
		// This undoes OnEnable only while PreviousWindow and CurrentTab are unchanged.
		if(GameInfo.PreviousWindow == Enums.Window.Garage){
			UIManagerMenu.instance.GaragePanel.GetComponent<CarScroll>().enabled = true;
		} else if(GameInfo.PreviousWindow == Enums.Window.Tuning && GameInfo.CurrentTab == Enums.Tab.FreakStuff){
			UIManagerMenu.instance.TabContainer.transform.FindChild("Tab 3 Content").gameObject.SetActive(true);
		}
	}
}
