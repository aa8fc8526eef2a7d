/*
 * Shows the player's extra scatter, wild and bonus counts together with store prices. Counts
 * refresh when Player.onExtraMarksCountChanged fires. Prices are filled one frame after Start
 * through the m_OnUpdatePrices event, which Awake wires to OnUpdatePrices.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Reflection.ObfuscationAttribute ( Exclude = true )]
public class ExtraMarkCountWndController : MonoBehaviour
{
	public UILabel labelScatterCount;
	public UILabel labelWildCount;
	public UILabel labelBonusCount;

	[SerializeField]
	UILabel[] m_Prices;
	Dictionary<string, UILabel> m_ProductLabel = new Dictionary<string, UILabel>();

	public event EventHandler m_OnUpdatePrices;

/// <summary>
/// Maps a product id to a price label slot by substring, with scatter checked first: "scatter"
/// gives 2, "wild" gives 1, and "bonus" gives 0 unless the id contains "bonus_x". Any other id
/// gives -1 and is skipped.
/// </summary>
int GetIndexByProduct(string product)
{
	if (product.Contains("scatter"))
		return 2;
	else if (product.Contains("wild"))
		return 1;
	else if (product.Contains("bonus") && !product.Contains("bonus_x"))
		return 0;

	return -1;
}

	IEnumerator InitPrices()
	{
		// Waits one frame before raising the event.
		yield return 0;
		if (m_OnUpdatePrices != null)
			m_OnUpdatePrices(this, EventArgs.Empty);
	}
	
void OnUpdatePrices(object sender, EventArgs e)
{
    foreach (KeyValuePair<string, string> item in OpenIABSlots.formatted_prices) 
	{
		int i = GetIndexByProduct(item.Key);
		if (i != -1)
	        m_Prices[i].text = item.Value;
	}
}

	void Awake()
	{
		m_OnUpdatePrices += OnUpdatePrices;
	}
	
	void Start()
	{
		Player.onExtraMarksCountChanged += UpdateLabels;
		UpdateLabels(EExtraMarkType.mark, 0);
		StartCoroutine(InitPrices());
	}
	
	/// <summary>
	/// Ignores its arguments and re-reads all three counts.
	/// </summary>
	void UpdateLabels(EExtraMarkType markType, int count)
	{
		labelScatterCount.text = World.player.get_extra_scatter_count().ToString();
		labelWildCount.text = World.player.get_extra_wild_count().ToString();
		labelBonusCount.text = World.player.get_extra_bonus_count().ToString();
	}
	
	void OnDestroy()
	{
		Player.onExtraMarksCountChanged -= UpdateLabels;
	}
}
