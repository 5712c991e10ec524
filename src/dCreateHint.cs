/*
 * Shows the hint text for the first chosen word, indexed by its id minus 13.
 */
using UnityEngine;

public class dCreateHint : MonoBehaviour
{
	[SerializeField]
	private UILabel hintLabel;
	[SerializeField]
	[Multiline]
	private string[] hintText;

	private void OnEnable ()
	{
		hintLabel.text=hintText[GameManager.Instance.selectWordID[0]-13];
	}
}
