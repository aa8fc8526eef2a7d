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
	private Material material;
	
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
			// Each load builds a new material around the chosen frame and frees the one before.
			if(material != null)
			{
				Destroy(material);
			}
			texture.material = material = new Material(Shader.Find("Unlit/Transparent Colored")){ mainTexture = gifFrame };
		}
		needToLoad = false;
	}
	
}
