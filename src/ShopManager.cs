/*
 * Each time the shop is enabled, owned counts are refreshed from consumeItems and ad readiness is
 * checked. UnityAds shows or hides the ad button, and an item tap stores its index in selectItem
 * before it opens the buy dialog.
 */
using UnityEngine;

public class ShopManager : ScreenManager
{
	/*ゲージ拡張・ストロークアップ・ぼっちプラス・広告削除・セット*/
	public UIButton[] nonConsumeBtns;
	[SerializeField]
	private UILabel[] itemCounts;
	/*動画広告ボタン*/
	[SerializeField]
	private GameObject adsBtn;

	private void OnEnable()
	{
		OnUpdateItemCount();
		GameManager.Instance.isReadyUnityAds();
	}

	public void OnUpdateItemCount()
	{
		for (int i = 0; i < itemCounts.Length; ++i) {
			itemCounts[i].text = string.Format("所持数 {0}コ", GameManager.Instance.consumeItems[i]);
		}
	}

	public void UnityAds(bool show)
	{
		adsBtn.SetActive(show);
	}

	/*アイテム購入ダイアログ*/
	public void OnItem(int num)
	{
		GameManager.Instance.selectItem = num;
		GameManager.Instance.dialogManager.ShowBuyConfirm();
	}
}
