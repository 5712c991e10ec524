/*
 * Runs a three-box word picker for creating a character. SetSelect opens one box's list, and
 * SetWord stores the chosen id and closes that list. OnOk then passes the three ids to GameManager
 * for confirmation. Picking the first word resizes the second and third lists. OnCreateConfirm
 * creates a character only when the second and third ids match the freeWords1 and freeWords2
 * entries at the first id minus 13.
 */
using UnityEngine;
using DG.Tweening;

public class CreateManager : ScreenManager
{
	[SerializeField]
	private int selectBoxNum;
	[SerializeField]
	private int[] selectID;
	[SerializeField]
	private GameObject[] words;
	[SerializeField]
	private UILabel[] wordLabels;
	[SerializeField]
	private UILabel valueLabel;
	[SerializeField]
	private UIButton[] setBtn;
	[SerializeField]
	private UIButton okBtn;
	[SerializeField]
	private int[] freeWords1;
	[SerializeField]
	private int[] freeWords2;
	[SerializeField]
	private string[] defaultWord;
	[SerializeField]
	private Transform botti;
	[SerializeField]
	private Word[] first;
	[SerializeField]
	private Word[] second;
	[SerializeField]
	private Word[] third;

	private void OnEnable ()
	{
		// -1 means no box is open or no word is chosen, and OK stays disabled until all three ids
		// are set.
		selectBoxNum=-1;
		selectID[0]=-1;
		selectID[1]=-1;
		selectID[2]=-1;
		words[0].SetActive(false);
		words[1].SetActive(false);
		words[2].SetActive(false);
		wordLabels[0].text=defaultWord[0];
		wordLabels[1].text=defaultWord[1];
		wordLabels[2].text=defaultWord[2];
		wordLabels[0].alpha=0.25f;
		wordLabels[1].alpha=0.25f;
		wordLabels[2].alpha=0.25f;
		okBtn.isEnabled=false;
		setBtn[0].isEnabled=true;
		setBtn[1].isEnabled=true;
		setBtn[2].isEnabled=true;
		// Starts low so ShowComplete can tween it up to -320.
		botti.localPositionY(-470);
		if(GameManager.Instance.TutorialFlag){
			valueLabel.text="BP 0消費";
		}else{
			valueLabel.text="BP 20消費";
		}
		if(GameManager.Instance.createCount == 10){
			GameManager.Instance.dialogManager.ShowCharaMax();
		}
	}

	protected override void ShowComplete ()
	{
		base.ShowComplete ();
		botti.DOLocalMoveY(-320, 0.5f);
	}
	
	public void SelectFirstBox ()
	{
		SetSelect(0);
	}
	
	public void SelectSecondBox ()
	{
		SetSelect(1);
	}
	
	public void SelectThirdBox ()
	{
		SetSelect(2);
	}

	private void SetSelect(int num)
	{
		if(selectBoxNum == num){
			return;
		}
		if(selectBoxNum != -1){
			words[selectBoxNum].SetActive(false);
			setBtn[selectBoxNum].isEnabled=true;
		}
		selectBoxNum=num;
		// Reopening a box clears its earlier choice and disables OK.
		selectID[num]=-1;
		okBtn.isEnabled=false;
		wordLabels[num].text=defaultWord[selectBoxNum];
		wordLabels[num].alpha=0.25f;
		words[num].SetActive(true);
		setBtn[num].isEnabled=false;
	}
	
	public void SetWord (int id)
	{
		selectID[selectBoxNum]=id;
		wordLabels[selectBoxNum].text=GameManager.Instance.words[id];
		wordLabels[selectBoxNum].alpha=1;
		words[selectBoxNum].SetActive(false);
		setBtn[selectBoxNum].isEnabled=true;
		if(selectBoxNum == 0){
			// Integer Random.Range excludes the top value, so num1 is 0..5 and num2 is 0..6. A
			// word grows to 1.25 if it is this first word's answer or its num matches either roll,
			// and otherwise shrinks to 0.75. For example, first id 15 reads freeWords1[2].
			int num1=Random.Range (0, 6);
			int num2=Random.Range (0, 7);
			foreach(Word word in second){
				word.size=(word.id == freeWords1[id-13 ] || word.num == num1 || word.num == num2 ? 1.25f : 0.75f);
			}
			foreach(Word word in third){
				word.size=(word.id == freeWords2[id-13 ] || word.num == num1 || word.num == num2 ? 1.25f : 0.75f);
			}
		}
		if(selectID[0]>=0 && selectID[1]>=0 && selectID[2]>=0){
			okBtn.isEnabled=true;
		}
		selectBoxNum=-1;
	}

	public void OnOk ()
	{
		GameManager.Instance.selectWordID=selectID;
		GameManager.Instance.dialogManager.ShowCreateConfirm();
	}

	public void OnCreateConfirm()
	{
		if(GameManager.Instance.confirmCurrencyFreeCreate()){
			// First id 14 checks freeWords1[1] and freeWords2[1], and on success the same index
			// hides child 1 of the first box.
			int num=selectID[0]-13;
			if(freeWords1[num] == selectID[1] && freeWords2[num] == selectID[2]){
				Debug.Log ("Create OK : "+num);
				HideFixWord(num);
				GameManager.Instance.CreateCharacter(num);
			}else{
				Debug.Log ("Create Failed");
				GameManager.Instance.FailedCreateCharacter();
			}
		}else{
			Debug.Log ("No BP");
			GameManager.Instance.dialogManager.ShowBuyFailed();
		}
	}

	public void HideFixWord(int num)
	{
		words[0].transform.GetChild(num).gameObject.SetActive(false);
	}
}
