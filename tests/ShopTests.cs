/*
 * Opens the shop from a fresh lobby and checks the pack lines it builds, the wheel purchase bonus
 * counting up in each line, and purchases that credit money only when the store pays. OpenShop
 * returns the grid's children in order, so lines[2] is price_18, the pack sold as coins_3.
 */
using System;
using System.Linq;
using OnePF;
using UnityEngine;
using Xunit;

public class ShopTests
{
	static Transform[] OpenShop(int wheel_bonus)
	{
		Lobby.Start(player: new Player { wheel_purchase_bonus = wheel_bonus });
		WindowManager.show_window(EGameWindow.wnd_shop);
		LobbyScene.Wait(0.1f);
		// The shop is shown and given 0.1 to fill the grid before its children are read.
		return Lobby.Get("grid").transform.Cast<Transform>().ToArray();
	}

	[Fact]
	public void ListsOneLinePerPack()
	{
		Transform[] lines = OpenShop(0);
		Assert.Equal(new[] { "price_20", "price_19", "price_18", "price_17", "price_16" }, lines.Select(l => l.name));
		// Lines are stacked 90 units apart going down from 0.
		Assert.Equal(new[] { 0f, -90f, -180f, -270f, -360f }, lines.Select(l => l.localPosition.y));
		// Each line reads base, percent, total and price: 5,500 plus 10% gives 6,050.
		Assert.Equal(new[] { "       5,500", "+10%", "=                  6,050", "$4.99" }, Lobby.Texts(lines[1]));
		Assert.Equal(new[] { "      12,000", "+20%", "=                 14,400", "$9.99", "MOST", "POPULAR" }, Lobby.Texts(lines[2]));
		Assert.Equal(new[] { "BEST", "VALUE" }, Lobby.Texts(lines[4]).Skip(4));
		Assert.False(Lobby.Get("blank_line").activeInHierarchy);
	}

	[Fact]
	public void WheelBonusRunsTheLines()
	{
		Transform[] lines = OpenShop(15);
		// A bonus of 15 adds to each line: 20% becomes 35%, so 12,000 times 1.35 gives 16,200.
		Assert.Equal("+15%", Lobby.Get("bonus_percent").GetComponent<UILabel>().text);
		Assert.Contains("sound cash", Lobby.log.ToString());
		LobbyScene.Wait(0.6f);
		Assert.Equal(Vector3.one, Lobby.Get("wheel_bonus").transform.localScale);
		// Mid-way the percent is still counting between the old and new values.
		int percent = int.Parse(Lobby.Texts(lines[2])[1].Trim('+', '%'));
		Assert.InRange(percent, 21, 34);
		LobbyScene.Wait(1f);
		Assert.Equal(new[] { "+35%", "=                 16,200" }, Lobby.Texts(lines[2]).Skip(1).Take(2));

		// Without a bonus there is no cash sound, the bonus badge stays at zero scale and the
		// percent keeps its base value.
		lines = OpenShop(0);
		LobbyScene.Wait(1.5f);
		Assert.DoesNotContain("sound cash", Lobby.log.ToString());
		Assert.Equal(Vector3.zero, Lobby.Get("wheel_bonus").transform.localScale);
		Assert.Equal("+20%", Lobby.Texts(lines[2])[1]);
	}

	[Fact]
	public void BuyingCreditsOnlyWhenPaid()
	{
		Transform[] lines = OpenShop(15);
		lines[2].gameObject.SendMessage("on_button_buy");
		// An unpaid purchase only logs, and the balance stays at the starting 10000.
		Assert.Contains("purchase coins_3 not paid", Lobby.log.ToString());
		Assert.Equal(10000f, World.player.get_monets());

		string sku = null;
		float[] change = null;
		Action<string> purchased = s => sku = s;
		Action<float, float> changed = (o, n) => change = new[] { o, n };
		Player.onPurchase += purchased;
		Player.onPlayerMoneyChanged += changed;
		// pays is reset and the handlers are removed right after the buy, so later tests see
		// neither.
		OpenIAB.pays = true;
		lines[2].gameObject.SendMessage("on_button_buy");
		OpenIAB.pays = false;
		Player.onPurchase -= purchased;
		Player.onPlayerMoneyChanged -= changed;
		Assert.Equal("coins_3", sku);
		// Money goes from 10000 to 26200, which is 10000 plus the 16,200 total of this line with
		// the bonus.
		Assert.Equal(new[] { 10000f, 26200f }, change);
		LobbyScene.Wait(0.1f);
		lines = Lobby.Get("grid").transform.Cast<Transform>().ToArray();
		// The grid keeps its five active lines after a purchase.
		Assert.Equal(5, lines.Length);
		Assert.All(lines, l => Assert.True(l.gameObject.activeInHierarchy));
	}
}
