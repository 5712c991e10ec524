/*
 * Reuses the first inactive pooled object, which starts at the given position, moves to
 * GameManager's heart target over 0.5 s, then deactivates; when none is free, GetInstance returns
 * null.
 */
using UnityEngine;
using DG.Tweening;

public class Pool : MonoBehaviour
{
	[SerializeField]
	private GameObject[] pool;

	/*空いているエフェクトを指定位置から目標へ移動*/
	public GameObject GetInstance(Vector3 position)
	{
		foreach (GameObject obj in pool) {
			if (!obj.activeSelf) {
				Transform t = obj.transform;
				t.position = position;
				obj.SetActive(true);
				Vector3 target = GameManager.Instance.hartTarget.position;
				DOTween.To(() => 0f, (p) => t.position = Vector3.Lerp(position, target, p), 1f, 0.5f)
					.OnComplete(() => obj.SetActive(false));
				return obj;
			}
		}
		return null;
	}
}
