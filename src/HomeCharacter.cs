/*
 * A home figure that shows a sprite built from id and stage (id 3 at stage 2 gives home_3_2), with
 * a balloon that a tap clears; taps are ignored while scMoveLock is set.
 */
using UnityEngine;

public class HomeCharacter : MonoBehaviour
{
	/*ホーム画面の番号(エヴァンゼリンは10)*/
	[SerializeField]
	private int num;
	[SerializeField]
	private UISprite look;
	/*ドキドキ吹き出し*/
	[SerializeField]
	private GameObject balloon;

	public void Show(int id, int stage)
	{
		look.spriteName = string.Format("home_{0}_{1}", id, stage);
		gameObject.SetActive(true);
	}

	public bool OnShowBalloon()
	{
		if (balloon.activeSelf)
			return false;
		balloon.SetActive(true);
		return true;
	}

	public void OnTap()
	{
		if (GameManager.Instance.scMoveLock)
			return;
		// The balloon is read before it is hidden, so the manager learns whether it was up.
		bool flag = balloon.activeSelf;
		balloon.SetActive(false);
		GameManager.Instance.homeManager.OnShowCharacter(num, flag);
	}
}
