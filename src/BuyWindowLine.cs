/*
 * Draws one coin pack row in the buy window and starts its purchase. Init or Init_WP8 fills the
 * labels from a Price, and adds a highlight badge when the price is best value or most popular.
 * AnimateBonus later counts the bonus percent up through a tween that calls back into
 * UpdateCoinsAndBonusPercentLabel. The Price and pack name stored by Init are read later by the
 * tween callback and by the buy button.
 */
using UnityEngine;

public class BuyWindowLine : MonoBehaviour
{
	public UILabel labelCoins;
	public UILabel labelPercent;
	public UILabel labelTotal;
	public UILabel labelCost;
	public UISprite spriteCoin;

	public UISlicedSprite spriteBg;
	public Color otherColor;
	public Color otherColorPress;
	public UIButton buttonBuy;

	private string pack_name;
	private Price price;

	private int coins;

	public void Init(Price price, string pack_name, bool lastLine)
	{
		this.price = price;
		this.pack_name = pack_name;
		labelCoins.text = to_triade_string(price.count);
		labelPercent.text = price.GetPercentText();
		labelTotal.text = "=           " + to_triade_string(price.GetTotal());
		labelCost.text = GameConfData.Instance.m_priceManager.sufix + price.cost;

		if (price.isBestValue)
			SetBestValue();

		if (price.isMostPopular)
			SetMostPopular();
	}

	/// <summary>
	/// Tweens an int over one second from the base percent to GetPercent(true), and the tween calls
	/// UpdateCoinsAndBonusPercentLabel with each value, so Init must have set price first.
	/// </summary>
	public void AnimateBonus()
	{
		coins = price.count;
		int from = price.GetPercent();
		int to = price.GetPercent(true);
		TweenValueInt tween = TweenValueInt.Begin(gameObject, 1, from, to);
		tween.eventReceiver = gameObject;
		tween.target = transform;
		tween.functionName = "UpdateCoinsAndBonusPercentLabel";
	}

	#region Wheel of fortune
	private void UpdateCoinsAndBonusPercentLabel(int value)
	{
		// The total is count plus value percent of count, truncated by the int cast; for example,
		// count 1000 at value 25 gives 1000 + 250 = 1250.
		labelTotal.text = "=           " + to_triade_string(price.count + (int)((price.count / 100f) * value));
		labelPercent.text = "+" + value.ToString() + "%";
	}
	//============WP8==========
	public void Init_WP8(Price price, string pack_name)
	{
		this.price = price;
		this.pack_name = pack_name;
		labelCoins.text = to_triade_string(price.count);
		labelPercent.text = price.GetPercentText();
		labelTotal.text = "=       " + to_triade_string(price.GetTotal());
		labelCost.text = GameConfData.Instance.m_priceManager.sufix + price.cost;

		// A store-formatted price for this pack replaces the suffix-plus-cost text when
		// OpenIABSlots has one.
		if (OpenIABSlots.formatted_prices.ContainsKey(pack_name))
			labelCost.text = OpenIABSlots.formatted_prices[pack_name];

		if (price.isBestValue)
			SetBestValue();

		if (price.isMostPopular)
			SetMostPopular();
	}
	#endregion


	/// <summary>
	/// Adds a new stripe and two labels as children on every call, so calling it twice stacks
	/// duplicate badges; SetBestValue builds the same layout with different words.
	/// </summary>
	public void SetMostPopular()
	{
		//bg
		buttonBuy.pressed = otherColorPress;
		spriteBg.color = otherColor;
		//stripe
		UISlicedSprite _stripe = NGUITools.AddWidget<UISlicedSprite>(gameObject);
		_stripe.transform.localPosition = new Vector3(-408f, 0f, 0f);
		_stripe.depth = 3;
		_stripe.atlas = spriteCoin.atlas;
		_stripe.spriteName = "gui.frm.stripe";
		_stripe.color = otherColor;
		_stripe.transform.localScale = new Vector3(160f, 90f); 
		//textBest
		UILabel _labelBest = NGUITools.AddWidget<UILabel>(gameObject);
		_labelBest.transform.localPosition = new Vector3(-410f, 12f, 0f);
		_labelBest.transform.localScale = new Vector3(32f, 32f, 1f);
		_labelBest.depth = 4;
		_labelBest.font = labelCoins.font;
		_labelBest.text = "MOST";
		_labelBest.effectStyle = UILabel.Effect.Outline;
		//textValue
		UILabel labelValue = NGUITools.AddWidget<UILabel>(gameObject);
		labelValue.transform.localPosition = new Vector3(-410f, -12f, 0f);
		labelValue.transform.localScale = new Vector3(32f, 32f, 1f);
		labelValue.depth = 4;
		labelValue.font = labelCoins.font;
		labelValue.text = "POPULAR";
		labelValue.effectStyle = UILabel.Effect.Outline;


	}


	public void SetBestValue()
	{
		spriteBg.color = otherColor;
		buttonBuy.pressed = otherColorPress;
		//stripe
		UISlicedSprite _stripe = NGUITools.AddWidget<UISlicedSprite>(gameObject);
		_stripe.transform.localPosition = new Vector3(-408f, 0f, 0f);
		_stripe.depth = 3;
		_stripe.atlas = spriteCoin.atlas;
		_stripe.spriteName = "gui.frm.stripe";
		_stripe.color = otherColor;
		_stripe.transform.localScale = new Vector3(160f, 90f); 
		//textBest
		UILabel _labelBest = NGUITools.AddWidget<UILabel>(gameObject);
		_labelBest.transform.localPosition = new Vector3(-410f, 12f, 0f);
		_labelBest.transform.localScale = new Vector3(32f, 32f, 1f);
		_labelBest.depth = 4;
		_labelBest.font = labelCoins.font;
		_labelBest.text = "BEST";
		_labelBest.effectStyle = UILabel.Effect.Outline;
		//textValue
		UILabel labelValue = NGUITools.AddWidget<UILabel>(gameObject);
		labelValue.transform.localPosition = new Vector3(-410f, -12f, 0f);
		labelValue.transform.localScale = new Vector3(32f, 32f, 1f);
		labelValue.depth = 4;
		labelValue.font = labelCoins.font;
		labelValue.text = "VALUE";
		labelValue.effectStyle = UILabel.Effect.Outline;
	}

 
	/// <summary>
	/// Right-aligns in 12 characters with group separators for the current culture, so 1500000
	/// becomes "   1,500,000".
	/// </summary>
	private string to_triade_string(int coins)
	{
		return string.Format("{0,12:N0}", coins);
	}


	/// <summary>
	/// The stored pack name is passed on as the product id to buy.
	/// </summary>
	void on_button_buy()
	{
		OpenIABSlots.purchaseProduct(pack_name);
	}
}
