/*
 * Shows a downloaded banner image. OnLoadBanner looks up the texture by click URL and raises a
 * flag, and the next Update builds a material around that texture.
 */
using System.Collections;
using UnityEngine;

public class AnimatedGifDrawerBanner: MonoBehaviour
{
	public static Hashtable imgsAndUrls = new Hashtable();
	private static bool needToLoad;
	public UITexture texture;
	private Material material;
	public static Texture2D gifFrame;
	
	public static void OnLoadBanner(string url)
	{
		needToLoad = true;
		gifFrame = (Texture2D)imgsAndUrls[url];
	}
	void Update()
	{
		if(needToLoad)
		{
			if(material != null)
			{
				Destroy(material);
			}
			texture.material = material = new Material(Shader.Find("Unlit/Transparent Colored")){ mainTexture = gifFrame };
		}
		needToLoad = false;
	}
	
}
