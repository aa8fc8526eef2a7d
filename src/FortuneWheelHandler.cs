/*
 * Lets the player turn the fortune wheel by dragging. OnPress records the offset between the
 * wheel's angle and the finger. OnDrag rotates the wheel by that offset.
 */
using UnityEngine;


[System.Reflection.ObfuscationAttribute(Exclude = true)]
public class FortuneWheelHandler : MonoBehaviour 
{
	public GUIWheelOfFortuneHandler GUIFortuneHandler;
	private bool _rotateProcess;
	
	private float startAngle;
	
	internal BoxCollider _BoxCollider;

	float deltaTime;
	[System.Reflection.ObfuscationAttribute(Exclude = true)]
	public bool leftRotate;
	float angl;

	private bool rotateProcess
	{
		get{return _rotateProcess;}
		set{ _rotateProcess = value;}
	}

	void Awake () 
	{
		_BoxCollider = transform.GetComponent<BoxCollider>();
		_BoxCollider.isTrigger = false;

		angl = transform.localEulerAngles.z;
	}

	/// <summary>
	/// While pressed, drags turn the wheel from the angle it stood at under the finger.
	/// </summary>
	void OnPress(bool isPressed)
	{
		rotateProcess = isPressed;
		// The same scale factor is used in OnDrag, so the two angles are measured alike.
		Vector3 pos = UICamera.currentCamera.ScreenToWorldPoint(UICamera.currentTouch.pos) / 0.004166667f;
		float angle = Vector2.Angle(Vector3.right, (transform.localPosition - pos).normalized);
		// Vector2.Angle is unsigned, so whether the finger is above or below the centre decides
		// the sign.
		startAngle = pos.y > transform.localPosition.y ? transform.localEulerAngles.z + angle : transform.localEulerAngles.z - angle;
	}

	[System.Reflection.ObfuscationAttribute(Exclude = true)]
	void OnDrag(Vector2 delta)
	{
		if (!rotateProcess)
			return;
		
		Vector3 pos = UICamera.currentCamera.ScreenToWorldPoint(UICamera.currentTouch.pos) / 0.004166667f;
		// Drag points below y = 0 are ignored.
		if (pos.y < 0)
			return;
		
		leftRotate = delta.x < 0;
		float angle = Vector2.Angle(Vector3.right, (transform.localPosition - pos).normalized);
		Vector3 angles = transform.localEulerAngles;
		// This mirrors the startAngle formula, so the point first touched stays under the finger.
		angles.z = pos.y > transform.localPosition.y ? startAngle - angle : startAngle + angle;
		
		transform.localEulerAngles = angles;
	}
}
