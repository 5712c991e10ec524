/*
 * Helpers that set or shift one part of a transform's local position and keep the rest, or add to
 * or subtract from all three scale axes equally, so a scale of 1 with ScaleUP(0.5) becomes 1.5.
 */
using UnityEngine;

public static class TransformExtension
{
	public static void localPositionY(this Transform t, float y)
	{
		Vector3 p = t.localPosition;
		t.localPosition = new Vector3(p.x, y, p.z);
	}

	public static void localPositionXY(this Transform t, float x, float y)
	{
		t.localPosition = new Vector3(x, y, t.localPosition.z);
	}

	public static void addLocalPositionY(this Transform t, float y)
	{
		localPositionY(t, t.localPosition.y + y);
	}

	public static void ScaleUP(this Transform t, float add)
	{
		t.localScale = t.localScale + Vector3.one * add;
	}

	public static void ScaleDown(this Transform t, float sub)
	{
		t.localScale = t.localScale - Vector3.one * sub;
	}
}
