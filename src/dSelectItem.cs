/*
 * Item picker for gifting that lists each held count and disables the buttons for items at zero.
 * On a pick it stores the id and opens the gift dialog. Item 5 must first pass checks on the
 * selected character. A failed check swaps to the failure panel and hides the dialog's close
 * button until OnBack restores both.
 */
using UnityEngine;

public class dSelectItem : MonoBehaviour
{
	[SerializeField]
	private UIButton[] itemBtns;
	[SerializeField]
	private UILabel[] itemLabels;
	[SerializeField]
	private UILabel failedLabel;
	[SerializeField]
	private GameObject select;
	[SerializeField]
	private GameObject failed;

	private void OnEnable ()
	{
		OnUpdateItemCount();
	}

	private void OnUpdateItemCount()
	{
		// Covers item ids 0 through 5, so itemBtns and itemLabels need six entries each.
		for(int i=0; i<=5; i++){
			if(GameManager.Instance.consumeItems[i] == 0){
				itemBtns[i].isEnabled=false;
				itemLabels[i].text="所持数 0コ";
			}else{
				itemBtns[i].isEnabled=true;
				itemLabels[i].text=string.Format ("所持数 {0}コ", GameManager.Instance.consumeItems[i]);
			}
		}
	}

	public void selectItem(string num)
	{
		// The button passes its id as a string, and a non-numeric value throws from int.Parse.
		int id=int.Parse(num);
		if(id == 5){
			if(GameManager.Instance.getSelectCharaStage() == 2){
				select.SetActive(false);
				failed.SetActive(true);
				failedLabel.text="すでに最終進化しているため\n使用できません！";
				GameManager.Instance.dialogManager.closeBtn.gameObject.SetActive(false);
				return;
			}
			// A character with tempID 10 counts as fully evolved already at stage 1.
			if(GameManager.Instance.tempID == 10 &&GameManager.Instance.getSelectCharaStage() == 1){
				select.SetActive(false);
				failed.SetActive(true);
				failedLabel.text="すでに最終進化しているため\n使用できません！";
				GameManager.Instance.dialogManager.closeBtn.gameObject.SetActive(false);
				return;
			}
			if(GameManager.Instance.getSelectCharaLPPercent() < 1){
				select.SetActive(false);
				failed.SetActive(true);
				failedLabel.text="好感度が100%の状態\nでないと使用できません！";
				GameManager.Instance.dialogManager.closeBtn.gameObject.SetActive(false);
				return;
			}
		}
		GameManager.Instance.selectItem=id;
		GameManager.Instance.dialogManager.ShowGiftItem();
	}

	public void OnBack ()
	{
		select.SetActive(true);
		failed.SetActive(false);
		GameManager.Instance.dialogManager.closeBtn.gameObject.SetActive(true);
	}
}
