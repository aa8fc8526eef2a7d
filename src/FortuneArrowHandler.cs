/*
 * Moves a wheel pointer arrow. While it overlaps a collider to its left on screen, it tilts toward
 * that collider; on exit it clicks and swings back from -42 degrees to upright.
 */
using UnityEngine;


[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class FortuneArrowHandler : MonoBehaviour 
{
	internal bool isTrigged;

	void OnTriggerStay2D(Collider2D other)
	{
		isTrigged = true;
		Vector3 screenPos = UICamera.currentCamera.WorldToScreenPoint(transform.position);
		Vector3 targetScreenPos = UICamera.currentCamera.WorldToScreenPoint(other.transform.position);
		if (targetScreenPos.x <= screenPos.x)
		{
			Vector3 targetDir = (other.transform.position - transform.position).normalized;
			// The angle is unsigned, measured from straight down, and is applied as a negative z
			// rotation.
			float angle = Vector2.Angle(Vector3.down, targetDir);
			transform.localEulerAngles = new Vector3(0,0, -angle);
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		isTrigged = false;
		SoundManager.PlayFX("wheel_click", true, 0.94f, 1.0f);
		TweenRotation _tween = TweenRotation.Begin(gameObject, 0.1f, Quaternion.identity);
		_tween.from = new Vector3(0, 0, -42);

	}

}
