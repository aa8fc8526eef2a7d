using System;
using UnityEngine;

public enum EGameWindow
{
	wnd_shop,
	wnd_settings,
	wnd_help,
	wnd_big_win,
	wnd_mega_win
}

/// <summary>
/// Shows one window at a time and tells it when it is shown.
/// </summary>
public class WindowManager : MonoBehaviour
{
	public static GameWindow current_window;
	private static WindowManager instance;
	public GameWindow[] windows;

	void Awake()
	{
		instance = this;
	}

	public static void show_window(EGameWindow window)
	{
		if (current_window != null)
			current_window.gameObject.SetActive(false);
		current_window = Array.Find(instance.windows, w => w.window_name == window);
		current_window.gameObject.SetActive(true);
		current_window.gameObject.SendMessage("OnWindowShow");
	}
}
