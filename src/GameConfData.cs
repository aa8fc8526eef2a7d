/*
 * Holds one shared configuration instance whose price manager keeps five coin packs in shop order
 * and returns the packs of a requested type.
 */
using System.Collections.Generic;

public class GameConfData
{
	public static GameConfData Instance = new GameConfData();
	public PriceManager m_priceManager = new PriceManager();
}

/// <summary>
/// The coin packs, sku to price, in the shop's order.
/// </summary>
public class PriceManager
{
	public string sufix = "$";

	private List<KeyValuePair<string, Price>> m_coins = new List<KeyValuePair<string, Price>>
	{
		new("coins_1", new Price(1000, 0.99f, 0)),
		new("coins_2", new Price(5500, 4.99f, 10)),
		new("coins_3", new Price(12000, 9.99f, 20) { isMostPopular = true }),
		new("coins_4", new Price(26000, 19.99f, 30)),
		new("coins_5", new Price(70000, 49.99f, 40) { isBestValue = true }),
	};

	public List<KeyValuePair<string, Price>> GetPriceByType(Price.EPriceType type)
	{
		// FindAll keeps list order. No pack sets its type, so each defaults to coins and all five
		// match that type.
		return m_coins.FindAll(p => p.Value.type == type);
	}
}
