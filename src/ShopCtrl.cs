/*
 * Retracts the menu, then 0.3 seconds later swaps the scroll view for the shop view.
 */
using UnityEngine;

public class ShopCtrl : MonoBehaviour {

	public void GoShopView()
	{
		MenuController._instance.MenuRetract();
		Invoke("StartGo",0.3f);
	}

	private void StartGo()
	{
		transform.Find("ShopView").gameObject.SetActive(true);
		transform.parent.Find("ScrollView").gameObject.SetActive(false);
	}
}
