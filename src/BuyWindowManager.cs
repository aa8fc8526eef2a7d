/*
 * Builds and refreshes the coin shop list. Start turns blankLine into a hidden template and
 * rebuilds the list at once and after every purchase through Player.onPurchase. Each rebuild
 * destroys the old rows and clones one row per coin price. When the window shows with a
 * wheel-of-fortune bonus, a popup scales in and then tells every row to animate its bonus.
 */
using UnityEngine;
using System;

public class BuyWindowManager : MonoBehaviour
{
	public UIGrid gridCosts;
	public Transform blankLine;
	public UILabel labelBonusType;
	public UILabel labelBonusPercent;
	public Transform wheelBonus;
	[SerializeField] BuyWindowLine[]	lines;

	void Start()
	{
		// Moving the template out of the grid keeps it out of the rows that InitCosts finds and
		// destroys.
		blankLine.transform.parent = transform;
		blankLine.gameObject.SetActiveRecursively(false);

		Player.onPurchase += InitCosts;
		InitCosts(string.Empty);
	}

	void OnWindowShow()
	{
		if (World.player.get_wheel_purchase_bonus() > 0)
		{
			// Turning the popup off and then on restarts it each time the window opens.
			wheelBonus.gameObject.SetActiveRecursively(false);
			wheelBonus.gameObject.SetActiveRecursively(true);
			labelBonusPercent.text = "+" + World.player.get_wheel_purchase_bonus().ToString() + "%";
			TweenScale tween = TweenScale.Begin(wheelBonus.gameObject, 0.2f, Vector3.one);
			tween.method = UITweener.Method.EaseIn;
			tween.eventReceiver = gameObject;
			tween.callWhenFinished = "OnShowWheelBonusFinished";
			SoundManager.PlayFX("cash");
		}
	}

	#region Wheel of fortune
	//после покаазя лейбла с бонусом запускается анимация чисел
	private void OnShowWheelBonusFinished()
	{
		// The search includes inactive rows, so hidden rows animate too.
		BuyWindowLine[] lines_array = gridCosts.gameObject.GetComponentsInChildren<BuyWindowLine>(true);
			for (int i = 0; i < lines_array.Length; i++)
			{
				lines_array[i].AnimateBonus();
			}
	}
	#endregion


	private void InitCosts(string sku)
	{
		BuyWindowLine[] _lines = gridCosts.gameObject.GetComponentsInChildren<BuyWindowLine>(true);
		for (int i = 0; i < _lines.Length; i++)
		{
			// Destroy takes effect only at the end of the frame, so the old row is hidden at once
			// and does not show beside the new rows.
			_lines[i].gameObject.SetActiveRecursively(false);
			Destroy(_lines[i].gameObject);
		}

		var prices_list = GameConfData.Instance.m_priceManager.GetPriceByType(Price.EPriceType.coins);

		int index = 0;
		foreach (var price_pair in prices_list)//foreach price in prices list
		{
			GameObject line_go = (GameObject)Instantiate(blankLine.gameObject);
			line_go.SetActiveRecursively(true);
			line_go.transform.parent = gridCosts.transform;
			line_go.transform.localScale = Vector3.one;
			line_go.transform.localPosition = Vector3.zero;
			// The names count down from price_20: index 0 gives "price_20" and index 3 gives
			// "price_17".
			line_go.name = "price_" + (20 - index).ToString().PadLeft(2, '0');

			BuyWindowLine line = line_go.GetComponent<BuyWindowLine>();
			line.Init(price_pair.Value, price_pair.Key, prices_list.Count - 1 == index);
			
			index ++;
		}
		// Asks the grid to lay out the new rows.
		gridCosts.repositionNow = true;
	}
	//=================WP8=================================
	private void InitCosts_WP8()
	{
		Debug.Log("======================== lines.Length " + lines.Length + " " + OpenIABSlots.formatted_prices.Count);

		// Unlike InitCosts, this clears the serialized lines array instead of searching the grid.
		for (int i = 0; i < lines.Length; i++)
		{
			lines[i].gameObject.SetActiveRecursively(false);
			Destroy(lines[i].gameObject);
		}

		var prices_list_name = GameConfData.Instance.m_priceManager.GetPriceByType(Price.EPriceType.coins);



		int index = 0;
		foreach (var price_pair in prices_list_name)//foreach price in prices list
		{
			GameObject line_go = (GameObject)Instantiate(blankLine.gameObject);
			line_go.SetActiveRecursively(true);
			line_go.transform.parent = gridCosts.transform;
			line_go.transform.localScale = Vector3.one;
			line_go.transform.localPosition = Vector3.zero;
			line_go.name = "price_" + (20 - index).ToString().PadLeft(2, '0');

			BuyWindowLine line = line_go.GetComponent<BuyWindowLine>();
			line.Init_WP8(price_pair.Value, price_pair.Key);

			index ++;
		}
		gridCosts.repositionNow = true;
	}
	//end wp8
	void OnDestroy()
	{
		// Matches the subscription in Start, so a destroyed window is not rebuilt after a
		// purchase.
		Player.onPurchase -= InitCosts;
	}
}
