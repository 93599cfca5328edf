/*
 * Listens for the OpenShopPageHandler event while enabled and turns its string argument into a
 * visible shop page. On each event it opens the shop through ShopSubway, activates the one
 * matching page object and deactivates the other four. It then publishes TopHeaderHandler with
 * that page's header index. Nothing happens when no ShopSubway instance exists.
 */
using UnityEngine;

public class ShopOfferer : MonoBehaviour
{

	public GameObject VipPage;
	public GameObject GoldPage;
	public GameObject TrainsPage;
	public GameObject SkinsPage;
	public GameObject CitiesPage;


	void OnEnable(){
		EventAgregator.AddListener("OpenShopPageHandler",OnOpenShopPage);
	}
	
	void OnDisable(){
		EventAgregator.RemoveListener("OpenShopPageHandler",OnOpenShopPage);
	}
	
	void OnOpenShopPage(object param){
		// The argument must be a string, or the cast throws; a null argument reaches the default
		// case.
		string type = (string)param;
		if (ShopSubway.Instance) {
			ShopSubway.Instance.OpenShop();

			// Header indexes are Gold 0, Vip 1, Trains 2, Skins 3 and Cities 4. An unknown name
			// hides every page yet still sends 1.
			switch (type) {
			case "VipPage":
			    MyInjectClass.debugChildrenInfo("ShopOfferer", VipPage);
				VipPage.SetActive (true);
				GoldPage.SetActive (false);
				TrainsPage.SetActive (false);
				SkinsPage.SetActive (false);
				CitiesPage.SetActive (false);
				EventAgregator.Invoke("TopHeaderHandler",1);
				break;
			case "GoldPage":
				VipPage.SetActive (false);
				GoldPage.SetActive (true);
				TrainsPage.SetActive (false);
				SkinsPage.SetActive (false);
				CitiesPage.SetActive (false);
				EventAgregator.Invoke("TopHeaderHandler",0);
				break;
			case "TrainsPage":
				VipPage.SetActive (false);
				GoldPage.SetActive (false);
				TrainsPage.SetActive (true);
				SkinsPage.SetActive (false);
				CitiesPage.SetActive (false);
				EventAgregator.Invoke("TopHeaderHandler",2);
				break;
			case "SkinsPage":
				VipPage.SetActive (false);
				GoldPage.SetActive (false);
				TrainsPage.SetActive (false);
				SkinsPage.SetActive (true);
				CitiesPage.SetActive (false);
				EventAgregator.Invoke("TopHeaderHandler",3);
				break;
			case "CitiesPage":
				VipPage.SetActive (false);
				GoldPage.SetActive (false);
				TrainsPage.SetActive (false);
				SkinsPage.SetActive (false);
				CitiesPage.SetActive (true);
				EventAgregator.Invoke("TopHeaderHandler",4);
				break;

			default:
				VipPage.SetActive (false);
				GoldPage.SetActive (false);
				TrainsPage.SetActive (false);
				SkinsPage.SetActive (false);
				CitiesPage.SetActive (false);
				EventAgregator.Invoke("TopHeaderHandler",1);
				break;
			}
		}
	}

}
