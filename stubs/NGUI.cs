// Stand-in for NGUI: the widgets, grid, tweens and camera that the game's scripts use; nothing is drawn.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int depth;
}

public class UILabel : UIWidget
{
	public enum Effect
	{
		None,
		Outline
	}

	public string text;
	public UnityEngine.Object font;
	public Effect effectStyle;
}

public class UISprite : UIWidget
{
	public UnityEngine.Object atlas;
	public string spriteName;
}

public class UISlicedSprite : UISprite
{
}

public class UITexture : UIWidget
{
	public Material material;
}

public class UIButton : MonoBehaviour
{
	public Color pressed;
}

public class UISlider : MonoBehaviour
{
}

/// <summary>
/// Lays its active children out in a column from the top, in child order, one cell apart.
/// </summary>
public class UIGrid : MonoBehaviour
{
	public float cellHeight = 200f;
	public bool repositionNow;

	void Update()
	{
		if (!repositionNow)
			return;
		repositionNow = false;
		int i = 0;
		// Only a single vertical column is laid out here, unlike NGUI's grid, which also arranges
		// by cellWidth and maxPerLine.
		foreach (Transform child in transform)
			if (child.gameObject.activeInHierarchy)
				child.localPosition = new Vector3(0f, cellHeight * -i++, 0f);
	}
}

public static class NGUITools
{
	public static T AddWidget<T>(GameObject go) where T : UIWidget, new()
	{
		GameObject child = new GameObject(typeof(T).Name);
		child.transform.parent = go.transform;
		return child.AddComponent<T>();
	}
}

/// <summary>
/// Runs over its duration, one sample a frame, then sends callWhenFinished to eventReceiver.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		EaseIn
	}

	public Method method;
	public GameObject eventReceiver;
	public string callWhenFinished;
	public float duration = 1f;
	float m_time;

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener, new()
	{
		T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
		tween.duration = duration;
		tween.m_time = 0f;
		tween.enabled = true;
		return tween;
	}

	void Update()
	{
		m_time += Time.deltaTime;
		float factor = duration > 0f ? Math.Min(m_time / duration, 1f) : 1f;
		Sample(method == Method.EaseIn ? 1f - (float)Math.Sin(0.5 * Math.PI * (1f - factor)) : factor);
		if (factor < 1f)
			return;
		enabled = false;
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			eventReceiver.SendMessage(callWhenFinished);
	}

	protected abstract void Sample(float factor);
}

public class TweenScale : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tween = Begin<TweenScale>(go, duration);
		tween.from = go.transform.localScale;
		tween.to = scale;
		return tween;
	}

	protected override void Sample(float factor)
	{
		transform.localScale = from + (to - from) * factor;
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
	{
		TweenRotation tween = Begin<TweenRotation>(go, duration);
		tween.from = go.transform.localEulerAngles;
		tween.to = rot.eulerAngles;
		return tween;
	}

	protected override void Sample(float factor)
	{
		// Euler angles are interpolated linearly here, unlike NGUI, which slerps rotations. From z
		// 350 to z 10, this turns back through 180 instead of taking the short 20 degrees.
		transform.localEulerAngles = from + (to - from) * factor;
	}
}

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
	}

	public static Camera currentCamera;
	public static MouseOrTouch currentTouch = new MouseOrTouch();

	void Awake()
	{
		currentCamera = GetComponent<Camera>();
	}
}
