/*
 * Fills the confirm dialog with the three chosen words, looked up in GameManager.words by the ids
 * CreateManager.OnOk stored in selectWordID.
 */
using UnityEngine;

public class dCreateConfirm : MonoBehaviour
{
	[SerializeField]
	private UILabel selectWordLabel;

	private void OnEnable ()
	{
		string w1=GameManager.Instance.words[GameManager.Instance.selectWordID[0]];
		string w2=GameManager.Instance.words[GameManager.Instance.selectWordID[1]];
		string w3=GameManager.Instance.words[GameManager.Instance.selectWordID[2]];
		selectWordLabel.text=string.Format ("{0} ＋ {1} ＋ {2}", w1, w2, w3);
	}
}
