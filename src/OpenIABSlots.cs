using System.Collections.Generic;
using OnePF;
using UnityEngine;

/// <summary>
/// The store: reads its prices when the game starts and buys coin packs, crediting them when paid.
/// </summary>
public class OpenIABSlots : MonoBehaviour
{
	public static Dictionary<string, string> formatted_prices = new Dictionary<string, string>();

	void Awake()
	{
		formatted_prices = OpenIAB.queryInventory();
	}

	public static void purchaseProduct(string sku)
	{
		if (!OpenIAB.purchaseProduct(sku))
		{
			Debug.Log("purchase " + sku + " not paid");
			return;
		}
		Price price = GameConfData.Instance.m_priceManager.GetPriceByType(Price.EPriceType.coins).Find(p => p.Key == sku).Value;
		World.player.add_purchase(sku, price.count + (int)((price.count / 100f) * price.GetPercent(true)));
	}
}
