/*
 * Counts down from five once a second, then shows an ad and closes the dialog. OnShow can trigger
 * this early, and showFlag stops a second show after OnClose.
 */
using UnityEngine;

public class dUnityAds : MonoBehaviour
{
	[SerializeField]
	private bool showFlag;
	[SerializeField]
	private int count;
	[SerializeField]
	private UILabel label;

	private void OnEnable ()
	{
		showFlag=true;
		count=5;
		label.text=count.ToString();
		InvokeRepeating("CountDown", 1.0f, 1.0f);
	}

	/// <summary>
	/// Stops the timer if the dialog hides mid-countdown.
	/// </summary>
	private void OnDisable()
	{
		CancelInvoke ("CountDown");
	}

	private void CountDown()
	{
		count--;
		label.text=count.ToString();
		if(count == 0){
			CancelInvoke ("CountDown");
			OnShow();
		}
	}
	
	public void OnShow ()
	{
		CancelInvoke ("CountDown");
		if(showFlag){
			GameManager.Instance.ShowUnityAds();
			OnClose ();
		}
	}
	
	public void OnClose()
	{
		showFlag=false;
		GameManager.Instance.dialogManager.OnCloseDialog();
	}
}
