/*
 * Keeps the lobby coin label in step with the player's money. It subscribes to Player events in
 * Start and unsubscribes in OnDestroy. A money change tweens the label and, on a rise, lights the
 * particles and spotlights. When the tween ends, the effects switch off and the label is rewritten
 * exactly.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LobbyHudHandler : MonoBehaviour
{
	//coin
	public UILabel labelMoneyCount;
	public ParticleSystem MoneyRiseParticles;

	public GameObject[] spotLights;

	public UISlider expProgress;

	void Start()
	{
		Player.onPlayerMoneyChanged += OnPlayerMoneyChanged;
		Player.onCrystalsCountChanged += OnGemsChanged;
		Player.onExtraMarksCountChanged += OnExtraChanged;

		InitValues();
	}

	void InitValues()
	{
		//money
		if (labelMoneyCount != null)
		{
			labelMoneyCount.text = string.Format("{0:0.##}", World.player.get_monets());
		}
	}

	#region Event receivers
	void OnPlayerMoneyChanged(float oldValue, float newValue)
	{
		// Equal values are skipped, so no tween runs.
		if ((labelMoneyCount != null) && (oldValue != newValue))
		{
			if (newValue > oldValue)
			{
				MoneyRiseParticles.startColor = Color.white;
				foreach (var item in spotLights)
				{
					item.SetActive(true);
				}
			}
			// Counts the label from the old value to the new one over one second with no decimals;
			// OnEndTweenMoney runs at the end.
			TweenValue _tween = TweenValue.BeginUILabel(labelMoneyCount.gameObject, labelMoneyCount.transform, 1.0f, oldValue, newValue, "{0:0}");
			_tween.eventReceiver = gameObject;
			_tween.callWhenFinished = "OnEndTweenMoney";
		}
	}
	void OnEndTweenMoney()
	{
		MoneyRiseParticles.startColor = Color.clear;

		if (WindowManager.current_window != null)
		{
			// Spotlights stay on for six more seconds while a big or mega win window is open;
			// otherwise they switch off at once.
			bool isBigWin = WindowManager.current_window.window_name == EGameWindow.wnd_big_win || WindowManager.current_window.window_name == EGameWindow.wnd_mega_win;
			if (isBigWin)
			{
				StartCoroutine(setActive(6));
			}
			else
			{
				foreach (var item in spotLights)
				{
					item.SetActive(false);
				}
			}
		}
		else
		{
			foreach (var item in spotLights)
			{
				item.SetActive(false);
			}
		}


		if (labelMoneyCount != null)
		{
			// The final text shows up to two decimals, so 12.5 shows as "12.5" and 12.0 as "12".
			labelMoneyCount.text = string.Format("{0:0.##}", World.player.get_monets());
		}
	}

	private IEnumerator setActive(float delay)
	{
		yield return new WaitForSeconds(delay);
		foreach (var item in spotLights)
		{
			item.SetActive(false);
		}
	}

	void OnGemsChanged(int oldValue, int newValue)
	{

	}
	void OnExtraChanged(EExtraMarkType markType, int count)
	{

	}
	#endregion

	public void on_button_shop()
	{
		WindowManager.show_window(EGameWindow.wnd_shop);
	}

	void on_button_settings()
	{
		WindowManager.show_window(EGameWindow.wnd_settings);
	}

	

	public void on_button_help()
	{
		WindowManager.show_window(EGameWindow.wnd_help);
	}

	void OnDestroy()
	{
		Player.onPlayerMoneyChanged -= OnPlayerMoneyChanged;
		Player.onCrystalsCountChanged -= OnGemsChanged;
		Player.onExtraMarksCountChanged -= OnExtraChanged;
	}
}
