/*
 * Shows or hides the overlay and its create effect. After a create or evolve, particles and a
 * sound play; then, after a one second delay, the white frame fades out over one second, the
 * overlay closes, and either the detail screen or the story talk opens.
 */
using UnityEngine;
using DG.Tweening;

public class LoadingManager : MonoBehaviour
{
	/*画面遷移用エフェクト(白)*/
	[SerializeField]
	private UISprite loadFrame;
	/*創造演出*/
	[SerializeField]
	private GameObject createEffect;

	public void LoadingActive()
	{
		gameObject.SetActive(true);
	}

	public void NotActive()
	{
		createEffect.SetActive(false);
		gameObject.SetActive(false);
	}

	public void CreateActive()
	{
		LoadingActive();
		createEffect.SetActive(true);
	}

	/// <summary>
	/// 創造(true)・進化(false)演出の後、ストーリーまたは詳細画面へ
	/// </summary>
	public void ShowCreateEffect(bool create)
	{
		GameManager gm = GameManager.Instance;
		if (create) {
			gm.CreatePartcle.Emit(20);
		} else {
			gm.FeatherPartcle.Emit(20);
		}
		gm.LevelUPSE();
		// The getter returns 1, so the fade always starts from full alpha.
		DOTween.To(() => 1f, (alpha) => loadFrame.alpha = alpha, 0f, 1f)
			.SetDelay(1f)
			.OnComplete(() => {
				NotActive();
				if (gm.tempID == 10) {
					/*エヴァンゼリンは詳細画面へ戻る*/
					gm.common.SetActive(true);
					gm.detailManager.myUI.SetActive(true);
					gm.detailManager.ShowUpdate(gm.clearFlag);
				} else {
					gm.storyManager.TalkStart();
				}
			});
	}
}
