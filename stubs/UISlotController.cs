// Stand-in for the slot machine's controller, which is not in this code: a spin is only reported.
using UnityEngine;

public class UISlotController : MonoBehaviour
{
	public static UISlotController instance;

	void Awake()
	{
		instance = this;
	}

	public void Spin()
	{
		print("spin");
	}
}
