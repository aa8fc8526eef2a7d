/// <summary>
/// A pack: its coins, its cost and its bonus percent.
/// </summary>
public class Price
{
	public enum EPriceType
	{
		coins
	}

	public EPriceType type;
	public int count;
	public float cost;
	public bool isBestValue;
	public bool isMostPopular;
	private int percent;

	public Price(int count, float cost, int percent)
	{
		this.count = count;
		this.cost = cost;
		this.percent = percent;
	}

	/// <summary>
	/// With the wheel, the player's wheel purchase bonus is added on top.
	/// </summary>
	public int GetPercent(bool with_wheel = false)
	{
		return with_wheel ? percent + World.player.get_wheel_purchase_bonus() : percent;
	}

	public string GetPercentText()
	{
		return "+" + GetPercent() + "%";
	}

	public int GetTotal()
	{
		return count + (int)((count / 100f) * GetPercent());
	}
}
