using System;

public enum EExtraMarkType
{
	mark
}

/// <summary>
/// The player's money, wheel purchase bonus and extra marks; money changes and purchases are
/// announced through the static events.
/// </summary>
public class Player
{
	public static event Action<string> onPurchase;
	public static event Action<float, float> onPlayerMoneyChanged;
	public static event Action<int, int> onCrystalsCountChanged;
	public static event Action<EExtraMarkType, int> onExtraMarksCountChanged;

	public int wheel_purchase_bonus;
	public int extra_scatter_count;
	public int extra_wild_count;
	public int extra_bonus_count;
	private float monets = 10000;

	public float get_monets()
	{
		return monets;
	}

	public void set_monets(float value)
	{
		float old = monets;
		monets = value;
		if (onPlayerMoneyChanged != null)
			onPlayerMoneyChanged(old, value);
	}

	/// <summary>
	/// Credits a paid pack's coins, then announces the purchase.
	/// </summary>
	public void add_purchase(string sku, int coins)
	{
		set_monets(monets + coins);
		if (onPurchase != null)
			onPurchase(sku);
	}

	public int get_wheel_purchase_bonus()
	{
		return wheel_purchase_bonus;
	}

	public int get_extra_scatter_count()
	{
		return extra_scatter_count;
	}

	public int get_extra_wild_count()
	{
		return extra_wild_count;
	}

	public int get_extra_bonus_count()
	{
		return extra_bonus_count;
	}
}

public class World
{
	public static Player player = new Player();
}
