/*
 * On Start, creates amount copies of prelight beside this object. They start at its position, are
 * spaced dis apart along diraction, and alternate mat1 and mat2, starting with mat1.
 */
using UnityEngine;

public class LightsPath : MonoBehaviour 
{
	public GameObject prelight;
	public float dis;
	public int amount;
	public Vector2 diraction;
	public Material mat1;
	public Material mat2;

	private bool isTweenOne = true;

	void Start () 
	{
		GameObject obj = null;

		for(int i = 0; i < amount; i++)
		{
			obj = Instantiate(prelight)as GameObject;
			obj.transform.parent = transform.parent;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = transform.localPosition + new Vector3(dis * i * diraction.x, dis * i * diraction.y);
			obj.GetComponentInChildren<UITexture>().material = isTweenOne ? mat1 : mat2;
			isTweenOne = !isTweenOne;
		}
	}
}
