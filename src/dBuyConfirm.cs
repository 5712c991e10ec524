/*
 * Buy-quantity dialog that reads GameManager.selectItem and starts the count at 1. The left and
 * right buttons step the count between 1 and 10, and each new count is written back to
 * selectItemBuyCount.
 */
using UnityEngine;

public class dBuyConfirm : MonoBehaviour
{
	[SerializeField]
	private int count;
	[SerializeField]
	private UISprite itemIcon;
	[SerializeField]
	private UILabel itemLabel;
	[SerializeField]
	private UILabel countLabel;
	[SerializeField]
	private UIButton LBtn;
	[SerializeField]
	private UIButton RBtn;
	
	private void OnEnable ()
	{
		int id = GameManager.Instance.selectItem;
		count=1;
		LBtn.isEnabled=false;
		// Item 5 cannot go above one, so its increase button starts disabled.
		RBtn.isEnabled=(id == 5 ? false : true);
		GameManager.Instance.selectItemBuyCount = 1;

		itemLabel.text=string.Format ("{0}", GameManager.Instance.getSelectItemName());
		itemIcon.spriteName=string.Format ("item_{0}", id);
		itemIcon.MakePixelPerfect ();
		ShowUpdate();
	}

	private void ShowUpdate()
	{
		GameManager.Instance.selectItemBuyCount = count;
		// The BP shown is getItemValue for the item and is not multiplied by count here.
		countLabel.text=string.Format ("{0}コ {1}BP", count, GameManager.Instance.getItemValue(GameManager.Instance.selectItem));
	}

	public void OnLeft ()
	{
		count--;
		LBtn.isEnabled=(count == 1 ? false : true);
		RBtn.isEnabled=true;
		ShowUpdate();
	}

	public void OnRight ()
	{
		count++;
		LBtn.isEnabled=true;
		RBtn.isEnabled=(count == 10 ? false : true);
		ShowUpdate();
	}
}
