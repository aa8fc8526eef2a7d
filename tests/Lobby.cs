/*
 * Resets shared static state and rebuilds the lobby scene, so each test starts with a given or
 * fresh player, no current window, empty ad tables and a new log.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the example's lobby scene with a fresh player and a log to read.
/// </summary>
static class Lobby
{
	public static StringWriter log;

	public static void Start(string feed = "http://127.0.0.1:9/", Player player = null)
	{
		// Each Start replaces the console writer, so the log holds only output from this start
		// onward.
		Console.SetOut(log = new StringWriter());
		World.player = player ?? new Player();
		WindowManager.current_window = null;
		CustomAdsHandlar.jsonUrl = feed;
		CustomAdsHandlar.bannerUrls.Clear();
		CustomAdsHandlar.interstitialUrls.Clear();
		AnimatedGifDrawerBanner.imgsAndUrls.Clear();
		AnimatedGifDrawerInterstitial.imgsAndUrls.Clear();
		LobbyScene.Build();
	}

	public static GameObject Get(string name)
	{
		return LobbyScene.objects[name];
	}

	public static string[] Texts(Transform t)
	{
		// Passing true includes labels on inactive objects, so hidden entries still appear as
		// texts.
		return t.gameObject.GetComponentsInChildren<UILabel>(true).Select(l => l.text).ToArray();
	}
}
