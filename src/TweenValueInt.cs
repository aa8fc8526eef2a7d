using UnityEngine;

/// <summary>
/// Counts an int from one value to another, handing each step to functionName on eventReceiver.
/// </summary>
public class TweenValueInt : UITweener
{
	public int from;
	public int to;
	public Transform target;
	public string functionName;

	public static TweenValueInt Begin(GameObject go, float duration, int from, int to)
	{
		TweenValueInt tween = Begin<TweenValueInt>(go, duration);
		tween.from = from;
		tween.to = to;
		return tween;
	}

	protected override void Sample(float factor)
	{
		if (eventReceiver != null)
			eventReceiver.SendMessage(functionName, Mathf.RoundToInt(from + (to - from) * factor));
	}
}
