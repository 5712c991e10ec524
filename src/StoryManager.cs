/*
 * Lists unlocked stories and plays them as talks: a story's text is split into pages on blank
 * lines, each page types out over one second, and the tap after the last page records a first
 * read. Buttons and marks are indexed by creation number times 11 plus story, while text and read
 * flags use character id; createIdArray and createNumArray convert between the two. The pre-ending
 * talk uses the same pages but ends in the choice dialog.
 */
using UnityEngine;
using DG.Tweening;

public class StoryManager : ScreenManager
{
	/*一人あたりのストーリー数*/
	private const int STORY = 11;

	/*創造した順のカノジョ名(10はエヴァンゼリン)*/
	[SerializeField]
	private UILabel[] nameLabels;
	/*ストーリーボタン・NEWマーク(創造した順*11+ストーリー番号)*/
	[SerializeField]
	private GameObject[] storyBtns;
	[SerializeField]
	private GameObject[] newMarks;
	[SerializeField]
	private GameObject[] endingBtns;
	/*既読率*/
	[SerializeField]
	private UILabel percentLabel;
	[SerializeField]
	private float storyMax;
	[SerializeField]
	private GameObject list;
	[SerializeField]
	private GameObject talk;
	[SerializeField]
	private UILabel talkLabel;
	/*ストーリー本文(キャラID*11+ストーリー番号、ページは空行区切り)*/
	[SerializeField] [Multiline]
	private string[] stories;
	[SerializeField] [Multiline]
	private string preEndingStory;
	[SerializeField]
	private int talkID;
	[SerializeField]
	private int talkNum;
	[SerializeField]
	private bool preEnding;
	private string[] pages;
	private int page = -1;

	/*ストーリー解放*/
	public void OnAnLockStory(int num, int story)
	{
		GameManager gm = GameManager.Instance;
		nameLabels[num].text = gm.getCharacterName(num);
		storyBtns[num * STORY + story].SetActive(true);
		// Each call adds one to either the read count or the unread count.
		bool read = gm.RSArrays[gm.createIdArray[num]][story];
		newMarks[num * STORY + story].SetActive(!read);
		if (read) {
			gm.addAlreadyReadCount();
		} else {
			gm.addNotYetReadCount();
		}
	}

	public void OnAnLockEnding(int num)
	{
		endingBtns[num].SetActive(true);
	}

	/*ストーリーボタン*/
	public void OnSelectStory(int num, int story)
	{
		GameManager gm = GameManager.Instance;
		int id = gm.createIdArray[num];
		// Story 3 opens only after story 2 is read; story 0 is always open.
		if (story > 0 && !gm.RSArrays[id][story - 1]) {
			/*前のストーリーが未読*/
			gm.dialogManager.ShowOrderRead();
			return;
		}
		talkID = id;
		talkNum = story;
		OnTalkInit();
		// The look is 0 for stories 0 and 1, 1 for stories 2 to 4, and 2 from story 5 on; id 10
		// always gets 0.
		gm.OnShowStoryCharacter(id, id == 10 || story < 2 ? 0 : (story < 5 ? 1 : 2));
	}

	/*解放したばかりのストーリーを選択*/
	public void OnSelectInitStory(int charaID, int stage)
	{
		talkID = charaID;
		talkNum = GameManager.Instance.anLockStoryArray[charaID];
	}

	public void OnTalkInit()
	{
		string text = preEnding ? preEndingStory : stories[talkID * STORY + talkNum];
		// 'A\n\nB' gives two pages; page -1 makes taps do nothing until TalkStart.
		pages = text.Split(new string[] { "\n\n" }, System.StringSplitOptions.None);
		page = -1;
		talkLabel.text = string.Empty;
		list.SetActive(false);
		talk.SetActive(true);
	}

	public void TalkStart()
	{
		page = 0;
		ShowPage();
	}

	private void ShowPage()
	{
		DOTween.Kill("TALK");
		DOTween.To(() => string.Empty, (txt) => talkLabel.text = txt, pages[page], 1f).SetEase(Ease.Linear).SetId("TALK");
	}

	/*会話のタップ*/
	public void OnTalkNext()
	{
		if (page < 0)
			return;
		if (talkLabel.text != pages[page]) {
			/*文字送りを飛ばす*/
			DOTween.Kill("TALK");
			talkLabel.text = pages[page];
			return;
		}
		if (++page < pages.Length) {
			ShowPage();
			return;
		}
		page = -1;
		GameManager gm = GameManager.Instance;
		if (preEnding) {
			preEnding = false;
			TalkEnd();
			gm.dialogManager.ShowChoises();
			return;
		}
		if (!gm.RSArrays[talkID][talkNum]) {
			/*初めて読了*/
			gm.OnSelectStoryReadComp(talkID, talkNum);
			newMarks[gm.createNumArray[talkID] * STORY + talkNum].SetActive(false);
			gm.OnConfirmReadCount(true);
		}
		gm.OnHideStoryCharacter();
	}

	public void TalkEnd()
	{
		talk.SetActive(false);
		list.SetActive(true);
	}

	/*既読率の表示、エヴァンゼリンのストーリー解放*/
	public void ConfirmPercent()
	{
		GameManager gm = GameManager.Instance;
		// Each true result unlocks number 10's next story and saves the unlock list at once.
		while (gm.OnConfirmTStoryPercents()) {
			gm.anLockStoryArray[10]++;
			OnAnLockStory(10, gm.anLockStoryArray[10]);
			PlayerPrefsX.SetIntArray("PlayerPrefsAnLockStory", gm.anLockStoryArray);
			PlayerPrefs.Save();
		}
		// storyMax is a float, so 33 read out of 110 shows 30.0% rather than a truncated whole
		// number.
		percentLabel.text = (gm.alreadyReadCount * 100 / storyMax).ToString("F1") + "%";
	}

	/*エヴァンゼリンのエンディング前ストーリー*/
	public void OnPreEnding()
	{
		// preEnding is set first so that OnTalkInit loads the pre-ending text.
		preEnding = true;
		OnTalkInit();
		GameManager.Instance.common.SetActive(false);
		GameManager.Instance.OnContinueStory();
	}
}
