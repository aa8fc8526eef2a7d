/*
 * Loads the custom ad feed and its images once per session. Awake keeps a single instance alive
 * across scenes. Start requests the feed for this package, and CustomAdsHandlar.readJson parses it
 * into click-URL-to-image-URL tables. Each image is then downloaded and stored, under its click
 * URL, in the banner or interstitial drawer's table, which ShowBanner and ShowInterstitial choose
 * from.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class CustomAdDownloader : MonoBehaviour
{
	private static CustomAdDownloader instance;
	public static bool realButtonIsActive = false;

	public static CustomAdDownloader GetInstance()
	{
		return instance;
	}
	
	void Awake()
	{
		instance = this;
		gameObject.name = GetType().ToString();
		DontDestroyOnLoad(this);
	}
	void Start()
	{
		print("start");
		GameObject lobby = GameObject.Find("lobby");
		string platform = "Android";
		string url = CustomAdsHandlar.jsonUrl + "?platform=" +  platform + "&package=" + NotificationUtils.getPackageName();
		StartCoroutine(displaybutton(url));
	}
	
	
	private IEnumerator displaybutton(string url)
	{
		WWW www = new WWW(url);
		yield return www;
		if (www.error == null)
		{
			// When the feed is inactive, nothing is downloaded and realButtonIsActive keeps its
			// old value.
			bool active = CustomAdsHandlar.readJson(www.text);
			if(active)
			{
				if(!CustomAdsHandlar.playForRealUrl.Equals(string.Empty))
				{
					realButtonIsActive = true;
				}
				else
				{
					realButtonIsActive = false;
				}


				// The keys are copied to an array before the loop starts the downloads.
				ICollection bannerKeys = CustomAdsHandlar.bannerUrls.Keys;
				string[] bannerUrls = new string[bannerKeys.Count];
				bannerKeys.CopyTo(bannerUrls, 0);
				foreach(string bannerUrl in bannerUrls)
				{
					StartCoroutine(downloadBanner(bannerUrl));
				}

				ICollection iterstitialKeys = CustomAdsHandlar.interstitialUrls.Keys;
				string[] iterstitiaUrls = new string[iterstitialKeys.Count];
				iterstitialKeys.CopyTo(iterstitiaUrls, 0);
				foreach(string iterstitialUrl in iterstitiaUrls)
				{
					StartCoroutine(downloadIterstitial(iterstitialUrl));
				}
			}
		}
		else
		{
			Debug.LogError(www.error);
		}
	}

	private IEnumerator downloadBanner(string url)
	{
		string imageUrl = (string)CustomAdsHandlar.bannerUrls[url];
		print(imageUrl);
		WWW www = new WWW(imageUrl);
		yield return www;
		if (www.error == null)
		{
			// LoadImageIntoTexture resizes this 1x1 texture to the image's own size.
			Texture2D img = new Texture2D(1, 1, TextureFormat.ARGB32, false);
			www.LoadImageIntoTexture(img);
			// Hashtable.Add throws if the same click URL is added twice.
			AnimatedGifDrawerBanner.imgsAndUrls.Add(url, img);
		}
		else
		{
			Debug.LogError(www.error);
		}
	}

	private IEnumerator downloadIterstitial(string url)
	{
		string imageUrl = (string)CustomAdsHandlar.interstitialUrls[url];
		print(imageUrl);
		WWW www = new WWW(imageUrl);
		yield return www;
		if (www.error == null)
		{
			Texture2D img = new Texture2D(1, 1, TextureFormat.ARGB32, false);
			www.LoadImageIntoTexture(img);
			AnimatedGifDrawerInterstitial.imgsAndUrls.Add(url, img);
		}
		else
		{
			Debug.LogError(www.error);
		}
	}

}
