/*
 * Drives a character detail screen: it reads the selected character and stage from GameManager,
 * tweens a fill gauge to that character's LP percent with DOTween and shows the value as five
 * digit sprites. While the gauge moves, each update compares it with the next threshold from
 * getNextP and calls addStoryAnLock when the threshold is reached. Dragging on the tap box spends
 * stroke points through useStroke, sets the gauge directly and shows a random talk balloon every
 * fifth interval. Gifting an item shows a balloon, a motion and particles. ID 10 instead gets an
 * EP gauge with a rank mark. ShowUpdate must run before the gauge methods, because it sets the
 * tempID and tempStage they index by.
 */
using UnityEngine;
using DG.Tweening;

public class DetailManager : ScreenManager {

	/// <summary>
	/// Last LP percent read from GameManager; UpdateNum only unlocks stories while this is above
	/// zero.
	/// </summary>
	[SerializeField]	float tempLP;
	/// <summary>
	/// Gauge value at which the next story unlock fires; getNextP returns 2 when a table has no
	/// more entries, which is above the full gauge value of 1.
	/// </summary>
	[SerializeField]    float nextP;
	/// <summary>
	/// Thresholds per stage, indexed by the character's unlock count; stage 1 reads with an offset
	/// of 2 and stage 2 with an offset of 5.
	/// </summary>
	[SerializeField]    float[] anLockPercent1;
	[SerializeField]    float[] anLockPercent2;
	[SerializeField]    float[] anLockPercent3;
	[SerializeField]	int tempID;
	[SerializeField]	int tempStage;
	/// <summary>
	/// -1 marks that ChangeEveRank has not run yet, so its first call loads the EP gauge without a
	/// tween.
	/// </summary>
	[SerializeField]	int tempRank = -1;
	[SerializeField]	int animeNum;
	/// <summary>
	/// Counts down upTime intervals of stroking; at zero a talk balloon shows and the count
	/// restarts at 5.
	/// </summary>
	[SerializeField]	int strokeCount = 5;
	/// <summary>
	/// Once set, UpdateComplete no longer shows the LP max dialog; NormalMode presets it when LP is
	/// already full.
	/// </summary>
	[SerializeField]    bool maxFlag;
	/// <summary>
	/// True while a balloon is animating; gift closing, character change, item and stroke talk are
	/// ignored meanwhile.
	/// </summary>
	[SerializeField]    bool notTapFlag;
	/// <summary>
	/// Five digit sprites: the digit before the decimal point and the four after it.
	/// </summary>
	[SerializeField]    UISprite[] percentNums;
	[SerializeField]    UISprite[] ePercentNums;
	[SerializeField]    string balloonText;
	[SerializeField]    UILabel balloonLabel;
	[SerializeField]    UILabel profileLabel;
	[SerializeField]    GameObject rankFrame;
	[SerializeField]    GameObject complete;
	[SerializeField]    GameObject closeBtn;
	[SerializeField]    UIButton changeBtn;
	[SerializeField]    UIButton itemBtn;
	[SerializeField]    UISprite LVGauge;
	[SerializeField]    UISprite eLVGauge;
	[SerializeField]    UISprite mark;
	[SerializeField]    UISprite charaBalloon;
	[SerializeField]    GameObject[] Lines;
	[SerializeField]    GameObject normalUI;
	[SerializeField]    GameObject scaleUI;
	[SerializeField]    GameObject animeBtns;
	[SerializeField]    GameObject DetailButtons;
	[SerializeField]    GameObject LoveUP;
	[SerializeField]    GameObject Profile;
	[SerializeField]    GameObject EveFrame;
	[SerializeField]    Food[] foods;
	[SerializeField]    TapTalk[] talks;
	[SerializeField]    BoxCollider tapBox;
	/// <summary>
	/// True from an OnDragStart that had stroke points until OnDragEnd.
	/// </summary>
	[SerializeField]    bool strokeFlag;
	[SerializeField]    Camera mainCamera;
	[SerializeField]    Transform finger;
	[SerializeField]	float upTime;
	/// <summary>
	/// Drag seconds accumulated toward the next upTime interval.
	/// </summary>
	[SerializeField]	float strokeTime;
	[SerializeField] [Multiline]    string[] profiles1;
	[SerializeField] [Multiline]    string[] profiles2;
	[SerializeField] [Multiline]    string[] profiles3;
	[SerializeField]    ParticleSystem rankPartcle;
	[SerializeField]    ParticleSystem lpupPartcle;

	// Use this for initialization
	void Start () {
		ChangeEveRank();
	}

	/// <summary>
	/// An active drag is ended first so LP is saved and the finger is hidden. Killing the LPUP
	/// tween stops its callbacks while hidden. Resetting the gauge and digits to zero makes the
	/// next show animate from empty. Lines uses the stage of the previous show.
	/// </summary>
	void OnDisable(){
		if(strokeFlag){
			OnDragEnd();
		}
		complete.SetActive(false);
		DOTween.Kill("LPUP");
		tempLP = 0;
		LVGauge.fillAmount = 0;
		Lines[tempStage].SetActive(false);
		LoveUP.SetActive(true);
		Profile.SetActive(false);
		EveFrame.SetActive(false);
		percentNums[0].spriteName = "num_0";
		percentNums[1].spriteName = "num_0";
		percentNums[2].spriteName = "num_0";
		percentNums[3].spriteName = "num_0";
		percentNums[4].spriteName = "num_0";
	}

	/// <summary>
	/// The old stage's line is hidden before tempStage is reloaded, so it goes away even when the
	/// stage changes.
	/// </summary>
	public void ShowUpdate(bool clear){
		Lines[tempStage].SetActive(false);
		strokeCount = 5;
		tempID = SingletonMonoBehaviourFast<GameManager>.Instance.selectCharaID;
		tempStage = SingletonMonoBehaviourFast<GameManager>.Instance.tempStage;
		// With clear, every character goes to NormalMode and only ID 10 gets a disabled change
		// button; otherwise the tutorial is advanced and ID 10 uses EveMode.
		if(clear){
			rankFrame.SetActive(true);
			if(tempID != 10){
				changeBtn.isEnabled = true;
			}else{
				changeBtn.isEnabled = false;
			}
			NormalMode();
		}else{
			if(SingletonMonoBehaviourFast<GameManager>.Instance.TutorialFlag){
				if(tempStage == 0){
					SingletonMonoBehaviourFast<GameManager>.Instance.tutorialManager.continueTutorial();
				}else{
					SingletonMonoBehaviourFast<GameManager>.Instance.tutorialManager.evoEnd();
				}
			}

			if(tempID == 10){
				Debug.Log("EVE");
				EveMode();
			}else{
				Debug.Log("OTHER CHARACTERS");
				Lines[tempStage].SetActive(true);
				NormalMode();
			}
		}
	}

	/// <summary>
	/// nextP is computed before the tween starts so the first UpdateNum compares against the right
	/// threshold.
	/// </summary>
	void NormalMode(){

		tapBox.enabled = true;
		EveFrame.SetActive(false);
		LoveUP.SetActive(true);
		Profile.SetActive(false);
		DetailButtons.SetActive(true);
		nextP = getNextP();
		tempLP = SingletonMonoBehaviourFast<GameManager>.Instance.getSelectCharaLPPercent();

		maxFlag = tempLP >= 1 ? true : false;

		StartLPUPdate();
	}

	void EveMode(){
		// With the tap box off, stroking can't start, and no LP tween runs in this mode.
		tapBox.enabled = false;
		EveFrame.SetActive(true);
		LoveUP.SetActive(false);
		Profile.SetActive(false);
		DetailButtons.SetActive(false);
		nextP = getNextP();
	}

	/// <summary>
	/// The complete marker stays visible only if it already was and LP is still at least 1. The
	/// tween runs from the current fill to the LP percent over one second, with UpdateParam each
	/// frame and UpdateComplete at the end. Its ID lets OnDisable kill it.
	/// </summary>
	public void StartLPUPdate(){
		Debug.Log("StartLPUPdate");
		tempLP = SingletonMonoBehaviourFast<GameManager>.Instance.getSelectCharaLPPercent();
		complete.SetActive(complete.activeSelf && tempLP >= 1 ? true : false);
		DOTween.To(()=>LVGauge.fillAmount,(p)=>LVGauge.fillAmount=p,SingletonMonoBehaviourFast<GameManager>.Instance.getSelectCharaLPPercent(),1)
			.OnUpdate(UpdateParam)
				.OnComplete(UpdateComplete)
				.SetId("LPUP");
	}

	/// <summary>
	/// addEP runs first, so the tween targets the new EP; eUpdateComplete handles a rank up.
	/// </summary>
	public void StartELPUPdate(){
		Debug.Log("StartELPUPdate");
		SingletonMonoBehaviourFast<GameManager>.Instance.addEP();
		DOTween.To(()=>eLVGauge.fillAmount,(p)=>eLVGauge.fillAmount=p,SingletonMonoBehaviourFast<GameManager>.Instance.getEP(),1)
			.OnUpdate(eUpdateParam)
				.OnComplete(eUpdateComplete);
	}

	/// <summary>
	/// Example: at stage 1 with anLock 3 it returns anLockPercent2[1], and if that array has one
	/// entry, 1 &gt; 1 fails and it returns 2. For ID 10 it returns 2 at stage 0 or at 105 read or
	/// more, else 1.
	/// </summary>
	private float getNextP(){
		int anLock = SingletonMonoBehaviourFast<GameManager>.Instance.anLockStoryArray[tempID];
		Debug.Log("getNextP anLock : " + anLock);
		if(tempID != 10){
			switch(tempStage){
			case 0:
				return anLockPercent1.Length > anLock ? anLockPercent1[anLock] : 2;
			case 1:
				return anLockPercent2.Length > anLock - 2 ? anLockPercent2[anLock - 2] : 2;
			case 2:
				return anLockPercent3.Length > anLock - 5 ? anLockPercent3[anLock - 5] : 2;
			default:
				return 0;
			}
		}else{
			return tempStage == 0 || SingletonMonoBehaviourFast<GameManager>.Instance.alreadyReadCount >= 105 ? 2 : 1;
		}

	}

	private void UpdateParam(){
		UpdateNum(LVGauge.fillAmount);
	}

	private void eUpdateParam(){
		eUpdateNum(eLVGauge.fillAmount.ToString("F3"));
	}

	/// <summary>
	/// "F5" turns 0.4567 into "0.45670"; index 1 is the point, so the sprites become 0,4,5,6,7, and
	/// 1 gives 1,0,0,0,0. Only one unlock happens per call, so a jump past two thresholds unlocks
	/// the second on the next update.
	/// </summary>
	public void UpdateNum(float lp){
		string s = lp.ToString("F5");
		percentNums[0].spriteName = "num_" + s[0];
		percentNums[1].spriteName = "num_" + s[2];
		percentNums[2].spriteName = "num_" + s[3];
		percentNums[3].spriteName = "num_" + s[4];
		percentNums[4].spriteName = "num_" + s[5];
		if(tempLP > 0 && nextP <= lp){
			SingletonMonoBehaviourFast<GameManager>.Instance.addStoryAnLock(tempID);
			nextP = getNextP();
		}
	}

	/// <summary>
	/// Expects an "F3" string such as "0.372", giving the sprites 0,3,7.
	/// </summary>
	public void eUpdateNum(string num){
		ePercentNums[0].spriteName = "num_" + num[0];
		ePercentNums[1].spriteName = "num_" + num[2];
		ePercentNums[2].spriteName = "num_" + num[3];
	}

	private void UpdateComplete(){
		// Exact comparison with 1; the LP max dialog is skipped at stage 2, for ID 10 at stage 1
		// and during the tutorial.
		if(LVGauge.fillAmount == 1){
			complete.SetActive(true);
			if(!maxFlag){
				maxFlag = true;
				if(tempStage == 2){
					return;
				}
				if(tempID == 10 && tempStage == 1){
					return;
				}
				if(SingletonMonoBehaviourFast<GameManager>.Instance.TutorialFlag){
					return;
				}
				SingletonMonoBehaviourFast<GameManager>.Instance.dialogManager.ShowLPMax();
			}
		}
	}

	private void eUpdateComplete(){
		float p = SingletonMonoBehaviourFast<GameManager>.Instance.getEP();
		// At rank 3 nothing more happens; otherwise the rank goes up and the gauge and digits are
		// reloaded from the new EP without a tween.
		if(p >= 1 && tempRank != 3){
			SingletonMonoBehaviourFast<GameManager>.Instance.addEveRank();
			ChangeEveRank();
			eLVGauge.fillAmount = SingletonMonoBehaviourFast<GameManager>.Instance.getEP();
			eUpdateNum(eLVGauge.fillAmount.ToString("F3"));
		}
	}

	/// <summary>
	/// Rank 0 or an unchanged rank leaves the mark alone; otherwise particles fire and, for
	/// example, rank 2 sets the sprite "skill_02".
	/// </summary>
	private void ChangeEveRank(){
		int rank = SingletonMonoBehaviourFast<GameManager>.Instance.getEveRank();
		if(tempRank == -1){
			tempRank = 0;
			eLVGauge.fillAmount = SingletonMonoBehaviourFast<GameManager>.Instance.getEP();
			eUpdateNum(eLVGauge.fillAmount.ToString("F3"));
		}
		if(rank == 0 || tempRank == rank){
			return;
		}
		rankPartcle.Emit(10);
		tempRank = rank;
		mark.spriteName = "skill_0" + rank;
	}

	/// <summary>
	/// like picks the particle set and num indexes foods[tempID] motion and text. The balloon fades
	/// in over 0.5 s, then the motion plays and the text is tweened from empty over 0.8 s.
	/// notTapFlag blocks other taps until the text is done.
	/// </summary>
	public void OnGiftItem(int like,int num){
		notTapFlag = true;
		closeBtn.SetActive(true);
		charaBalloon.alpha = 0.01f;
		charaBalloon.gameObject.SetActive(true);
		balloonLabel.text = string.Empty;

		DOTween.To(()=>charaBalloon.alpha,(p)=>charaBalloon.alpha=p,1,0.5f).OnComplete(()=>{
			SingletonMonoBehaviourFast<GameManager>.Instance.OnAnimation(foods[tempID].motion[num]);
			DOTween.To(()=>string.Empty,(txt)=>balloonLabel.text=txt,foods[tempID].text[num],0.8f).SetEase(Ease.Linear).OnComplete(()=>{
				notTapFlag = false;
				switch(like){
				case 0:	//好きなconsta
					SingletonMonoBehaviourFast<GameManager>.Instance.GoodItemPartcle.Emit(3);
					SingletonMonoBehaviourFast<GameManager>.Instance.LPUPPartcle1.Emit(12);
					SingletonMonoBehaviourFast<GameManager>.Instance.LPUPPartcle2.Emit(8);
					break;
				case 1:	//normalConsta
					SingletonMonoBehaviourFast<GameManager>.Instance.LPUPPartcle1.Emit(10);
					SingletonMonoBehaviourFast<GameManager>.Instance.LPUPPartcle2.Emit(6);
					break;
				case 2:	//eveItem
					SingletonMonoBehaviourFast<GameManager>.Instance.BadItemPartcle.Emit(3);
					SingletonMonoBehaviourFast<GameManager>.Instance.LPUPPartcle1.Emit(5);
					SingletonMonoBehaviourFast<GameManager>.Instance.LPUPPartcle2.Emit(3);
					break;
				}
			});
		});
	}

	/// <summary>
	/// Ignored until the gift text finishes; then motion 1 plays, the balloon closes and the gauge
	/// tween reruns to the current LP percent.
	/// </summary>
	public void OnEndGiftItem(){
		if(notTapFlag){
			return;
		}
		SingletonMonoBehaviourFast<GameManager>.Instance.OnAnimation(1);
		charaBalloon.gameObject.SetActive(false);
		closeBtn.SetActive(false);
		StartLPUPdate();
	}

	public void OnChange(){
		if(notTapFlag || strokeFlag){
			return;
		}
		SingletonMonoBehaviourFast<GameManager>.Instance.OnChangeDetailCharacter();
	}

	/// <summary>
	/// Animation buttons show only above stage 0 and not for ID 10; the tap box is off so the
	/// scaled view can't be stroked.
	/// </summary>
	public void OnScaleUPChange(){
		tapBox.enabled = false;
		if(tempStage == 0 || tempID == 10){
			animeBtns.SetActive(false);
		}else{
			animeBtns.SetActive(true);
		}
		scaleUI.SetActive(true);
		normalUI.SetActive(false);
		SingletonMonoBehaviourFast<GameManager>.Instance.OnCharaScaleUP();
	}

	public void OnScaleDownChange(){
		tapBox.enabled = true;
		scaleUI.SetActive(false);
		normalUI.SetActive(true);
		SingletonMonoBehaviourFast<GameManager>.Instance.OnCharaScaleDown();
	}
	
	public void OnItem(){
		if(notTapFlag || strokeFlag){
			return;
		}
		SingletonMonoBehaviourFast<GameManager>.Instance.dialogManager.ShowSelectItem();
	}

	/// <summary>
	/// The array is chosen by stage and indexed by tempID; another stage leaves the label text
	/// unchanged. The collider is resized to fit the text.
	/// </summary>
	public void OnProfile(){
		LoveUP.SetActive(false);
		Profile.SetActive(true);
		switch(tempStage){
		case 0:
			profileLabel.text = profiles1[tempID];
			break;
		case 1:
			profileLabel.text = profiles2[tempID];
			break;
		case 2:
			profileLabel.text = profiles3[tempID];
			break;
		}
		profileLabel.autoResizeBoxCollider = true;
		profileLabel.ResizeCollider();
	}

	public void OnLPUP(){
		LoveUP.SetActive(true);
		Profile.SetActive(false);
	}

	/// <summary>
	/// Starts a stroke only when GameManager has stroke points left.
	/// </summary>
	void OnDragStart(){
		if(SingletonMonoBehaviourFast<GameManager>.Instance.strokePoint > 0){
			Debug.Log("OnDragStart");
			strokeFlag = true;
			finger.gameObject.SetActive(true);
			SingletonMonoBehaviourFast<GameManager>.Instance.OnSmile(true);
		}
	}

	/// <summary>
	/// Each frame while the button is held, the finger follows the pointer and the frame time is
	/// spent through useStroke, whose LP is set straight on the gauge.
	/// </summary>
	void OnDrag(){
		if(strokeFlag){
			if(Input.GetMouseButton(0)){
				finger.position = mainCamera.ScreenToWorldPoint(Input.mousePosition);
				float t = Time.deltaTime;
				strokeTime += t;
				float lp = SingletonMonoBehaviourFast<GameManager>.Instance.useStroke(t);
				UpdateNum(lp);
				LVGauge.fillAmount = lp;
				if(!maxFlag){
					UpdateComplete();
				}
				// With no points left the tutorial is notified and the drag ends; otherwise every
				// upTime seconds there are a sound, particles and a fresh tempLP. Every fifth
				// interval shows a talk unless a balloon is already open, and the count resets
				// either way.
				if(SingletonMonoBehaviourFast<GameManager>.Instance.strokePoint <= 0){
					if(SingletonMonoBehaviourFast<GameManager>.Instance.TutorialFlag){
						SingletonMonoBehaviourFast<GameManager>.Instance.tutorialManager.strokeEnd();
					}
					OnDragEnd();
				}else{
					if(strokeTime >= upTime){
						strokeTime = 0;
						SingletonMonoBehaviourFast<GameManager>.Instance.LPUPSE();
						SingletonMonoBehaviourFast<GameManager>.Instance.LPUPPartcle1.Emit(8);
						SingletonMonoBehaviourFast<GameManager>.Instance.LPUPPartcle2.Emit(6);
						lpupPartcle.Emit(10);
						tempLP = SingletonMonoBehaviourFast<GameManager>.Instance.getSelectCharaLPPercent();
						strokeCount -= 1;
						if(strokeCount == 0){
							strokeCount = 5;
							if(notTapFlag){
								return;
							}
							OnStrokeTalk();
						}
					}
				}

			}
		}
	}
	
	/// <summary>
	/// The guard makes a second call from OnDisable or a repeated drag end do nothing; LP is saved
	/// once per stroke.
	/// </summary>
	void OnDragEnd(){
		if(!strokeFlag){
			return;
		}
		Debug.Log("OnDragEnd");
		strokeTime = 0;
		strokeFlag = false;
		finger.gameObject.SetActive(false);
		SingletonMonoBehaviourFast<GameManager>.Instance.OnSmile(false);
		SingletonMonoBehaviourFast<GameManager>.Instance.saveCharacterLP();
	}

	/// <summary>
	/// Stage 0 always uses motion 0; stages 1 and 2 use one random index for both text and motion,
	/// so those arrays must be the same length. HideBalloon runs one second after the text finishes
	/// and clears notTapFlag.
	/// </summary>
	private void OnStrokeTalk(){
		notTapFlag = true;
		switch(tempStage){
		case 0:
			balloonText = talks[tempID].talkStage1[Random.Range(0,talks[tempID].talkStage1.Length)];
			animeNum = 0;
			break;
		case 1:
			int num = Random.Range(0,talks[tempID].talkStage2.Length);
			balloonText = talks[tempID].talkStage2[num];
			animeNum = talks[tempID].motionStage2[num];
			break;
		case 2:
			int num2 = Random.Range(0,talks[tempID].talkStage3.Length);
			balloonText = talks[tempID].talkStage3[num2];
			animeNum = talks[tempID].motionStage3[num2];
			break;
		}
		balloonLabel.text = string.Empty;
		charaBalloon.alpha = 0.01f;
		charaBalloon.gameObject.SetActive(true);
		SingletonMonoBehaviourFast<GameManager>.Instance.OnAnimation(animeNum);
		DOTween.To(()=>charaBalloon.alpha,(p)=>charaBalloon.alpha=p,1,0.5f).OnComplete(()=>{
			DOTween.To(()=>string.Empty,(txt)=>balloonLabel.text=txt,balloonText,0.8f).SetEase(Ease.Linear).OnComplete(()=>{
				Invoke("HideBalloon",1);
			});			
		});
	}

	void HideBalloon(){
		notTapFlag = false;
		charaBalloon.gameObject.SetActive(false);
	}
}
