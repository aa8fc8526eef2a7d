/*
 * Builds the lobby scene in code, giving each component the references an inspector would, then
 * activates its root so all components wake together, and runs one frame so every Start has run.
 * Add registers each object by name in the shared objects dictionary, and Label, Window and Art
 * build on it. Wait then advances time in whole Step frames, and Show prints the active hierarchy,
 * so Build has to run first. Build also clears any earlier scene and dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the lobby scene that Unity would load, its fields set as the inspector would set them,
/// and runs it.
/// </summary>
public static class LobbyScene
{
	/// <summary>
	/// Maps names to objects made by Add. A repeated name keeps only the newest entry, though the
	/// older object stays in the scene.
	/// </summary>
	public static Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

	static GameObject Add(string name, GameObject parent, float x = 0f, float y = 0f)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent == null ? null : parent.transform;
		go.transform.localPosition = new Vector3(x, y);
		return objects[name] = go;
	}

	static UILabel Label(string name, GameObject parent, float x, float y, string text = "")
	{
		UILabel label = Add(name, parent, x, y).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static Material Art(string name)
	{
		// The texture's name is what Show prints in brackets for a UITexture that uses this
		// material.
		return new Material(Shader.Find("Unlit/Transparent Colored")) { mainTexture = new Texture2D(1, 1, TextureFormat.ARGB32, false) { name = name } };
	}

	static GameWindow Window(EGameWindow window_name, GameObject parent)
	{
		GameObject go = Add(window_name.ToString(), parent);
		// Windows start hidden until WindowManager.show_window activates one and sends it
		// OnWindowShow.
		go.SetActive(false);
		GameWindow window = go.AddComponent<GameWindow>();
		window.window_name = window_name;
		return window;
	}

	public static void Build()
	{
		Engine.Clear();
		objects.Clear();
		// The scene is woken once it is whole, as Unity does on load.
		GameObject ui = Add("ui", null);
		ui.SetActive(false);
		// The factor is 1/240, the camera's pixels per unit, so a local offset equals screen
		// pixels. For example, money at (0, 210) lands at world y 0.875 and screen y 240 + 210 =
		// 450.
		ui.transform.localScale = Vector3.one * 0.004166667f;
		Add("camera", ui).AddComponent<Camera>();
		objects["camera"].AddComponent<UICamera>();

		GameObject lobby = Add("lobby", ui);
		LobbyHudHandler hud = lobby.AddComponent<LobbyHudHandler>();
		hud.labelMoneyCount = Label("money", lobby, 0f, 210f);
		hud.MoneyRiseParticles = Add("rise_fx", lobby, 0f, 210f).AddComponent<ParticleSystem>();
		hud.MoneyRiseParticles.startColor = Color.clear;
		hud.spotLights = new[] { Add("spot_left", lobby, -300f, 200f), Add("spot_right", lobby, 300f, 200f) };
		hud.spotLights[0].SetActive(false);
		hud.spotLights[1].SetActive(false);

		GameObject marks = Add("marks", ui, 300f, -150f);
		ExtraMarkCountWndController panel = marks.AddComponent<ExtraMarkCountWndController>();
		panel.labelScatterCount = Label("scatter_count", marks, 0f, 40f);
		panel.labelWildCount = Label("wild_count", marks, 0f, 0f);
		panel.labelBonusCount = Label("bonus_count", marks, 0f, -40f);
		UILabel[] prices = { Label("bonus_price", marks, 60f, -40f), Label("wild_price", marks, 60f, 0f), Label("scatter_price", marks, 60f, 40f) };
		// m_Prices is private, so it is set by reflection. The labels go bonus, wild, scatter, the
		// reverse of the count labels above.
		typeof(ExtraMarkCountWndController).GetField("m_Prices", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(panel, prices);

		GameWindow shop = Window(EGameWindow.wnd_shop, ui);
		BuyWindowManager buy = shop.gameObject.AddComponent<BuyWindowManager>();
		buy.gridCosts = Add("grid", shop.gameObject, 0f, 180f).AddComponent<UIGrid>();
		buy.gridCosts.cellHeight = 90f;
		// The blank line is a row template kept as a child of the grid, whose cells are 90 units
		// apart.
		GameObject blank = Add("blank_line", buy.gridCosts.gameObject);
		BuyWindowLine line = blank.AddComponent<BuyWindowLine>();
		line.labelCoins = Label("coins", blank, -250f, 0f);
		line.labelPercent = Label("percent", blank, -80f, 0f);
		line.labelTotal = Label("total", blank, 60f, 0f);
		line.labelCost = Label("cost", blank, 300f, 0f);
		line.spriteCoin = Add("coin", blank, -330f, 0f).AddComponent<UISprite>();
		line.spriteBg = Add("bg", blank).AddComponent<UISlicedSprite>();
		line.buttonBuy = Add("buy", blank, 300f, 0f).AddComponent<UIButton>();
		line.otherColor = new Color(1f, 0.8f, 0.2f, 1f);
		line.otherColorPress = new Color(0.8f, 0.6f, 0.1f, 1f);
		buy.blankLine = blank.transform;
		buy.labelBonusType = Label("bonus_type", shop.gameObject, -200f, 220f, "WHEEL BONUS");
		buy.wheelBonus = Add("wheel_bonus", shop.gameObject, 100f, 220f).transform;
		// The wheel bonus starts collapsed to zero scale even though it is active.
		buy.wheelBonus.localScale = Vector3.zero;
		buy.labelBonusPercent = Label("bonus_percent", buy.wheelBonus.gameObject, 0f, 0f);

		GameObject managers = Add("managers", ui);
		WindowManager windows = managers.AddComponent<WindowManager>();
		// show_window looks windows up by window_name, not by their position in this array.
		windows.windows = new[] { shop, Window(EGameWindow.wnd_settings, ui), Window(EGameWindow.wnd_help, ui) };
		SoundManager sound = managers.AddComponent<SoundManager>();
		// PlayFX fetches the AudioSource from the SoundManager's own object, so both must sit on
		// managers.
		managers.AddComponent<AudioSource>();
		sound.clips = new[] { new AudioClip { name = "cash" }, new AudioClip { name = "wheel_click" } };
		managers.AddComponent<OpenIABSlots>();
		managers.AddComponent<UISlotController>();

		GameObject banner = Add("ad_banner", ui, 0f, -200f);
		// Ad holders start inactive, and the ads handler is given both objects.
		banner.SetActive(false);
		banner.AddComponent<AnimatedGifDrawerBanner>().texture = banner.AddComponent<UITexture>();
		GameObject interstitial = Add("ad_interstitial", ui);
		interstitial.SetActive(false);
		interstitial.AddComponent<AnimatedGifDrawerInterstitial>().texture = interstitial.AddComponent<UITexture>();
		CustomAdsHandlar ads = Add("ads", ui).AddComponent<CustomAdsHandlar>();
		ads.banner = banner;
		ads.interstitial = interstitial;
		Add("ad_downloader", ui).AddComponent<CustomAdDownloader>();

		GameObject wheel = Add("wheel", ui, -150f, 20f);
		wheel.AddComponent<BoxCollider>();
		wheel.AddComponent<FortuneWheelHandler>();
		// Eight pegs sit every 45 degrees on a circle of radius 150. For example, peg_2, at a =
		// pi/2, sits at (0, 150).
		for (int i = 0; i < 8; i++)
		{
			double a = i * Math.PI / 4;
			Add("peg_" + i, wheel, (float)(150 * Math.Cos(a)), (float)(150 * Math.Sin(a))).AddComponent<Collider2D>();
		}
		Add("arrow", ui, -150f, 180f).AddComponent<FortuneArrowHandler>();

		GameObject prelight = Add("prelight", ui, -350f, -230f);
		Add("lamp", prelight).AddComponent<UITexture>();
		LightsPath lights = Add("lights", ui, -350f, -230f).AddComponent<LightsPath>();
		lights.prelight = prelight;
		lights.amount = 6;
		lights.dis = 40f;
		lights.diraction = new Vector2(1f, 0f);
		lights.mat1 = Art("light_on");
		lights.mat2 = Art("light_off");

		ParticleSystem fx = Add("coins_fx", ui, 0f, 100f).AddComponent<ParticleSystem>();
		// Three opaque particles share one color and become the system's only particles.
		ParticleSystem.Particle[] particles = new ParticleSystem.Particle[3];
		for (int i = 0; i < particles.Length; i++)
			particles[i].color = new Color32(255, 215, 0, 255);
		fx.SetParticles(particles, particles.Length);
		fx.gameObject.AddComponent<Destroy>();

		// Activating the root wakes every component beneath it, because components added while it
		// was inactive were skipped.
		ui.SetActive(true);
		Engine.Frame(Step);
	}

	public const float Step = 0.05f;

	public static void Wait(float seconds)
	{
		// Frames are whole: 1 second gives 20 frames of 0.05, and 0.02 seconds rounds to 0, so no
		// frame runs.
		for (int i = (int)Math.Round(seconds / Step); i > 0; i--)
			Engine.Frame(Step);
	}

	/// <summary>
	/// Prints each active object under its parent: label text, texture, position and z rotation.
	/// </summary>
	public static void Show(Transform t = null, string indent = "")
	{
		// With no transform it starts at every root, and each printed object's children follow,
		// indented two more spaces.
		foreach (Transform child in t == null ? (IEnumerable)Engine.roots.ToArray() : t)
		{
			// An inactive object is skipped together with its whole subtree.
			if (!child.gameObject.activeInHierarchy)
				continue;
			UILabel label = child.GetComponent<UILabel>();
			UITexture texture = child.GetComponent<UITexture>();
			// The texture part appears only when a material is set, and the z angle only when it
			// is nonzero, to one decimal.
			Console.WriteLine(indent + child.name + (label == null ? "" : " \"" + label.text + "\"")
				+ (texture == null || texture.material == null ? "" : " [" + texture.material.mainTexture?.name + "]")
				+ " " + child.localPosition + (child.localEulerAngles.z == 0f ? "" : " z " + child.localEulerAngles.z.ToString("0.#")));
			Show(child, indent + "  ");
		}
	}
}
