/*
 * Drives the lobby through messages and waits and checks three things: the money label counting
 * toward each new balance with its light and particle effects, the menu buttons switching windows,
 * and the extra marks showing counts and store prices. Each test calls Lobby.Start first, so it
 * begins from a fresh player with 10000 shown.
 */
using System.Collections.Generic;
using OnePF;
using UnityEngine;
using Xunit;

public class LobbyTests
{
	static string Money()
	{
		return Lobby.Get("money").GetComponent<UILabel>().text;
	}

	[Fact]
	public void MoneyCountsToTheNewFigure()
	{
		Lobby.Start();
		GameObject light = Lobby.Get("spot_left");
		ParticleSystem particles = Lobby.Get("rise_fx").GetComponent<ParticleSystem>();
		Assert.Equal("10000", Money());
		// Raising the balance lights the spot and whitens the particles while the label counts,
		// which is mid-way after 0.5 and exact after 1.1. The effects are off at that point.
		World.player.set_monets(10500.5f);
		Assert.True(light.activeInHierarchy);
		Assert.Equal(Color.white, particles.startColor);
		LobbyScene.Wait(0.5f);
		Assert.InRange(int.Parse(Money()), 10001, 10499);
		LobbyScene.Wait(0.6f);
		Assert.Equal("10500.5", Money());
		Assert.False(light.activeInHierarchy);
		Assert.Equal(Color.clear, particles.startColor);

		// Lowering the balance counts without lighting the spot, and setting the same value again
		// leaves the label unchanged.
		World.player.set_monets(99.5f);
		Assert.False(light.activeInHierarchy);
		LobbyScene.Wait(1.1f);
		Assert.Equal("99.5", Money());
		World.player.set_monets(99.5f);
		LobbyScene.Wait(0.1f);
		Assert.Equal("99.5", Money());

		// With the big win window current, the light stays on after the count ends and is off
		// again within the next six seconds.
		WindowManager.current_window = new GameObject("big_win").AddComponent<GameWindow>();
		WindowManager.current_window.window_name = EGameWindow.wnd_big_win;
		World.player.set_monets(200f);
		LobbyScene.Wait(1.1f);
		Assert.Equal("200", Money());
		Assert.True(light.activeInHierarchy);
		LobbyScene.Wait(6f);
		Assert.False(light.activeInHierarchy);
	}

	[Fact]
	public void ButtonsShowTheirWindows()
	{
		Lobby.Start();
		GameObject lobby = Lobby.Get("lobby");
		// Each button shows its window and hides the previous one.
		lobby.SendMessage("on_button_shop");
		Assert.True(Lobby.Get("wnd_shop").activeInHierarchy);
		lobby.SendMessage("on_button_settings");
		Assert.False(Lobby.Get("wnd_shop").activeInHierarchy);
		Assert.True(Lobby.Get("wnd_settings").activeInHierarchy);
		lobby.SendMessage("on_button_help");
		Assert.False(Lobby.Get("wnd_settings").activeInHierarchy);
		Assert.Equal(EGameWindow.wnd_help, WindowManager.current_window.window_name);
	}

	[Fact]
	public void ExtraMarksShowCountsAndStorePrices()
	{
		// Prices are set before Start and cleared right after it, yet they appear only after one
		// frame. The only prices shown are those of extra_bonus, extra_wild and extra_scatter, in
		// the reverse order of the counts.
		OpenIAB.products = new Dictionary<string, string> { { "extra_scatter", "$1" }, { "extra_wild", "$2" }, { "extra_bonus", "$3" }, { "extra_bonus_x2", "$9" }, { "coins_1", "$0.99" } };
		Lobby.Start(player: new Player { extra_scatter_count = 4, extra_wild_count = 5, extra_bonus_count = 6 });
		OpenIAB.products.Clear();
		Assert.Equal(new[] { "4", "5", "6", "", "", "" }, Lobby.Texts(Lobby.Get("marks").transform));
		Engine.Frame(LobbyScene.Step);
		Assert.Equal(new[] { "4", "5", "6", "$3", "$2", "$1" }, Lobby.Texts(Lobby.Get("marks").transform));
	}
}
