/*
 * A word's id and order, with size as a uniform scale read from x.
 */
using UnityEngine;

public class Word : MonoBehaviour
{
	/*GameManager.wordsのID*/
	public int id;
	/*並び順*/
	public int num;

	/*表示倍率*/
	public float size
	{
		get { return transform.localScale.x; }
		set { transform.localScale = Vector3.one * value; }
	}
}
