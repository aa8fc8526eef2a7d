using System.Collections;
using UnityEngine;

/// <summary>
/// Shows the interstitial image chosen by OnLoadInterstitial and closes the interstitial on its
/// button.
/// </summary>
public class AnimatedGifDrawerInterstitial : MonoBehaviour
{
	public static Hashtable imgsAndUrls = new Hashtable();
	public static Texture2D gifFrame;
	private static bool needToLoad;
	public UITexture texture;
	
	public static void OnLoadInterstitial(string url)
	{
		needToLoad = true;
		gifFrame = (Texture2D)imgsAndUrls[url];
	}
	public void on_button_close()
	{
		CustomAdsHandlar.HideInterstitial();
	}

	void Update()
	{
		if(needToLoad)
		{
			// Each load builds a new material around the chosen frame.
			texture.material = new Material(Shader.Find("Unlit/Transparent Colored")){ mainTexture = gifFrame };
		}
		needToLoad = false;
	}
	
}
