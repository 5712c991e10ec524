/*
 * Forwards character calls by number, with 10 going to eve and others indexing charas, and pages
 * the background through bgX by asking GameManager to move it over 0.5 s.
 */
using UnityEngine;

public class HomeManager : ScreenManager
{
	/*ホーム画面のカノジョ・ハート*/
	public GameObject myContent;
	/*エヴァンゼリン(10番)*/
	public HomeCharacter eve;
	/*ホーム画面のカノジョ(創造した順)*/
	[SerializeField]
	private HomeCharacter[] charas;
	/*表示中のカノジョ(タップで戻る)*/
	[SerializeField]
	private GameObject charaBtn;
	/*背景のページ位置*/
	[SerializeField]
	private float[] bgX;
	[SerializeField]
	private int page;

	/// <summary>
	/// Number 10 is shown at stage 2, whatever stage is passed.
	/// </summary>
	public void OnCharacterActive(int num, int id, int stage)
	{
		/*エヴァンゼリンは擬人化した時だけ呼ばれる*/
		(num == 10 ? eve : charas[num]).Show(id, num == 10 ? 2 : stage);
	}

	public bool OnShowCharacterBalloon(int num)
	{
		return charas[num].OnShowBalloon();
	}

	/*ホーム画面のカノジョを表示*/
	public void OnShowCharacter(int num, bool flag)
	{
		// The back button is hidden only for number 10 with its balloon up.
		charaBtn.SetActive(!(flag && num == 10));
		GameManager.Instance.ShowHomeCharacter(num, flag);
	}

	/*表示中のカノジョをタップ*/
	public void OnHideCharacter()
	{
		if (GameManager.Instance.scMoveLock)
			return;
		charaBtn.SetActive(false);
		GameManager.Instance.HideHomeCharacter();
	}

	public void OnLeft()
	{
		// page changes before it is read, so from page 1 OnLeft moves to bgX[0].
		if (page > 0)
			GameManager.Instance.OnBGMove(bgX[--page], 0.5f);
	}

	public void OnRight()
	{
		if (page < bgX.Length - 1)
			GameManager.Instance.OnBGMove(bgX[++page], 0.5f);
	}
}
