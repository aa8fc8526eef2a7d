/*
 * Holds the ad feed data and shows or hides the banner and interstitial. Awake copies the scene
 * objects into static fields, so the static Show and Hide calls work only after it has run.
 * readJson fills the URL tables that CustomAdDownloader downloads from. Show picks a key at random
 * and passes it to the matching drawer. HideInterstitial also brings back the slot's saved
 * auto-spin state.
 */
using System;
using System.Collections;
using UnityEngine;

public class CustomAdsHandlar : MonoBehaviour
{

	public static GameObject adBanner;
	public static GameObject adInterstitial;
	public static string playForRealUrl;
	public static Hashtable interstitialUrls = new Hashtable();
	public static Hashtable bannerUrls = new Hashtable();
	public static string bannerUrl;
	public static string interstitialUrl;
	public static bool active;
	public static string jsonUrl = "http://www.adfeed.example/promo.json";
    private static bool startDownLoadGifs;
	public GameObject banner;
	public GameObject interstitial;

	void Awake()
	{
		adBanner = banner;
		adInterstitial = interstitial;
	}

	public static void ShowBanner()
	{
		print("ShowBanner");
		ICollection bannerKeys = AnimatedGifDrawerBanner.imgsAndUrls.Count > 0 ? AnimatedGifDrawerBanner.imgsAndUrls.Keys : bannerUrls.Keys;
		string[] bannersurls = new string[bannerKeys.Count];
		bannerKeys.CopyTo(bannersurls, 0);
		adBanner.SetActiveRecursively(true);
		// Picks a random downloaded banner, or a listed one while none has downloaded; with no
		// banners listed the array is empty and indexing it throws.
		bannerUrl = bannersurls[UnityEngine.Random.Range(0, bannersurls.Length)];
		AnimatedGifDrawerBanner.OnLoadBanner(bannerUrl);
	}
	public static void HideBanner()
	{
		adBanner.SetActiveRecursively(false);
	}

	public static void ShowInterstitial()
	{
		print("ShowInterstitial");
		// Like ShowBanner, this prefers downloaded images and falls back to listed URLs while none
		// has arrived; with none listed, the indexing below throws.
		ICollection interstitialKeys = AnimatedGifDrawerInterstitial.imgsAndUrls.Count > 0 ? AnimatedGifDrawerInterstitial.imgsAndUrls.Keys : interstitialUrls.Keys;
		string[] interstitialsurls = new string[interstitialKeys.Count];
		interstitialKeys.CopyTo(interstitialsurls, 0);
		adInterstitial.SetActiveRecursively(true);
		interstitialUrl = interstitialsurls[UnityEngine.Random.Range(0, interstitialsurls.Length)];
		AnimatedGifDrawerInterstitial.OnLoadInterstitial(interstitialUrl);
	}
	public static void HideInterstitial()
	{
		adInterstitial.SetActiveRecursively(false);
		// Restores the auto-spin mode saved in SpinCounter and spins again at once if it was on.
		UISpinButton.AutoMode = SpinCounter.saveAutoMode;
		if(UISpinButton.AutoMode)
		{
			UISlotController.instance.Spin();
		}
	}

	public static bool readJson(string text)
	{
		OnePF.JSON json = new OnePF.JSON(text);
		active = json.ToBoolean("active");
		print(active + string.Empty);

		// An inactive feed returns before any table is touched.
		if(!active)
		{
			return active;
		}
	
		OnePF.JSON[] links = json.ToArray<OnePF.JSON>("links");
		try
		{
			// A feed with no links throws IndexOutOfRangeException here, which leaves the URL
			// empty, and CustomAdDownloader reads an empty URL as no play-for-real button.
			playForRealUrl = links[0].ToJSON("link").ToString("url");
		}
		catch(IndexOutOfRangeException )
		{
			Debug.LogWarning("no play for real button");
			playForRealUrl = string.Empty;
		}
		
		OnePF.JSON[] banners = json.ToArray<OnePF.JSON>("banners");
		print("banners " + banners.Length);
		foreach(OnePF.JSON banner in banners)
		{
			// Keys are click URLs and values are image URLs; a duplicate click URL throws from
			// Add.
			bannerUrls.Add(banner.ToJSON("banner").ToString("url"), banner.ToJSON("banner").ToString("image"));
		}
		
		OnePF.JSON[] interstitials = json.ToArray<OnePF.JSON>("interstitials");
		print("interstitials " + interstitials.Length);
		foreach(OnePF.JSON interstitial in interstitials)
		{
			interstitialUrls.Add(interstitial.ToJSON("interstitial").ToString("url"), interstitial.ToJSON("interstitial").ToString("image"));
		}
        
        startDownLoadGifs = true;
        return active;
	}

}
