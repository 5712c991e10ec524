/*
 * Buys productIds[num] through Store and, only when paid, grants the matching GameManager item;
 * index 4 grants the first three together, and a failed payment is only logged.
 */
using UnityEngine;

public class PurcharseManager : MonoBehaviour
{
	/*非消費アイテムのプロダクトID*/
	[SerializeField]
	private string[] productIds;

	public void OnBuy(int num)
	{
		Store.Purchase(productIds[num], (paid) => {
			if (!paid) {
				Debug.Log("Purchase failed : " + productIds[num]);
				return;
			}
			GameManager gm = GameManager.Instance;
			switch (num) {
			case 0:
				gm.OnBuyNonConsume1();
				break;
			case 1:
				gm.OnBuyNonConsume2();
				break;
			case 2:
				gm.OnBuyNonConsume3();
				break;
			case 3:
				gm.OnBuyNonConsume4();
				break;
			case 4:
				gm.OnBuyNonConsume1();
				gm.OnBuyNonConsume2();
				gm.OnBuyNonConsume3();
				break;
			}
		});
	}
}
