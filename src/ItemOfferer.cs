/*
 * Turns a page chosen in the inspector into a shop request. OpenOffer publishes the page's name on
 * the OpenShopPageHandler event, and a listener such as ShopOfferer then switches the visible
 * page.
 */
using UnityEngine;

public class ItemOfferer : MonoBehaviour {

	public enum PagesShop
    {
        VipPage,
        GoldPage,
        TrainsPage,
        SkinsPage,
        CitiesPage
    }

	public PagesShop TypeOffer;
	
	public void OpenOffer()
	{
		// Each enum value sends the same string as its name. The default branch is reached only by
		// an out-of-range cast value and falls back to VipPage.
		switch(TypeOffer)
		{
			case PagesShop.VipPage:
			EventAgregator.Invoke("OpenShopPageHandler","VipPage");
				break;
			case PagesShop.GoldPage:
			EventAgregator.Invoke("OpenShopPageHandler","GoldPage");
				break;
			case PagesShop.TrainsPage:
			EventAgregator.Invoke("OpenShopPageHandler","TrainsPage");
				break;
			case PagesShop.SkinsPage:
			EventAgregator.Invoke("OpenShopPageHandler","SkinsPage");
				break;
			case PagesShop.CitiesPage:
			EventAgregator.Invoke("OpenShopPageHandler","CitiesPage");
				break;
			default:
			EventAgregator.Invoke("OpenShopPageHandler","VipPage");
				break;
		}
	}
}
