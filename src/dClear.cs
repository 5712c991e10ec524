/*
 * Close handler for the clear dialog. Instead of closing, it hides the event object and button,
 * moves the dialog's close button into place and swaps in a follow-up message.
 */
using UnityEngine;

public class dClear : MonoBehaviour
{
	[SerializeField]
	private UILabel label;
	[SerializeField]
	private GameObject btn;
	[SerializeField]
	private GameObject eve;

	public void OnClose()
	{
		eve.SetActive (false);
		btn.SetActive(false);
		GameManager.Instance.dialogManager.closeBtn.gameObject.SetActive(true); 
		GameManager.Instance.dialogManager.closeBtn.transform.localPositionXY(330,215);
		label.transform.localPositionY(0);
		label.text="擬人化したイブの好感度をMAXにすると、\n選ばなかったもう一つのエンディングが\n見れるように…！\nストーリー達成度100%を目指しましょう！";
	}
}
