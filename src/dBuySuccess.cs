/*
 * After a purchase, shows the selected item's name and icon, plus how many are now held, read from
 * consumeItems at selectItem.
 */
using UnityEngine;

public class dBuySuccess : MonoBehaviour
{
	[SerializeField]
	private UISprite itemIcon;
	[SerializeField]
	private UILabel itemLabel;
	[SerializeField]
	private UILabel countLabel;
	
	private void OnEnable ()
	{
		int id = GameManager.Instance.selectItem;
		itemLabel.text=GameManager.Instance.getSelectItemName();
		countLabel.text=string.Format ("所持数 {0}コ", GameManager.Instance.consumeItems[id]);
		itemIcon.spriteName=string.Format ("item_{0}", id);
		itemIcon.MakePixelPerfect ();
	}
}
