/*
 * Plays the opening and the two endings as typed pages, and shows the tutorial guide. ShowPages
 * stores the text list and a mode; each tap then either finishes typing the current page or moves
 * to the next one. After the last page the mode picks the next step: 0 ends the opening, 1 clears
 * the game, and 2 goes back to the first BGM. The guide shows one of three texts by tutorial step
 * and hides when evolution ends.
 */
using UnityEngine;
using DG.Tweening;

public class TutorialManager : MonoBehaviour
{
	/*オープニング・エンディングのページ*/
	[SerializeField]
	private GameObject pagePanel;
	[SerializeField]
	private UILabel pageLabel;
	[SerializeField] [Multiline]
	private string[] opPages;
	[SerializeField] [Multiline]
	private string[] ed1Pages;
	[SerializeField] [Multiline]
	private string[] ed2Pages;
	/*チュートリアルの案内*/
	[SerializeField]
	private GameObject guide;
	[SerializeField]
	private UILabel guideLabel;
	[SerializeField] [Multiline]
	private string[] guideTexts;
	private string[] pages;
	private int page;
	/*0:オープニング 1:エンディング 2:エンディング再生*/
	private int mode;

	public void showOP()
	{
		GameManager.Instance.ChangeBGM(GameManager.PlayAudio.bgmOP, true);
		ShowPages(opPages, 0);
	}

	public void showED1(bool end)
	{
		// A true end plays the ending as the game's finish (mode 1); false plays it as a replay
		// (mode 2).
		ShowPages(ed1Pages, end ? 1 : 2);
	}

	public void showED2(bool end)
	{
		GameManager.Instance.ChangeBGM(GameManager.PlayAudio.bgmED2, true);
		ShowPages(ed2Pages, end ? 1 : 2);
	}

	private void ShowPages(string[] texts, int num)
	{
		pages = texts;
		mode = num;
		page = 0;
		pagePanel.SetActive(true);
		ShowPage();
	}

	private void ShowPage()
	{
		DOTween.Kill("PAGE");
		DOTween.To(() => string.Empty, (txt) => pageLabel.text = txt, pages[page], 1f).SetEase(Ease.Linear).SetId("PAGE");
	}

	/*ページのタップ*/
	public void OnNext()
	{
		// A tap while the page is still typing shows it whole instead of moving on.
		if (pageLabel.text != pages[page]) {
			DOTween.Kill("PAGE");
			pageLabel.text = pages[page];
			return;
		}
		if (++page < pages.Length) {
			ShowPage();
			return;
		}
		pagePanel.SetActive(false);
		GameManager gm = GameManager.Instance;
		switch (mode) {
		case 0:
			gm.EndOP();
			break;
		case 1:
			gm.GameClear();
			break;
		default:
			/*ストーリー画面へ戻る*/
			gm.ChangeBGM(GameManager.PlayAudio.bgm1, true);
			break;
		}
	}

	public void showTutorial()
	{
		ShowGuide(0);
		GameManager.Instance.HomeTutorial();
	}

	public void continueTutorial()
	{
		ShowGuide(1);
	}

	public void strokeEnd()
	{
		ShowGuide(2);
	}

	public void evoEnd()
	{
		guide.SetActive(false);
		GameManager.Instance.TutorialEnd();
	}

	private void ShowGuide(int num)
	{
		guide.SetActive(true);
		guideLabel.text = guideTexts[num];
	}
}
