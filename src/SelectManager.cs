/*
 * On Start each button takes its stage from GameManager's charaStageArray: stage 0 disables it and
 * shows icon_none, while stage 2 for character 3 enables it and shows icon_3_2.
 */
using UnityEngine;

public class SelectManager : ScreenManager
{
	/*カノジョ選択ボタン(キャラID順、10はエヴァンゼリン)*/
	[SerializeField]
	private UIButton[] charaBtns;
	[SerializeField]
	private UISprite[] icons;

	private void Start()
	{
		int[] stages = GameManager.Instance.charaStageArray;
		for (int i = 0; i < charaBtns.Length; ++i) {
			ChangeBtnIcon(i, stages[i]);
		}
	}

	public void ChangeBtnIcon(int charaID, int stage)
	{
		charaBtns[charaID].isEnabled = stage > 0;
		icons[charaID].spriteName = stage > 0 ? string.Format("icon_{0}_{1}", charaID, stage) : "icon_none";
	}
}
