/*
 * Reveals hearts one per call, gives all of them the bottiSprite look at once, and hides a tapped
 * heart before telling GameManager its position.
 */
using UnityEngine;

public class HartManager : MonoBehaviour
{
	[SerializeField]
	private UISprite[] harts;
	/*ぼっちプラスの見た目*/
	[SerializeField]
	private string bottiSprite;

	/*ハートを一つ追加*/
	public void showHart()
	{
		// The first hidden heart in array order is shown; if none is hidden, nothing happens.
		foreach (UISprite hart in harts) {
			if (!hart.gameObject.activeSelf) {
				hart.gameObject.SetActive(true);
				return;
			}
		}
	}

	public void changeHart()
	{
		foreach (UISprite hart in harts) {
			hart.spriteName = bottiSprite;
		}
	}

	/*ハートをタップ*/
	public void OnHart()
	{
		GameObject hart = UIButton.current.gameObject;
		hart.SetActive(false);
		GameManager.Instance.getHart();
		GameManager.Instance.OnBPParticle(hart.transform.position);
	}
}
