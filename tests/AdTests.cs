/*
 * Serves an in-memory set of files over HTTP on the loopback address, points the lobby's ad feed
 * at it and checks what the feed fills in: the play link, the real button flag, the banner and
 * interstitial tables and textures. Url starts the server on first use and reuses it afterwards; a
 * background thread records each request and answers from files. StartWithFeed writes the feed and
 * images into files before starting the lobby, so the fetch finds them.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

public class AdTests
{
	/// <summary>
	/// Stays null until the first Url call; the server and its thread then live for the rest of the
	/// run and are shared by all tests.
	/// </summary>
	static HttpListener server;
	static string root;
	static Dictionary<string, string> files = new Dictionary<string, string>();
	/// <summary>
	/// Every request's path with query, in arrival order; it is never cleared, so assertions only
	/// check that an entry is present.
	/// </summary>
	static List<string> requests = new List<string>();

	/// <summary>
	/// Serves files on 127.0.0.1 and returns the address of path.
	/// </summary>
	static string Url(string path)
	{
		if (server == null)
		{
			// Port 0 makes the system pick a free port; this listener is stopped at once, and only
			// that port number goes into the HttpListener prefix.
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			root = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
			free.Stop();
			server = new HttpListener();
			server.Prefixes.Add(root);
			server.Start();
			new Thread(() =>
			{
				while (true)
				{
					HttpListenerContext c = server.GetContext();
					requests.Add(c.Request.Url.PathAndQuery);
					// Lookup uses AbsolutePath, so the query added to the feed request still
					// matches /promo.json; unknown paths get 404 and an empty body.
					c.Response.StatusCode = files.ContainsKey(c.Request.Url.AbsolutePath) ? 200 : 404;
					c.Response.Close(Encoding.UTF8.GetBytes(files.GetValueOrDefault(c.Request.Url.AbsolutePath, "")), false);
				}
			}) { IsBackground = true }.Start();
		}
		return root + path;
	}

	static void StartWithFeed(bool active = true, string links = "[{\"link\":{\"url\":\"play\"}}]")
	{
		// With the defaults the feed is active and holds one link whose url is play, one banner
		// keyed b and one interstitial keyed i, each image pointing back at this server.
		files["/promo.json"] = "{\"active\":" + (active ? "true" : "false") + ",\"links\":" + links
			+ ",\"banners\":[{\"banner\":{\"url\":\"b\",\"image\":\"" + Url("b.png") + "\"}}]"
			+ ",\"interstitials\":[{\"interstitial\":{\"url\":\"i\",\"image\":\"" + Url("i.png") + "\"}}]}";
		files["/b.png"] = files["/i.png"] = "png";
		// The package name shows up in the feed request's query, as the first test asserts.
		NotificationUtils.packageName = "com.test";
		Lobby.Start(Url("promo.json"));
		LobbyScene.Wait(0.1f);
	}

	static string Shown(string name)
	{
		return Lobby.Get(name).GetComponent<UITexture>().material.mainTexture.name;
	}

	[Fact]
	public void FeedFillsTheTablesAndImages()
	{
		StartWithFeed();
		Assert.Equal("CustomAdDownloader", Lobby.Get("ad_downloader").name);
		// The feed request carries platform and package in its query.
		Assert.Contains("/promo.json?platform=Android&package=com.test", requests);
		Assert.Equal("play", CustomAdsHandlar.playForRealUrl);
		Assert.True(CustomAdDownloader.realButtonIsActive);
		// Downloaded textures are named after their image URL and stored under the banner or
		// interstitial key.
		Assert.Equal(Url("b.png"), ((Texture2D)AnimatedGifDrawerBanner.imgsAndUrls["b"]).name);
		Assert.Equal(Url("i.png"), ((Texture2D)AnimatedGifDrawerInterstitial.imgsAndUrls["i"]).name);

		// An empty links array clears the play URL to "" and turns the real button off.
		StartWithFeed(links: "[]");
		Assert.Equal("", CustomAdsHandlar.playForRealUrl);
		Assert.False(CustomAdDownloader.realButtonIsActive);

		StartWithFeed(false);
		Assert.Empty(CustomAdsHandlar.bannerUrls);

		// A path missing from files returns 404, which the lobby writes to its log.
		Lobby.Start(Url("missing.json"));
		LobbyScene.Wait(0.1f);
		Assert.Contains("error: 404", Lobby.log.ToString());
	}

	[Fact]
	public void BannerShowsItsImage()
	{
		StartWithFeed();
		CustomAdsHandlar.ShowBanner();
		Engine.Frame(LobbyScene.Step);
		Assert.Equal(Url("b.png"), Shown("ad_banner"));
		CustomAdsHandlar.HideBanner();
		Assert.False(Lobby.Get("ad_banner").activeInHierarchy);
	}

	[Fact]
	public void InterstitialClosesAndResumesAutoSpin()
	{
		StartWithFeed();
		// Closing the interstitial restores UISpinButton.AutoMode to the saved value, and only a
		// saved true leaves "spin" as the last log line.
		foreach (bool auto in new[] { true, false })
		{
			SpinCounter.saveAutoMode = auto;
			CustomAdsHandlar.ShowInterstitial();
			Engine.Frame(LobbyScene.Step);
			Assert.Equal(Url("i.png"), Shown("ad_interstitial"));
			Lobby.Get("ad_interstitial").SendMessage("on_button_close");
			Assert.False(Lobby.Get("ad_interstitial").activeInHierarchy);
			Assert.Equal(auto, UISpinButton.AutoMode);
			Assert.Equal(auto, Lobby.log.ToString().EndsWith("spin\n"));
		}
	}
}
