/*
 * Shop screen button handlers that either return to the main menu or spend eggs from the shared
 * game state to raise an item quantity.
 */
using UnityEngine;

public class ShopScreenController : MonoBehaviour {



	void Start () 
	{
	
	}

	
	void Update () 
	{
	
	}

	public void OnHomeButtonClick()
	{
		GameManager.Instance.OpenMainMenuScreen();
		GameManager.Instance.CloseShopScreen();
	}

	public void OnBuyButton1Click()
	{
		// A purchase needs at least the item's price in eggs; with fewer eggs the click changes
		// nothing.
		if(GameManager.Instance.TotalEggs >= 2)
		{
			GameManager.Instance.GiftQuantity ++;
			GameManager.Instance.TotalEggs -=2;
		}

	}
	
	public void OnBuyButton2Click()
	{
		if(GameManager.Instance.TotalEggs >= 1000)
		{
			GameManager.Instance.RainQuantity ++;
			GameManager.Instance.TotalEggs -=1000;
		}
	}

	public void OnBuyButton3Click()
	{
		if(GameManager.Instance.TotalEggs >= 1000)
		{
			GameManager.Instance.RocketQuantity ++;
			GameManager.Instance.TotalEggs -=1000;
		}
	}


}
