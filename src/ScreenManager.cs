/*
 * Base screen: ShowScreen activates the object and then calls ShowComplete, which subclasses may
 * override; HideScreen only deactivates it.
 */
using UnityEngine;

public class ScreenManager : MonoBehaviour
{
	/*画面のUI*/
	public GameObject myUI;

	public void ShowScreen()
	{
		gameObject.SetActive(true);
		ShowComplete();
	}

	public void HideScreen()
	{
		gameObject.SetActive(false);
	}

	/*表示完了*/
	protected virtual void ShowComplete()
	{
	}
}
