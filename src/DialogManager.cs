/*
 * Shows one dialog at a time from the children of dContent: ShowDialog maps a dialogEnum value to
 * a child index and a width and height, resizes a shared frame, turns on the child and a backdrop,
 * and can place a close button at the frame's top-right corner. The Show methods are thin
 * wrappers; several hide the current dialog first, so one dialog replaces another in place.
 * OnCloseDialog resets dEnum to none so the same dialog can open again. Children of dContent and
 * entries of dWidth and dHeight must follow enum order.
 */
using UnityEngine;

public class DialogManager : MonoBehaviour {

	[SerializeField]
	public enum dialogEnum{
			dCredit,
			dSelectItem,
			dGiftItem,
			dBuyConfirm,
			dBuySuccess,
			dBuyFailed,
			dCreateConfirm,
			dCreateFailed,
			dCreateSuccess,
			dLPMax,
			dCreateFailedEffect,
			dCreateHint,
			dOrderRead,
			dInit,
			dHowTo,
			dChoices,
			dTutoEnd,
			dClear,
			dEveMax,
			dTop10,
			dUnityAds,
			dCharaMax,
			none,
		};

	public GameObject startUP;
	/// <summary>
	/// The dialog shown last; it stays null until the first ShowDialog, so the wrappers that hide
	/// it first and OnCloseDialog need an earlier show.
	/// </summary>
	GameObject dialog;
	[SerializeField]
	UISprite dFrame;
	[SerializeField]
	Transform dContent;
	[SerializeField]
	Transform myTrans;
	[SerializeField]
	public Transform closeBtn;
	[SerializeField]
	int[] dWidth;
	[SerializeField]
	int[] dHeight;
	[SerializeField]
	dialogEnum dEnum = dialogEnum.none;
	[SerializeField]
	UILabel initLabel;
	[SerializeField] [Multiline]
	string[] initText;
	/// <summary>
	/// Counts ShowCreateHint calls; every third one shows the hint.
	/// </summary>
	int count = 0;
	[SerializeField]
	GameObject black;


	public void ShowCredit(){	
		ShowDialog(dialogEnum.dCredit,true);
	}
	
	public void ShowSelectItem(){
		ShowDialog(dialogEnum.dSelectItem,true);
	}
	
	public void ShowGiftItem(){
		dialog.SetActive(false);
		ShowDialog(dialogEnum.dGiftItem,false);
	}
	
	public void ShowBuyConfirm(){
		ShowDialog(dialogEnum.dBuyConfirm,false);
	}
	
	public void ShowBuySuccess(){
		dialog.SetActive(false);
		ShowDialog(dialogEnum.dBuySuccess,true);
	}

	public void ShowBuyFailed(){
		dialog.SetActive(false);
		ShowDialog(dialogEnum.dBuyFailed,true);
	}

	public void ShowCreateConfirm(){
		ShowDialog(dialogEnum.dCreateConfirm,false);
	}

	public void ShowCreateFailed(){
		dialog.SetActive(false);
		dFrame.enabled = true;
		ShowDialog(dialogEnum.dCreateFailed,false);
	}
	
	public void ShowCreateSuccess(){
		dialog.SetActive(false);
		ShowDialog(dialogEnum.dCreateSuccess,true);
	}
	public void ShowLPMax(){
		ShowDialog(dialogEnum.dLPMax,true);
	}
	
	public void ShowCreateFailedEffect(){
		dialog.SetActive(false);
		dFrame.enabled = false;
		ShowDialog(dialogEnum.dCreateFailedEffect,false);
	}

	public void ShowCreateHint(){
		// Calls 1 and 2 close the dialog and start the EP gauge tween; call 3 resets the count to
		// 0 and shows the hint instead.
		count++;
		if(count >= 3){
			count = 0;
			dialog.SetActive(false);
			ShowDialog(dialogEnum.dCreateHint,false);
		}else{
			OnCloseDialog();
			SingletonMonoBehaviourFast<GameManager>.Instance.detailManager.StartELPUPdate();
		}
	}
	
	public void ShowOrderRead(){
		ShowDialog(dialogEnum.dOrderRead,true);
	}

	public void ShowInit(int num){
		initLabel.text = initText[num];
		ShowDialog(dialogEnum.dInit,true);
	}

	public void ShowHowTo(){
		ShowDialog(dialogEnum.dHowTo,true);
	}

	public void ShowChoises(){
		// The backdrop is made opaque for the choices, and either choice sets it back to 0.4
		// before closing.
		black.GetComponent<UISprite>().alpha = 1;
		ShowDialog(dialogEnum.dChoices,false);
	}

	public void SelectChoises1(){
		black.GetComponent<UISprite>().alpha = 0.4f;
		SingletonMonoBehaviourFast<GameManager>.Instance.OnSelectEnding(0);
		OnCloseDialog();
	}

	public void SelectChoises2(){
		black.GetComponent<UISprite>().alpha = 0.4f;
		SingletonMonoBehaviourFast<GameManager>.Instance.OnSelectEnding(1);
		OnCloseDialog();
	}

	public void ShowTutoEnd(){
		ShowDialog(dialogEnum.dTutoEnd,true);
	}

	public void ShowClear(){
		ShowDialog(dialogEnum.dClear,false);
	}

	public void ShowEveMax(){
		ShowDialog(dialogEnum.dEveMax,true);
	}

	public void ShowTop10(){
		ShowDialog(dialogEnum.dTop10,true);
	}

	public void ShowUnityAds(){
		ShowDialog(dialogEnum.dUnityAds,false);
	}
	public void ShowCharaMax(){
		ShowDialog(dialogEnum.dCharaMax,true);
	}

	/// <summary>
	/// Asking for the dialog already open returns early and changes nothing. dSelectItem, index 1,
	/// sits 20 units higher. A 400 by 300 frame puts the close button at (195, 145).
	/// </summary>
	public void ShowDialog(dialogEnum d,bool close){
		if(d == dEnum){
			return;
		}
		dEnum = d;
		int num = (int)dEnum;
		dialog = dContent.GetChild(num).gameObject;
		int w = dWidth[num];
		int h = dHeight[num];
		myTrans.localPositionY(num == 1 ? 20 : 0);
		dFrame.SetDimensions(w,h);
		dFrame.gameObject.SetActive(true);
		dialog.SetActive(true);
		black.SetActive(true);
		if(close){
			closeBtn.gameObject.SetActive(true);
			closeBtn.localPositionXY(w / 2 - 5f,h / 2 - 5f);
		}else{
			closeBtn.gameObject.SetActive(false);
		}
	}
	
	public void OnCloseDialog(){
		// Clearing dEnum lets the next ShowDialog of the same dialog pass the early return.
		dEnum = dialogEnum.none;
		dialog.SetActive(false);
		dFrame.gameObject.SetActive(false);
		black.SetActive(false);
	}
}
