using UnityEngine;

/// <summary>
/// Counts a label from one value to another, written with format.
/// </summary>
public class TweenValue : UITweener
{
	public float from;
	public float to;
	public UILabel label;
	public string format;

	public static TweenValue BeginUILabel(GameObject go, Transform target, float duration, float from, float to, string format)
	{
		TweenValue tween = Begin<TweenValue>(go, duration);
		tween.label = target.GetComponent<UILabel>();
		tween.from = from;
		tween.to = to;
		tween.format = format;
		return tween;
	}

	protected override void Sample(float factor)
	{
		label.text = string.Format(format, from + (to - from) * factor);
	}
}
