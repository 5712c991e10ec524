/*
 * Acts as the game's singleton hub. It loads and saves progress in PlayerPrefs, routes screen
 * changes to per-screen managers, and runs a repeating timer that refills the stroke gauge, spawns
 * hearts, pops home balloons and counts down the rewarded-ad cooldown. It also stages character
 * show, hide and evolution sequences with coroutines and DOTween fades over a white frame. Awake
 * must load saved data before it builds the per-stage love arrays and reapplies owned upgrades,
 * and Start then rebuilds home characters and story buttons from that data. tempID and tempStage
 * name the character and 0-based stage currently on screen, and many coroutines and methods read
 * them.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using NendUnityPlugin.AD;
using UnityEngine.Advertisements;
using System.IO;
/// <summary>
/// One instance of this component holds the game state; code in this class also reaches it through
/// SingletonMonoBehaviourFast&lt;GameManager&gt;.Instance.
/// </summary>
public class GameManager : SingletonMonoBehaviourFast<GameManager>
{
		/*ゲームアドレス定数*/
		[SerializeField]
		private string URL_ANDROID;
		[SerializeField]
		private string	URL_IOS;

		/*広告定数*/
		[SerializeField]
		private string	UNITYADS_ANDROID;
		[SerializeField]
		private string	UNITYADS_IOS;

		/*各フラグ*/
		[SerializeField]
		public bool TutorialFlag;
		/// <summary>
		/// Set by GameClear and saved; once true, GameClear returns early, and the value is passed
		/// to detailManager.ShowUpdate whenever the detail view refreshes.
		/// </summary>
		[SerializeField]
		public bool clearFlag;
		/// <summary>
		/// Guards SetTimeStamp so that a pause followed by a quit records only one stamp;
		/// GetTimeStamp clears it when it consumes the stamp.
		/// </summary>
		[SerializeField]
		public bool timeStampFlag;

		/// <summary>
		/// Two entries, one per ending, loaded from PlayerPrefsEnding0 and PlayerPrefsEnding1; they
		/// drive the story screen's ending buttons and the balloon check in OnConfirmReadCount.
		/// </summary>
		[SerializeField]
		private	bool[]	endings;
		/// <summary>
		/// Sound and push preferences default to on when no saved value exists; the toggle methods
		/// flip them and store 1 or 0.
		/// </summary>
		public bool bgmFlag;
		public bool seFlag;
		public bool pushFlag;

		/*デバッグ用オプション*/
		public bool resetFlag;
		/// <summary>
		/// Both default to 1 in PlayerPrefs, meaning the screen's first-visit dialog is still
		/// pending; ShowShop and ShowCreate clear them once, outside the tutorial.
		/// </summary>
		public bool initShop;
		public bool initCreate;

		/*画面外ポジション*/
		public float X_L;
		public float X_R;
		public float Y_T;
		public float Y_B;

		/*ラブ度エフェクトの移動先*/
		public Transform hartTarget;
		/*ゲーム内通貨(枯渇免)*/
		public int	currency_free;

		/*ゲージ回復残り時間*/
		[SerializeField]
		private int	adsTime;

		/*最大ストロークポイント*/
		[SerializeField]
		private float			maxStrokePoint;
		/*ストロークポイント上昇量*/
		[SerializeField]
		private float			sUP;
		/*現在のストロークポイント*/
		public float strokePoint;
		/*既読テキスト数*/
		public float	notYetReadCount ;			//未読
		/// <summary>
		/// Read counters are not written to PlayerPrefs in this class; OnConfirmReadCount moves one
		/// from unread to read and compares the read count with 103.
		/// </summary>
		public float	alreadyReadCount ;		//既読
		/*現在選択中のキャラID*/
		public int	selectCharaID;
		/*現在選択中の創造可能ワード・アイテム*/
		public int		selectItem;
		/*現在選択中の創造可能ワード・アイテム 引換数*/
		public int		selectItemBuyCount;
		/*ゲージ拡張*/
		public bool gaugeUP;
		/*ストローク増加量アップ*/
		public bool strokeUP;
		/*ラブ度獲得増加量アップ*/
		public bool bottiPlus;
		/*広告削除*/
		public bool adDeleteFlag;

		/*消費アイテム数の配列*/
		public int[]	consumeItems;
		/*消費アイテム引換数*/
		public int[]	consumeBuyCount;

		/*選択中の創造可能ワードIDリスト*/
		public int[]	selectWordID;
		/*創造可能ワード(1～5,11)ID解除リスト*/
		[SerializeField]
		public int[]	anLockStoryArray;
		/*キャラクター進化状態リスト*/
		[SerializeField]
		public int[]	charaStageArray;

		/*創造数*/
		[SerializeField]
		public int	createCount;
		/*創造配列(インデックス:ストーリーのid値入り)*/
		[SerializeField]
		public int[]	createNumArray;
		/*創造配列(インデックス:創造した順番)*/
		[SerializeField]
		public int[]	createIdArray;

		/*エヴァランク 現在3が最高*/
		[SerializeField]
		private	int		eveRank;
		/*プレイヤーが選んだEDの数値*/
		[SerializeField]
		private int		selectEnd;
		
		/// <summary>
		/// Fraction from 0 to 1, raised by 0.05 per addEP call, so 20 calls fill it; addEveRank
		/// resets it to 0 unless the new rank is 3.
		/// </summary>
		[SerializeField]
		private float			EP;

		/*LP解除に必要な%数の配列*/
		[SerializeField]
		private float[]	tStoryPercents;

		/// <summary>
		/// Per-stage love fractions indexed by character ID, 11 entries each, replaced in
		/// GetPlayerPrefs by the saved arrays; Awake then puts the same array objects into
		/// LPArrays, so writes through LPArrays change these arrays too.
		/// </summary>
		[SerializeField]
		private float[]	LPArray1;
		[SerializeField]
		private float[]	LPArray2;
		[SerializeField]
		private float[]	LPArray3;
		/// <summary>
		/// Indexed by character ID; each likes entry for an item is 0, 1 or 2, which
		/// useSelectConsumeItem turns into a 1.5, 1 or 0.5 multiplier.
		/// </summary>
		[SerializeField]
		private Like[]	foodLikes;
		/// <summary>
		/// Per character, talk and motion lines for each stage; index 0 of each list is the
		/// balloon-triggered line, and normal taps pick from index 1 upward.
		/// </summary>
		[SerializeField]
		public TapTalk[]	tapTalks;
		[SerializeField]
		public string[]	words;

		[SerializeField]
		public	string[]	names;
		
		/*消費アイテム情報*/
		[SerializeField]
		public string[]	itemName;
		/// <summary>
		/// Base price per consumable; getItemValue multiplies it by the chosen quantity, except for
		/// item 5, whose price grows by 30 per earlier purchase.
		/// </summary>
		[SerializeField]
		private int[]	itemValue;
		[SerializeField]
		private float[]	itemEffect;

		/*創造時の価格*/
		[SerializeField]
		public int	createValue;

		/*ラブ度増減値*/
		[SerializeField]
		private int	hartPoint;

		/// <summary>
		/// Entered in the inspector as divisors and replaced in Awake by their reciprocals. Created
		/// characters index these by creation order, and character 10 uses index 10.
		/// </summary>
		[SerializeField]
		private float[]	riseLPArray1;
		[SerializeField]
		private float[]	riseLPArray2;
		[SerializeField]
		private float[]	riseLPArray3;

		/*ゲーム内通貨ラベル*/
		[SerializeField]
		private UILabel	cFreeLabel;

		/*UIS-ストロークゲージ_1*/
		[SerializeField]
		private UISprite	strokeGauge;
		/*UIS-ストロークゲージフレーム*/
		[SerializeField]
		private UISprite	strokeIcon;

		/*ストローク回復時間*/
		[SerializeField]
		private float strokeRecoveryTime;

		/*現在表示中のドキドキカノ吹き出し用残り時間*/
		[SerializeField]
		private float balloonTime;
		/*残り時間修正用*/
		[SerializeField]
		private float balloonTimeFix;
		/*ドキドキカノ吹き出し表示数*/
		[SerializeField]
		private int	balloonCount;

		/*現在の画面*/
		[SerializeField]
		private MyScreen myScreen;
		/*一時保存用*/
		[SerializeField]
		private MyScreen tempScreen;

		/*画面移動不可能フラグ*/
		[SerializeField]
		public bool	scMoveLock;

		[SerializeField]
		public DialogManager	dialogManager;
		[SerializeField]
		public LoadingManager loadManager;
		/*画面遷移用エフェクト(白)*/
		[SerializeField]
		private UISprite loadFrameSP;

		/*シーン名が格納されている配列*/
		public ScreenManager[]	scManagers;
		/*共通オブジェクト*/
		public GameObject common;
		public GameObject menu;
		public TutorialManager	tutorialManager;
		public HomeManager	homeManager;
		public StoryManager	storyManager;
		public CreateManager	createManager;
		public SelectManager	selectManager;
		public DetailManager	detailManager;
		public ShopManager	shopManager;
		/// <summary>
		/// Three heart spawners, indexed 0 to 2; the stroke timer, sleep recovery and the tutorial
		/// call showHart on them.
		/// </summary>
		public HartManager[]	hartManager;
		public PurcharseManager purcharManager;
		[SerializeField]
		private GameObject	settingBtn;
		/// <summary>
		/// Unread-story badge, shown while notYetReadCount is not zero.
		/// </summary>
		[SerializeField]
		private GameObject	newSP;
		/*ボタン*/
		[SerializeField]
		private UIButton	tempBtn;

		/*フッターのポイント装飾表示中の種類*/
		[SerializeField]
		private MyPt	myPt;

		/*フッター背景スプライト*/
		[SerializeField]
		private SpriteRenderer	ptSPR_L;
		[SerializeField]
		private SpriteRenderer	ptSPR_R;

		/*フッター背景スプライト格納用*/
		[SerializeField]
		private Sprite[]	ptSP;
		/// <summary>
		/// Sprites for character 10, one per displayed stage; that character is a single object
		/// whose image is swapped instead of picking a child per stage.
		/// </summary>
		[SerializeField]
		private Sprite[]	eveSP;

		/*ラブ度エフェクト*/
		[SerializeField]
		public Pool		hartEffectPool;
		
		/*背景*/
		[SerializeField]
		private	Transform	background;
		/*キャラクター親*/
		[SerializeField]
		private	Transform	charaParent;

		/*吹き出し用UIS*/
		[SerializeField]
		private UISprite	balloon;
		/*吹き出し用UIラベル*/
		[SerializeField]
		private UILabel	balloonLabel;
		/*タッチ吹き出し内容取得用*/
		[SerializeField]
		private	string	balloonText;
		/*ラブ度加算フラグ*/
		[SerializeField]
		private bool	addBalloonFlag;

		/*アニメ格納用*/
		[SerializeField]
		private int	animeNum;

		/*カノジョ*/
		[SerializeField]
		private	GameObject	selectChara;
		/*カノジョの一時保存ポジション*/
		private Vector3	defPosi;
		/*カノジョのアニメーター*/
		[SerializeField]
		private Animator	selectCharaAnimator;
		/*フェードアウトフラグ*/
		[SerializeField]
		private bool		fadeFlag;
		/*マテリアル*/
		[SerializeField]
		private	Material	charaMaterial;

		/*キャラのアニメ待機ハッシュ値*/
		[SerializeField]
		private int	waitState;
		/*一時保存用ハッシュ値*/
		[SerializeField]
		private int	tempTrigger;

		/*一時保存用キャラID*/
		[SerializeField]
		public int	tempID;
		/*一時保存用キャラ進化段階*/
		[SerializeField]
		public int	tempStage;
		/*ラブ度増減値*/
		[SerializeField]
		private float		tempRiseLP;

		/*サウンド再生状態*/
		[SerializeField]
		public	PlayAudio	playAudio;
		/*背景音楽用オーディオソース*/
		[SerializeField]
		private AudioSource	audioBGM;
		/*効果音用オーディオソース*/
		[SerializeField]
		private AudioSource	audioSE;
		/*背景音楽音源*/
		[SerializeField]
		private AudioClip[]	clipBGM;

		/*タッチ成功効果音*/
		[SerializeField]
		private AudioClip	showSE;
		/*アイテム・ボス倒した時効果音*/
		[SerializeField]
		private AudioClip	levelUPSE;
		/*HGゲット*/
		[SerializeField]
		private AudioClip	goodSE;
		/*バッドステータス*/
		[SerializeField]
		private AudioClip	badSE;
		/*ぼっち用*/
		[SerializeField]
		private AudioClip	bottiSE;
		/*ラブ度*/
		[SerializeField]
		private AudioClip	lpupSE;

		/*メインカメラ*/
		[SerializeField]
		private	Camera	mainCamera;
		/*パーティクル関連トランスフォーム*/
		[SerializeField]
		private	Transform	tapPartcleTrans;
		[SerializeField]
		private	Transform	BPPartcleTrans;

		/*パーティクルシステム*/
		[SerializeField]
		public	ParticleSystem	tapPartcle;
		[SerializeField]
		public ParticleSystem	BPPartcle;
		[SerializeField]
		public ParticleSystem	BadItemPartcle;
		[SerializeField]
		public ParticleSystem	GoodItemPartcle;
		[SerializeField]
		public ParticleSystem	LPUPPartcle1;
		[SerializeField]
		public ParticleSystem	LPUPPartcle2;
		[SerializeField]
		public ParticleSystem	FeatherPartcle;
		[SerializeField]
		public ParticleSystem	CreatePartcle;

		/*キャラクター名配列*/
		[SerializeField]
		private	string[]	defName;
		/*NendAd広告*/
		[SerializeField]
		private NendAdBanner banner;

	/// <summary>
	/// One row of 11 read flags per character ID, loaded from PlayerPrefsStoryRS0 to
	/// PlayerPrefsStoryRS10 and updated by OnSelectStoryReadComp.
	/// </summary>
	[SerializeField]
	public bool[][]			RSArrays = new bool[11][];

	/*LP*/
	[SerializeField]
	private float[][]		LPArrays = new float[3][];
	/*LP*/
	[SerializeField]
	private float[][]		riseLPArrays = new float[3][];

	/*アニメ用トリガー*/
	[SerializeField]
	private string[]		AnimeTriggers = {
		string.Empty,
		"wait",
		"talk",
		"neck",
		"question",
		"doya",
		"joy",
		"smile"
	};
	/// <summary>
	/// Ordinals index scManagers in ShowScreen, so that array must hold the screen managers in this
	/// order.
	/// </summary>
	public enum MyScreen
	{
		home,
		story,
		create,
		select,
		detail,
		shop,
		setting,
		none
	}
	
	/// <summary>
	/// Footer decoration; ordinals 0 and 1 index ptSP, and none, ordinal 2, maps to ptSP[2].
	/// </summary>
	public enum MyPt
	{
		blue,
		red,
		none
	}
	
	/// <summary>
	/// Ordinals 0 to 5 index clipBGM in ChangeBGM; stop pauses the BGM source instead of loading a
	/// clip.
	/// </summary>
	public enum PlayAudio
	{
		bgmOP,
		bgm1,
		bgm2,
		bgm3,
		bgm4,
		bgmED2,
		stop
	}
	
	protected override void Awake()
	{
		Debug.Log ("GameManager : Awake");
		// With this debug option, wiping every key makes GetPlayerPrefs treat the run as a first
		// launch.
		if (resetFlag) {
			/*全初期化*/
			PlayerPrefs.DeleteAll();
		}

		/*保存用データ取得*/
		GetPlayerPrefs();

		// Turns inspector divisors into per-unit gains: an entry of 200 becomes 0.005, so 200
		// units passed to addSelectCharacterLP fill the love gauge from 0 to 1.
		for (int i = 0; i < riseLPArray1.Length; ++i) {
			riseLPArray1[i] = 1 / riseLPArray1[i];
		}
		for (int i = 0; i < riseLPArray2.Length; ++i) {
			riseLPArray2[i] = 1 / riseLPArray2[i];
		}
		for (int i = 0; i < riseLPArray3.Length; ++i) {
			riseLPArray3[i] = 1 / riseLPArray3[i];
		}
		// Stage-indexed views; they must be built after GetPlayerPrefs, which replaces LPArray1 to
		// LPArray3 with the saved arrays.
		riseLPArrays[0] = riseLPArray1;
		riseLPArrays[1] = riseLPArray2;
		riseLPArrays [2] = riseLPArray3;

		LPArrays[0]		= LPArray1	;
		LPArrays[1]		= LPArray2	;
		LPArrays[2]		= LPArray3	;

		// Reapplies owned upgrades. The first and fourth calls do nothing when not owned, while
		// the second and third also set the default sUP and hartPoint, so these calls must run
		// before any stroke or heart value is used.
		OnBuyConfirmNonConsume1 ();
		OnBuyConfirmNonConsume2 ();
		OnBuyConfirmNonConsume3 ();
		OnBuyConfirmNonConsume4 ();

		// DOTween setup: no tween recycling, safe mode on, and only errors logged.
		DOTween.Init (false, true, LogBehaviour.ErrorsOnly);

		// Unity Ads is initialized with the iOS game ID on iPhone and with the Android ID on any
		// other platform.
		if (Advertisement.isSupported) {
			/*UnityAds*/
			Advertisement.Initialize (Application.platform == RuntimePlatform.IPhonePlayer ? UNITYADS_IOS : UNITYADS_ANDROID);
		}
	}

	private void Start()
	{
		// Sleep recovery is applied first, and the steps after it rebuild the scene from the data
		// Awake loaded.
		Debug.Log ("GameManager : Start");

		/*スリープ解除までの時間を取得*/
		GetTimeStamp ();

		/*X軸Y軸端を取得*/
		Y_T = transform.FindChild ("MainCamera/Common/Anchor(Top)").position.y;
		// Screen-edge bounds come from scene objects: the top and bottom anchors give Y, and the
		// home screen's left and right buttons give X.
		Y_B = transform.FindChild ("MainCamera/Common/Anchor(Bottom)").position.y;
		X_L = transform.FindChild ("MainCamera/Home/HomeUI/LeftButton").position.x;
		X_R = transform.FindChild ("MainCamera/Home/HomeUI/RightButton").position.x;

		/*キャラクター活性化*/
		for (int i = 0; i < 10;  ++i) {
			// createNumArray is indexed by character ID and holds the creation order, or -1 if the
			// character is not created. Only IDs 0 to 9 are rebuilt here, passing order, ID and
			// saved stage.
			int	num = createNumArray[i];
			if (num != -1) {
				createManager.HideFixWord(i);
				/*活性化*/
				homeManager.OnCharacterActive(num, i, charaStageArray[i]);
			}
		}
		/*エヴァンゼリン*/
		if (charaStageArray [10] == 2) {
			// Character 10 appears at home only once its saved stage is 2, and it is activated
			// with order 10 and stage 1.
			homeManager.OnCharacterActive (10, 10, 1);
		}

		// createIdArray is indexed by creation order and holds the character ID. For each created
		// character, story buttons 0 through its unlock count are enabled: an anLockStoryArray
		// value of 2 enables stories 0, 1 and 2, and the default -1 enables none.
		for (int i = 0; i < createIdArray.Length; ++i) {
			int	id = createIdArray[i];
			if (0 <= id) {
				for (int j = 0; j <= anLockStoryArray[id]; ++j) {
					/*ストーリーボタン活性化*/
					storyManager.OnAnLockStory(createNumArray[id], j);
				}
			}
		}

		/*ストーリーボタン活性化*/
		if (endings [0]) {
			/*エヴァゼリン初回エンディングボタン*/
			storyManager.OnAnLockEnding (0);
		}
		if (endings [1]) {
			/*エヴァゼリン2回目エンディングボタン*/
			storyManager.OnAnLockEnding (1);
		}

		// Recomputes the unread badge and story percentages without changing the counters.
		OnConfirmReadCount (false);

		// Format #,0 adds group separators, so 12345 is shown as 12,345.
		cFreeLabel.text = currency_free.ToString ("#,0");

		audioBGM.mute = !bgmFlag;
		audioSE.mute = !seFlag;
		// NGUI sounds follow the SE setting through NGUI's global volume.
		if (seFlag) {
			NGUITools.soundVolume = 1f;
		} else {
			NGUITools.soundVolume = 0f;
		}

		// A first launch plays the opening; otherwise the startup dialog is shown.
		if (TutorialFlag) {
			/*チュートリアル場合*/
			tutorialManager.showOP ();
		} else {
			dialogManager.startUP.gameObject.SetActive (true);
		}
	}

	private void GetPlayerPrefs()
	{
		/*初めて開いた時*/
		TutorialFlag	= PlayerPrefs.GetInt("PlayerPrefsTutorial",0) == 0;
		// A missing or zero tutorial key means first launch; all saved keys are then deleted, so
		// every read below returns its default.
		if (TutorialFlag) {
			PlayerPrefs.DeleteAll();
			PlayerPrefs.Save();
		}

		// Bool settings are stored as ints where 1 means true; the default in each call is what a
		// first launch gets.
		clearFlag		= PlayerPrefs.GetInt("PlayerPrefsClear"					,0)	== 1;
		endings[0]		= PlayerPrefs.GetInt("PlayerPrefsEnding0"				,0)	== 1;
		endings[1]		= PlayerPrefs.GetInt("PlayerPrefsEnding1"				,0)	== 1;
		currency_free	= PlayerPrefs.GetInt("PlayerPrefsCurrency_free"			,0);
		adsTime			= PlayerPrefs.GetInt("PlayerPrefsAdsTime"				,0);
		eveRank			= PlayerPrefs.GetInt("PlayerPrefsEveRank"				,0);
		EP				= PlayerPrefs.GetFloat("PlayerPrefsEvePoint"			,0f);
		// With no saved value the gauge starts full at the inspector max; Awake may double
		// maxStrokePoint afterwards.
		strokePoint		= PlayerPrefs.GetFloat("PlayerPrefsStrokePoint"			,maxStrokePoint);
		gaugeUP			= PlayerPrefs.GetInt("PlayerPrefsGaugeUP"				,0)	== 1;
		strokeUP		= PlayerPrefs.GetInt("PlayerPrefsStrokeUP"				,0)	== 1;
		bottiPlus		= PlayerPrefs.GetInt("PlayerPrefsBottiPlus"				,0)	== 1;
		adDeleteFlag	= PlayerPrefs.GetInt("PlayerPrefsADelete"				,0)	== 1;
		// Array reads pass a default fill and a length: 6 slots for consumables and 11 for
		// per-character arrays, where -1 means not created or no story unlocked.
		consumeItems	= PlayerPrefsX.GetIntArray("PlayerPrefsConsumeItems"	,0	,6);
		consumeBuyCount	= PlayerPrefsX.GetIntArray("PlayerPrefsConsumeBuyCount"	,0	,6);
		createCount		= PlayerPrefs.GetInt("PlayerPrefsCreateCount"			,0);
		createNumArray	= PlayerPrefsX.GetIntArray("PlayerPrefsCreateNum"		,-1	,11);
		createIdArray	= PlayerPrefsX.GetIntArray("PlayerPrefsCreateID"		,-1	,11);
		
		charaStageArray	= PlayerPrefsX.GetIntArray("PlayerPrefsCharaStage"		,0	,11);
		anLockStoryArray= PlayerPrefsX.GetIntArray("PlayerPrefsAnLockStory"		,-1	,11);
		
		// Love fractions per stage, from 0 to 1, indexed by character ID.
		LPArray1		= PlayerPrefsX.GetFloatArray("PlayerPrefsCharaLP1"		,0f	,11);
		LPArray2		= PlayerPrefsX.GetFloatArray("PlayerPrefsCharaLP2"		,0f	,11);
		LPArray3		= PlayerPrefsX.GetFloatArray("PlayerPrefsCharaLP3"		,0f	,11);
		
		RSArrays[0]		= PlayerPrefsX.GetBoolArray("PlayerPrefsStoryRS0"		,false	,11);
		RSArrays[1]		= PlayerPrefsX.GetBoolArray("PlayerPrefsStoryRS1"		,false	,11);
		RSArrays[2]		= PlayerPrefsX.GetBoolArray("PlayerPrefsStoryRS2"		,false	,11);
		RSArrays[3]		= PlayerPrefsX.GetBoolArray("PlayerPrefsStoryRS3"		,false	,11);
		RSArrays[4]		= PlayerPrefsX.GetBoolArray("PlayerPrefsStoryRS4"		,false	,11);
		RSArrays[5]		= PlayerPrefsX.GetBoolArray("PlayerPrefsStoryRS5"		,false	,11);
		RSArrays[6]		= PlayerPrefsX.GetBoolArray("PlayerPrefsStoryRS6"		,false	,11);
		RSArrays[7]		= PlayerPrefsX.GetBoolArray("PlayerPrefsStoryRS7"		,false	,11);
		RSArrays[8]		= PlayerPrefsX.GetBoolArray("PlayerPrefsStoryRS8"		,false	,11);
		RSArrays[9]		= PlayerPrefsX.GetBoolArray("PlayerPrefsStoryRS9"		,false	,11);
		RSArrays[10]	= PlayerPrefsX.GetBoolArray("PlayerPrefsStoryRS10"		,false	,11);

		// Sound, push and first-visit flags default to 1, so they start enabled.
		bgmFlag			= PlayerPrefs.GetInt("PlayerPrefsBgm"					,1)	== 1;
		seFlag			= PlayerPrefs.GetInt("PlayerPrefsSE"					,1)	== 1;
		pushFlag		= PlayerPrefs.GetInt("PlayerPrefsPush"					,1)	== 1;

		initCreate		= PlayerPrefs.GetInt("PlayerPrefsInitCreate"			,1)	== 1;
		initShop		= PlayerPrefs.GetInt("PlayerPrefsInitShop"				,1)	== 1;

		// During the tutorial, consumable slots 4 and 5 are set to 1 in memory.
		if (TutorialFlag) {
			/*入力待機を表示用通院証、バイクのチケットを設定*/
			consumeItems[4]	= 1;
			consumeItems[5]	= 1;
		}

		// Character 10 is registered as created when its stage is 0, with order slot 10, stage 1
		// and a full stage-0 love value. The love value is only set in memory and reaches
		// PlayerPrefs when saveCharacterLP runs for stage 0.
		if (charaStageArray[10] == 0) {
			createIdArray[10] = 10;
			createNumArray[10] = 10;
			charaStageArray[10] = 1;
			LPArray1[10] = 1f;
			PlayerPrefsX.SetIntArray("PlayerPrefsCreateID"	,createIdArray);
			PlayerPrefsX.SetIntArray("PlayerPrefsCreateNum"	,createNumArray);
			PlayerPrefsX.SetIntArray("PlayerPrefsCharaStage"	,charaStageArray);
			PlayerPrefs.Save();
		}
	}

	/*ゲームクリア*/
	public void GameClear()
	{
		// Runs once per save: later calls return as soon as clearFlag is set.
		if (clearFlag)
			return;

		clearFlag = true;

		// selectEnd comes from OnSelectEnding; the PlayerPrefs key is built from the same number,
		// matching the PlayerPrefsEnding0 and PlayerPrefsEnding1 keys read in GetPlayerPrefs.
		endings [selectEnd] = true;

		/*セーブデータ*/
		storyManager.OnAnLockEnding (selectEnd);
		PlayerPrefs.SetInt("PlayerPrefsEnding"+selectEnd	, 1);
		PlayerPrefs.SetInt("PlayerPrefsClear"				, 1);

		/*エヴァランク-サンクスレター*/
		if (eveRank != 3) {
			// Clearing raises eveRank straight to 3 and recomputes hartPoint as 2 + 3 = 5, or 10
			// with bottiPlus.
			eveRank = 3;
			OnBuyConfirmNonConsume3 ();
			PlayerPrefs.SetInt ("PlayerPrefsEveRank", eveRank);
		}
		PlayerPrefs.Save ();

		/*クリアダイアログ*/
		dialogManager.ShowClear ();

		// Analytics event: a hit is created first, its category and action are set, and then it is
		// sent; the other events in this class follow the same order.
		GoogleAnalytics.Client.CreateHit(GoogleAnalyticsHitType.EVENT);
		GoogleAnalytics.Client.SetEventCategory("進行状況");
		GoogleAnalytics.Client.SetEventAction("ゲームクリア");
		GoogleAnalytics.Client.Send();
	}

	public void GameStart()
	{
		// Entering home and calling confirmStroke starts the repeating stroke timer, and
		// confirmStroke refuses to start a second one.
		ShowHome ();
		homeManager.eve.gameObject.SetActive (true);
		/*常に表示する環境では省く*/
		confirmStroke ();
		common.SetActive (true);
		homeManager.myUI.SetActive (true);
		
		// Preloads a Nend interstitial so that ShowInter can display it later.
		NendAdInterstitial.Instance.Load(
			"YOUR_NEND_API_KEY",
			"YOUR_NEND_SPOT_ID"
			);

	}

	public void EndOP()
	{
		ShowHome ();
		tutorialManager.showTutorial ();
	}

	public void HomeTutorial()
	{
		// Spawns five hearts on the first spawner only, for the home tutorial step.
		hartManager [0].showHart ();
		hartManager [0].showHart ();
		hartManager [0].showHart ();
		hartManager [0].showHart ();
		hartManager [0].showHart ();
	}

	public void TutorialEnd()
	{
		/*ホーム画面チュートリアル*/
		dialogManager.ShowTutoEnd ();
		/*エヴァラブ度*/
		for (int i = 0; i < 3; ++i) {
			/*ラブ度増加回数*/
			int cnt = 5;
			// cnt-- > 0 runs the body five times when cnt starts at 5.
			while (cnt-- > 0) {
				hartManager [i].showHart ();
			}
		}
		/*ラブ度増加アイテムを所持*/
		consumeItems [0] = 1;
		consumeItems [1] = 1;
		consumeItems [2] = 1;
		consumeItems [3] = 1;
		consumeItems [4] = 1;
		consumeItems [5] = 1;
		// The counts are set to 1, not added to, so each of the six consumables ends at exactly
		// one.
		PlayerPrefsX.SetIntArray ("PlayerPrefsConsumeItems", consumeItems);
		PlayerPrefs.Save ();
		/* ゲーム内通貨 */
		addCurrencyFree (500);
		// The 500 grant goes through addCurrencyFree; then the gauge is refilled and the stroke
		// timer is started if it is not already running.
		strokePoint = maxStrokePoint;
		confirmStroke ();

		TutorialFlag = false;
		homeManager.myUI.SetActive (true);
		// Storing 1 stops the next GetPlayerPrefs from treating the launch as first and wiping the
		// saves.
		PlayerPrefs.SetInt ("PlayerPrefsTutorial", 1);
		PlayerPrefs.Save ();

		GoogleAnalytics.Client.CreateHit(GoogleAnalyticsHitType.EVENT);
		GoogleAnalytics.Client.SetEventCategory("進行状況");
		GoogleAnalytics.Client.SetEventAction("チュートリアルクリア");
		GoogleAnalytics.Client.Send();
	}

	private void Update()
	{
		// Each left click or first touch emits two tap particles at the pointer's world position.
		if (Input.GetMouseButtonDown (0)) {
			tapPartcleTrans.position = mainCamera.ScreenToWorldPoint(Input.mousePosition);
			tapPartcle.Emit (2);
		}
	}

	private void OnApplicationPause(bool pauseStatus) {
		// Going to the background stamps the time, and returning applies the elapsed time.
		if (pauseStatus) {
			SetTimeStamp();
		} else {
			GetTimeStamp();
		}
	}

	/// <summary>
	/// スリープ突入時間開始
	/// </summary>
	private void SetTimeStamp()
	{
		// No stamp is written during the tutorial, so no offline recovery happens then.
		if (TutorialFlag)
			return;

		// A pause followed by a quit stamps only once, until GetTimeStamp clears the flag.
		if (timeStampFlag)
			return;
		timeStampFlag = true;

		// The stamp is stored as DateTime.Now text and parsed back by GetTimeStamp.
		PlayerPrefs.SetString("PrefsTimeStamp",System.DateTime.Now.ToString());
		PlayerPrefs.Save();
		
		// The stamp is saved even when push is off; only the notification, due 30 * 60 = 1800
		// seconds later, is skipped.
		if (!pushFlag)
			return;

		UM_NotificationController manager = UM_NotificationController.Instance;

		manager.ScheduleLocalNotification("理想のカノジョ", "なでなでゲージが回復してます\nカノジョをなでなでしましょう！", 30 * 60);
	}

	/// <summary>
	/// スリープ復帰時間取得
	/// </summary>
	private void GetTimeStamp()
	{
		// Pending notifications are cancelled on every resume, whether or not a stamp exists.
		SA_Singleton<UM_NotificationController>.Instance.CancelAllLocalNotifications();

		var TimeStamp = PlayerPrefs.GetString("PrefsTimeStamp", string.Empty);
		if (!string.IsNullOrEmpty(TimeStamp)){
			// The stamp is consumed at once, so a second call with no new pause does nothing.
			timeStampFlag = false;
			PlayerPrefs.SetString("PrefsTimeStamp", string.Empty);
			int sleepSecond = (int)(System.DateTime.Now - System.DateTime.Parse(TimeStamp)).TotalSeconds;
			// The ad cooldown counts down while away; once it reaches zero or below, the shop's ad
			// button is refreshed and the value is clamped at 0.
			adsTime -= sleepSecond;
			if (adsTime <= 0){
				/*広告の待機時間が経過していた場合*/
				isReadyUnityAds();
				adsTime = 0;
			}
			// A minute or more away refills the gauge and spawns five hearts on each spawner.
			if (sleepSecond >= 60){
				/*60秒以上経過していた場合は全回復*/
				strokePoint = maxStrokePoint;
				strokeGauge.fillAmount = 1;
				for (int i = 0; i < 3; ++i) {
					hartManager[i].showHart ();
					hartManager[i].showHart ();
					hartManager[i].showHart ();
					hartManager[i].showHart ();
					hartManager[i].showHart ();
				}
			}
			else{
				/*経過時間加算*/
				int addTime = sleepSecond / 6;
				// Under a minute, recovery is one stroke point per 6 seconds (integer division)
				// plus up to four hearts per spawner: 45 seconds gives 7 points and 4 hearts each,
				// and 20 seconds gives 3 points and 3 hearts each.
				strokePoint = Mathf.Min(maxStrokePoint, strokePoint + addTime);
				strokeGauge.fillAmount = strokePoint / maxStrokePoint;
				int max = Mathf.Min(addTime, 4);
				for (int i = 0; i < 3; ++i) {
					for (int j = 0; j < max; ++j) {
						hartManager [i].showHart ();
					}
				}
			}
		}
	}

	/// <summary>
	/// アプリケーション終了時
	/// </summary>
	private void OnApplicationQuit()
	{
		// strokePoint is written to PlayerPrefs only here in this class, and adsTime also when an
		// ad reward is granted; the sleep stamp is written afterwards.
		PlayerPrefs.SetInt("PlayerPrefsAdsTime",adsTime);
		PlayerPrefs.SetFloat("PlayerPrefsStrokePoint",strokePoint);
		PlayerPrefs.Save();
		
		SetTimeStamp();
	}

    public void ShowHome()
    {
	    // Screen changes are blocked while scMoveLock is set during a home character entrance.
	    if (scMoveLock)
		    return;

	    // Re-enables the menu button that OnMenuBtn disabled.
	    if (tempBtn) {
				tempBtn.isEnabled = true;
		}
	    // Gives a 15% chance of an interstitial, unless ads are removed or the tutorial is
	    // running.
	    ShowInter ();

	    // ChangeBGM returns at once if bgm1 is already the current track, so returning home does
	    // not restart it.
	    ChangeBGM (PlayAudio.bgm1, true);
	    menu.SetActive (true);

	    ShowAdBanner ();
	    ShowScreen (MyScreen.home, MyPt.none);
    }

    /*ストーリー画面へ移動する*/
    public void ShowStory()
    {
		if (scMoveLock)
			return;

		ChangeBGM (PlayAudio.bgm1, true);
		menu.SetActive (true);
		// Disables the pressed menu button so the current screen's button cannot be pressed again.
		OnMenuBtn ();
		HideAdBanner ();
		ShowScreen (MyScreen.story, MyPt.red);

	    GoogleAnalytics.Client.CreateHit(GoogleAnalyticsHitType.EVENT);
	    GoogleAnalytics.Client.SetEventCategory("画面遷移");
	    GoogleAnalytics.Client.SetEventAction("ストーリー画面");
	    GoogleAnalytics.Client.Send();
    }

    /*カノジョ創造画面へ移動する*/
    public void ShowCreate()
    {
		if (scMoveLock)
			return;

		// On the first visit outside the tutorial, the intro dialog is shown once and the fact
		// that it was seen is saved.
		if (!TutorialFlag && initCreate) {
			initCreate = false;
			dialogManager.ShowInit(1);
			PlayerPrefs.SetInt("PlayerPrefsInitCreate",0);
			PlayerPrefs.Save();
		}

	    ChangeBGM (PlayAudio.bgm2, true);
	    // The create screen runs without the menu and plays bgm2.
	    menu.SetActive (false);

		/*広告非表示*/
		HideAdBanner();

	    ShowScreen (MyScreen.create, MyPt.blue);

	    GoogleAnalytics.Client.CreateHit(GoogleAnalyticsHitType.EVENT);
	    GoogleAnalytics.Client.SetEventCategory("画面遷移");
	    GoogleAnalytics.Client.SetEventAction("カノジョ創造画面");
	    GoogleAnalytics.Client.Send();
    }

    /*カノジョ選択画面へ移動する*/
    public void ShowSelect()
    {
	    if (scMoveLock)
		    return;

	    // Unlike the other screens, the select screen leaves the BGM unchanged.
	    menu.SetActive (true);
	    OnMenuBtn ();
	    ShowAdBanner ();

	    ShowScreen (MyScreen.select, MyPt.red);


	    GoogleAnalytics.Client.CreateHit(GoogleAnalyticsHitType.EVENT);
	    GoogleAnalytics.Client.SetEventCategory("画面遷移");
	    GoogleAnalytics.Client.SetEventAction("カノジョ選択画面");
	    GoogleAnalytics.Client.Send();
    }

    /*カノジョ詳細画面へ移動する*/
    public void ShowDetail(int id)
    {
	    if (scMoveLock)
		    return;

	    ChangeBGM (PlayAudio.bgm4, true);
	    menu.SetActive (false);
		// selectCharaID must be set before OnShowDetailCharacter, which shows that character at
		// its highest reached stage.
		selectCharaID = id;

	    ShowInter ();

	    OnMenuBtn ();
	    HideAdBanner ();
	    OnShowDetailCharacter ();
	    ShowScreen (MyScreen.detail, MyPt.red);


	    GoogleAnalytics.Client.CreateHit(GoogleAnalyticsHitType.EVENT);
	    GoogleAnalytics.Client.SetEventCategory("画面遷移");
	    GoogleAnalytics.Client.SetEventAction("カノジョ詳細画面");
	    GoogleAnalytics.Client.SetEventLabel(names[id]);
	    GoogleAnalytics.Client.Send();
    }

    /*カノジョ詳細画面から戻る*/
    public void HideDetail()
    {
	    if (scMoveLock)
		    return;

	    // Returns to the select screen and keeps the current footer decoration by passing myPt.
	    menu.SetActive (true);
	    /*キャラクター非活性化*/
	    OnHideDetailCharacter ();
	    /*カノジョ選択画面*/
	    ShowScreen (MyScreen.select, myPt);
	    ChangeBGM (PlayAudio.bgm1, true);
    }

    /*イベント・バレンタイン商品画面へ移動する*/
    public void ShowShop()
    {
		if (scMoveLock)
			return;

		if (!TutorialFlag && initShop) {
			initShop = false;
			dialogManager.ShowInit(2);
			PlayerPrefs.SetInt("PlayerPrefsInitShop",0);
			PlayerPrefs.Save();
		}
		ChangeBGM (PlayAudio.bgm1, true);
		HideAdBanner ();

		menu.SetActive (true);
		OnMenuBtn ();
		ShowScreen (MyScreen.shop, MyPt.blue);
    }
    
    /*ゲーム設定画面へ移動する*/
    public void ShowSetting()
    {
		if (scMoveLock)
			return;

		// Remembers the screen to return to; the character is raised 10 local units here, and
		// HideSetting lowers it by the same amount.
		tempScreen = myScreen;
		menu.SetActive (false);
		settingBtn.SetActive (false);
		ShowScreen (MyScreen.setting, myPt);

		if (selectChara) {
				selectChara.transform.addLocalPositionY (10f);
		}
	
      
    }

    /*ゲーム設定画面から戻る*/
    public void HideSetting()
    {
		if (scMoveLock)
			return;

		/*進入した時の画面へ戻る*/
		ShowScreen (tempScreen, myPt);
		settingBtn.SetActive (true);
		if (selectChara) {
				selectChara.transform.addLocalPositionY (-10f);
		}
		
		// Create and detail run without the menu, so it stays hidden when returning to either of
		// them.
		if (tempScreen == MyScreen.create || tempScreen == MyScreen.detail)
			return;

		menu.SetActive (true);
    }

    /*メニューの遷移ボタンを押し続けて再生されないように無効化*/
    private void OnMenuBtn()
    {
		if (tempBtn) {
				tempBtn.isEnabled = true;
		}
		// Only buttons tagged MenuButton are disabled; presses from other buttons just re-enable
		// the previous one.
		if (UIButton.current && UIButton.current.tag.Equals ("MenuButton")) {
				tempBtn = UIButton.current;
				tempBtn.isEnabled = false;
		}
    }

    /*壁紙スプラトおよび一覧から表示スプライト取得*/
    private void ShowScreen( MyScreen screen, MyPt pt )
    {
		// The old screen is hidden only when the screen changes, but the new screen's ShowScreen
		// runs even when it is already current.
		if (myScreen != screen)
			scManagers[(int)myScreen].HideScreen ();
		myScreen	= screen;
		scManagers[(int)screen].ShowScreen ();

		// Because MyPt.none has ordinal 2, both branches pick ptSP[(int)pt]; the sprites are only
		// reassigned when the decoration changes.
		if (myPt != pt) {
			myPt		= pt;
			if (myPt == MyPt.none) {
					ptSPR_L.sprite	= ptSP[2];
					ptSPR_R.sprite	= ptSP[2];
			} else {
					ptSPR_L.sprite	= ptSP[(int)pt];
					ptSPR_R.sprite	= ptSP[(int)pt];
			}
		}
    }

	/// <summary>
	/// 指定した配列番号のキャラクターの名前を取得
	/// </summary>
	/// <returns>The character name.</returns>
	/// <param name="num">Number.</param>
	public string getCharacterName(int num){
		// num is a creation-order slot; an empty slot (-1) shows a placeholder name.
		int	id = createIdArray [num];
		if (id == -1)
			return	"？？？";
		
		return	names [id];
	}

	public int getSelectCharaStage(int num){
		Debug.Log (num.ToString ());
		// Saved stages are 1-based with 0 meaning not created; subtracting 1 gives the 0-based
		// stage used by LPArrays and charaParent, or -1 when the character is not created.
		return	charaStageArray [num]-1;
	}

	/// <summary>
	/// 選択中のキャラの進化段階を取得
	/// </summary>
	/// <returns>The select chara stage.</returns>
	public int getSelectCharaStage(){
		return	charaStageArray [selectCharaID]-1;
	}

	/// <summary>
	/// 選択中のキャラが、その進化状態でアニメーションをチェック（エヴァ以外）
	/// </summary>
	/// <returns><c>true</c>, if now stage chara confirm was gotten, <c>false</c> otherwise.</returns>
	public bool getNowStageCharaConfirm(){
		// True when the displayed stage is the selected character's highest reached stage.
		return	tempStage == getSelectCharaStage();
	}

	/// <summary>
	/// 選択中のキャラのラブ度を％で取得
	/// </summary>
	/// <returns>The select chara LP percent.</returns>
	public float getSelectCharaLPPercent() {
		return	GetCharacterLPPercent (tempID, tempStage);
	}

	/// <summary>
	/// 指定したキャラのラブ度を％で取得
	/// </summary>
	/// <returns>The chara LP percent.</returns>
	/// <param name="charaID">Chara I.</param>
	/// <param name="stage">Stage.</param>
	public float GetCharacterLPPercent(int charaID, int stage) {
		// Returns the stored fraction from 0 to 1, not a 0 to 100 value.
		return	LPArrays [stage][charaID];
	}

	/// <summary>
	/// 選択中のキャラのLPを上昇させる
	/// </summary>
	/// <returns>The select character LP to percent.</returns>
	/// <param name="addTime">Add time.</param>
	public float addSelectCharacterLP(float addTime){
		// tempRiseLP is a reciprocal made in Awake, so with an inspector value of 200, an addTime
		// of 10 adds 0.05.
		return	addCharacterLP(tempID, tempStage, tempRiseLP * addTime);
	}

	/// <summary>
	/// 任意のキャラのLPを上昇させる
	/// </summary>
	/// <returns>The character LP to percent.</returns>
	/// <param name="charaID">Chara I.</param>
	/// <param name="stage">Stage.</param>
	/// <param name="add">Add.</param>
	public float addCharacterLP(int charaID, int stage, float add){

		LPArrays[stage][charaID] += add;
		
		// The value is capped at 1; the new fraction is returned.
		if (LPArrays[stage][charaID] >= 1f) {
			LPArrays[stage][charaID] = 1;
			return	1f;
		}
		return	LPArrays [stage][charaID];
	}

	/// <summary>
	/// プレイヤー保存領域にLPの情報を格納
	/// </summary>
	public void saveCharacterLP(){
		// Only the array for the displayed stage is written; a tempStage outside 0 to 2 writes no
		// array, but Save still runs.
		switch (tempStage) {
		case 0:
			PlayerPrefsX.SetFloatArray("PlayerPrefsCharaLP1",LPArrays[0]);
			break;
		case 1:
			PlayerPrefsX.SetFloatArray("PlayerPrefsCharaLP2",LPArrays[1]);
			break;
		case 2:
			PlayerPrefsX.SetFloatArray("PlayerPrefsCharaLP3",LPArrays[2]);
			break;
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// エモーション・ポイントの取得
	/// </summary>
	/// <returns>The emotion.</returns>
	public float getEP(){
		return	EP;
	}

	/// <summary>
	/// エモーション・ポイントの上昇
	/// </summary>
	public void addEP(){
		Debug.Log ("addEP");
		// Steps of 0.05 capped at 1: from 0.95, one call reaches 1 and further calls keep it at 1.
		EP = Mathf.Min (1f, EP + 0.05f);
		PlayerPrefs.SetFloat ("PlayerPrefsEvePoint", EP);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// エヴァランクの取得
	/// </summary>
	/// <returns>The eve rank.</returns>
	public int getEveRank(){
		return	eveRank;
	}

	/// <summary>
	/// エヴァランクの上昇
	/// </summary>
	public void addEveRank(){
		// hartPoint depends on eveRank, so it is recomputed right after the increment; EP starts
		// over for the next rank except at rank 3, where it is kept.
		eveRank++;
		OnBuyConfirmNonConsume3 ();
		PlayerPrefs.SetInt ("PlayerPrefsEveRank", eveRank);
		if (eveRank != 3) {
			EP = 0;
			PlayerPrefs.SetFloat ("PlayerPrefsEvePoint", 0f);
		}
		PlayerPrefs.Save ();
	}

    /// <summary>
    /// プレイヤーが選択したEDを保存する
    /// </summary>
    /// <param name="num">Number.</param>
	public void OnSelectEnding(int num){
		// Stored for GameClear, which marks this ending as seen.
		selectEnd = num;
		OnHidePreEndStoryCharacter ();
	    GoogleAnalytics.Client.CreateHit(GoogleAnalyticsHitType.EVENT);
	    GoogleAnalytics.Client.SetEventCategory("エンディング分岐");
	    // 0 plays ED1, and any other value plays ED2.
	    if (num == 0) {
		    tutorialManager.showED1(true);
		    GoogleAnalytics.Client.SetEventAction("ED1");
	    } else {
		    tutorialManager.showED2(true);
		    GoogleAnalytics.Client.SetEventAction("ED2");
	    }  
	    GoogleAnalytics.Client.Send();
	}

    /// <summary>
    /// 指定したキャラクターIDのストーリーを解除し、その次のストーリーを表示
    /// </summary>
    /// <param name="charaID">Chara I.</param>
	public void addStoryAnLock(int charaID){
		// For characters other than 10, the next story is unlocked on the button at the
		// character's creation-order slot.
		if (charaID != 10) {

			anLockStoryArray [charaID]++;
			storyManager.OnAnLockStory (createNumArray [charaID], anLockStoryArray [charaID]);

			/*新規ストーリー表示*/
			if (!TutorialFlag) {
				/*ラブ度アップ終了*/
				DOTween.Pause("LPUP");
				// Outside the tutorial, the tween with id LPUP is paused, the common UI is hidden,
				// and the new story is opened with the 1-based stage tempStage + 1.
				common.SetActive (false);
				ShowStory ();
				storyManager.OnSelectInitStory (charaID, tempStage+1);
				storyManager.OnTalkInit ();
				StartCoroutine ("ShowAnLockStory");
			}

		} else {
			/*エヴァンゼリン解放*/

			dialogManager.ShowEveMax ();

			// For character 10, the first ending is unlocked, or the second once the first has
			// been seen.
			if (endings [0]) {
					storyManager.OnAnLockEnding (1);
					PlayerPrefs.SetInt ("PlayerPrefsEnding1", 1);
			} else {
					storyManager.OnAnLockEnding (0);
					PlayerPrefs.SetInt ("PlayerPrefsEnding0", 1);
			}
		}
		// Saved in both branches, though the character 10 branch leaves the array unchanged.
		PlayerPrefsX.SetIntArray("PlayerPrefsAnLockStory", anLockStoryArray);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// ストーリー解除の演出
	/// </summary>
	/// <returns>The a lock story.</returns>
	private IEnumerator ShowAnLockStory(){
		/*遷移エフェクト*/
		loadFrameSP.alpha = 0.1f;
		// Animated characters (stage above 0, not character 10) are polled each frame, and the
		// fade starts only once the animator reports the wait state.
		loadManager.LoadingActive ();
		if (tempStage > 0 && tempID != 10) {
			yield return new WaitForEndOfFrame ();
			while (selectCharaAnimator.GetCurrentAnimatorStateInfo (0).nameHash != waitState) {
				yield return new WaitForEndOfFrame ();
			}
		}
		// Timeline: fade to white over 1 second, hold until the 2-second mark, then, after a
		// 1-second delay, fade out over 1 second, so the talk starts about 4 seconds in.
		DOTween.To (() => 0f, (alpha) => loadFrameSP.alpha = alpha, 1f, 1f);
		yield return new WaitForSeconds (2f);
		DOTween.To (() => 1f, (alpha) => loadFrameSP.alpha = alpha, 0f, 1f)
			.SetDelay (1f)
			.OnComplete (() => {
			storyManager.TalkStart ();
			loadManager.NotActive ();
		});
	}

	/// <summary>
	/// 新しいストーリー読了フラグ加算
	/// </summary>
	public void addNotYetReadCount() {

		newSP.SetActive (true);

		notYetReadCount++;
	}

	/// <summary>
	/// 読了済みストーリーフラグ加算
	/// </summary>
	public void addAlreadyReadCount() {
		alreadyReadCount++;
	}

	/// <summary>
	/// 既読数の確認
	/// </summary>
	public void OnConfirmReadCount(bool valueFlag) {
		// true moves one story from unread to read before the refresh.
		if (valueFlag) {
			/*解放確認が欲しい場合*/
			notYetReadCount--;
			alreadyReadCount++;
		}
		storyManager.ConfirmPercent();

		newSP.SetActive (notYetReadCount != 0);

		// With 103 or more reads and neither ending seen, the balloon of homeManager.eve is shown.
		if (alreadyReadCount >= 103f && !endings[0] && !endings[1]) {
			homeManager.eve.OnShowBalloon();
		}
	}
	public void OnSelectStoryReadComp(int id, int num) {
		Debug.Log ("Read Complete ID  : " + id);
		Debug.Log ("Read Complete NUM : " + num);
		// id selects the character row and num the story; the whole row is saved under a key
		// ending in id.
		RSArrays [id][num] = true;
		PlayerPrefsX.SetBoolArray ("PlayerPrefsStoryRS"+id, RSArrays[id]);
		PlayerPrefs.Save();
	}
    
    /// <summary>
    /// EPデータでモード1をストーリー解除可能かどうか
    /// </summary>
    /// <returns><c>true</c>, if t story percents was confirmed, <c>false</c> otherwise.</returns>
	public bool OnConfirmTStoryPercents(){
		// The unlock count for character 10 starts at -1; from 2 upward no further check passes.
		if (anLockStoryArray [10] >= 2) {
			return	false;
		}
		// The threshold for the next step is compared with the read count: at -1 it reads
		// tStoryPercents[0], and at 1 it reads tStoryPercents[2].
		return	(tStoryPercents[SingletonMonoBehaviourFast<GameManager>.Instance.anLockStoryArray[10] + 1] <= SingletonMonoBehaviourFast<GameManager>.Instance.alreadyReadCount);
	}

    /// <summary>
    /// ストローク回復用リピートメソッド
    /// </summary>
	private void addStroke() {
		// Runs every strokeRecoveryTime seconds once confirmStroke starts it; each tick spawns one
		// heart on each spawner.
		hartManager[0].showHart ();
		hartManager[1].showHart ();
		hartManager[2].showHart ();

		// When the balloon timer runs out, it restarts at balloonTimeFix. If any character was
		// created and fewer than two balloons are up, a random creation slot from 0 to createCount
		// - 1 is offered a balloon, and the count rises only if one was shown.
		balloonTime -= strokeRecoveryTime;
		if (balloonTime <= 0){
			balloonTime = balloonTimeFix;
			if (createCount > 0 && balloonCount < 2) {
				int	id = createIdArray [Random.Range (0, createCount)];
				bool addFlag = homeManager.OnShowCharacterBalloon (createNumArray [id]);
				if (addFlag) {
					balloonCount++;
				}
			}
		}
		// The ad cooldown drops by the interval truncated to whole seconds, and the shop button is
		// refreshed when it reaches zero or below.
		if (adsTime > 0) {
			adsTime -= (int)strokeRecoveryTime;
			if (adsTime <= 0) {
					isReadyUnityAds();
			}
		}
		if (strokePoint >= maxStrokePoint)
			return;

		// One stroke point per tick up to the max: at 59 of 60 it becomes 60 and the gauge shows
		// full.
		strokePoint++;
		if (strokePoint >= maxStrokePoint) {
			strokePoint = maxStrokePoint;
			strokeGauge.fillAmount = 1;
		} else {
			strokeGauge.fillAmount = strokePoint / maxStrokePoint;
		}
	}
	
	public float useStroke(float second) {
		// Spends stroke time and turns only what was actually spent into love.
		strokePoint -= second;
		if (strokePoint > 0) {
			strokeGauge.fillAmount = strokePoint/maxStrokePoint;
		} else {
			strokeGauge.fillAmount = 0;
			// Overdraw is handed back: with 3 points left and 5 requested, strokePoint reaches -2,
			// so second becomes 3 and strokePoint is set to 0.
			second += strokePoint;
			strokePoint = 0;
		}
		// sUP is 1, or 2 with the stroke upgrade, so the upgrade doubles love per stroke.
		return	addSelectCharacterLP (second * sUP);
	}

	/// <summary>
	/// ゲージ表示更新
	/// </summary>
	public void confirmStroke(){
		strokeGauge.fillAmount = strokePoint/maxStrokePoint;
		// Only one repeating addStroke timer may run; later calls just refresh the gauge.
		if (IsInvoking ("addStroke")) {
			Debug.Log ("Invoke Failed");
			return;
		}
		InvokeRepeating ("addStroke", strokeRecoveryTime, strokeRecoveryTime);
	}

	/// <summary>
	/// HG獲得
	/// </summary>
	public void getHart(){
		// hartPoint is set by OnBuyConfirmNonConsume3 from eveRank and bottiPlus.
		addCurrencyFree (hartPoint);
	}

    /// <summary>
    /// 選択中のアイテム名を取得
    /// </summary>
    /// <returns>The select item name.</returns>
	public string getSelectItemName(){
		return	itemName [selectItem];
	}

    /// <summary>
    /// 指定したアイテムの値段を取得
    /// </summary>
    /// <returns>The item value.</returns>
    /// <param name="num">Number.</param>
	public int getItemValue(int num){
		// Item 5 ignores selectItemBuyCount and costs base + 30 per earlier purchase, so a base of
		// 100 with 2 purchases costs 160. Other items cost base times quantity, so 100 times 3 is
		// 300.
		if (num == 5) {
			return itemValue [num] + 30 * consumeBuyCount [num];
		}
		return	itemValue[num] * selectItemBuyCount;
	}

    /// <summary>
    /// 選択中のアイテムを購入
    /// </summary>
	public void addSelectConsumeItem(){
		// The purchase total drives item 5's price; this array is written to disk by the
		// PlayerPrefs.Save inside addConsumeItem.
		consumeBuyCount [selectItem] += selectItemBuyCount;
		PlayerPrefsX.SetIntArray ("PlayerPrefsConsumeBuyCount", consumeBuyCount);
		addConsumeItem (selectItem);
	}

    /// <summary>
    /// 指定したアイテムを購入
    /// </summary>
    /// <param name="num">Number.</param>
	private void addConsumeItem(int num){
		consumeItems[num] += selectItemBuyCount;
		PlayerPrefsX.SetIntArray ("PlayerPrefsConsumeItems", consumeItems);
		PlayerPrefs.Save ();
	}

    /// <summary>
    /// 現在選択されているアイテムを使用する
    /// </summary>
	public void useSelectConsumeItem(){
		useConsumeItem (selectItem);
		// Item 5 evolves the displayed character instead of adding love.
		if (selectItem == 5) {
			NextStageCharacter(tempID);
			dialogManager.OnCloseDialog();
		} else {
			// Love added is itemEffect times the like multiplier times tempRiseLP: an itemEffect
			// of 20 on a liked item passes 30 units.
			float effect = 0;
			// foodLikes is indexed by character ID, then by item; any value other than 0, 1 or 2
			// leaves effect at 0.
			int flag = foodLikes [tempID].likes [selectItem];
			switch (flag)
			{
				case 0:
					effect = 1.5f;
					Debug.Log ("Like");
					break;
				case 1:
					effect = 1f;
					Debug.Log ("Normal");
					break;
				case 2:
					effect = 0.5f;
					Debug.Log ("Bad");
					break;
			}
			/*ラブ度上げ*/
			addSelectCharacterLP (itemEffect [selectItem] * effect);
			/*ダイアログ非表示*/
			dialogManager.OnCloseDialog ();
			/*アイテム演出*/
			Debug.Log (string.Empty + flag + (tempStage*3));
			// The reaction index groups three reactions per stage, so a bad gift (2) at stage 1
			// gives 2 + 3 = 5.
			detailManager.OnGiftItem(flag, flag + (tempStage*3));
			saveCharacterLP ();
		}
	}

	/// <summary>
	/// 指定したアイテムを使用する
	/// </summary>
	/// <param name="num">Number.</param>
	private void useConsumeItem(int num){
		consumeItems[num]--;
		PlayerPrefsX.SetIntArray ("PlayerPrefsConsumeItems", consumeItems);
		PlayerPrefs.Save ();
	}

    /// <summary>
    /// 選択したアイテムを購入する
    /// </summary>
	public void OnBuySelectItem(){
		// The price is taken first, and items are added only when the balance covered it.
		if (useCurrencyFree (getItemValue(selectItem)) ) {
			/*ログイン消費アイテムの数を増やす*/
			addSelectConsumeItem ();
			dialogManager.ShowBuySuccess();
			shopManager.OnUpdateItemCount();
		} else {
			/*ゲーム内通貨が足りなかった時*/
			dialogManager.ShowBuyFailed();
		}
	}

    /// <summary>
    /// ゲーム内通貨でラブ度増加アイテム-エルダーぬいぐるみを購入
    /// </summary>
	public void OnBuyNonConsume1(){
		// One-time unlock: the flag, its effect and its PlayerPrefs key are set once, and no
		// currency is deducted in this method.
		if (gaugeUP)
			return;

		gaugeUP = true;

		OnBuyConfirmNonConsume1 ();
		PlayerPrefs.SetInt ("PlayerPrefsGaugeUP",1);
		PlayerPrefs.Save ();
	}
	
    /// <summary>
    /// 以前購入したフラグを取得して反映
    /// </summary>
	public void OnBuyConfirmNonConsume1(){
		if (!gaugeUP)
			return;

		strokeGauge.spriteName = "nade_gauge_3";
		// The stroke upgrade's icon item_16 takes precedence and is not replaced.
		if (strokeIcon.spriteName != "item_16") {
			strokeIcon.color = Color.white;
			strokeIcon.spriteName = "item_15";
		}
		// Doubles the max each time it runs with gaugeUP set. It therefore runs once per session:
		// from Awake when already owned, or from OnBuyNonConsume1, which returns early once the
		// upgrade is owned.
		maxStrokePoint = maxStrokePoint * 2;
		strokeGauge.fillAmount = strokePoint / maxStrokePoint;
		shopManager.nonConsumeBtns[0].isEnabled = false;
		// Button 4 is disabled once the gauge, stroke and heart upgrades are all owned; each of
		// the three confirm methods checks the other two.
		if (strokeUP && bottiPlus) {
			shopManager.nonConsumeBtns[4].isEnabled = false;
		}
	}
	
    /// <summary>
    /// ゲーム内通貨でラブ度増加アイテム-からあげ定食を購入
    /// </summary>
	public void OnBuyNonConsume2(){
		if (strokeUP)
			return;
		
		strokeUP = true;
		
		OnBuyConfirmNonConsume2 ();
		PlayerPrefs.SetInt ("PlayerPrefsStrokeUP",1);
		PlayerPrefs.Save ();
	}
	
    /// <summary>
    /// 以前購入しているか確認して、反映
    /// </summary>
	public void OnBuyConfirmNonConsume2(){
		// Sets sUP in both cases, so the call in Awake also sets the default of 1.
		if (!strokeUP) {
			sUP = 1f;
		} else {
			sUP = 2f;
			strokeIcon.color = Color.white;
			strokeIcon.spriteName = "item_16";
			shopManager.nonConsumeBtns [1].isEnabled = false;
			if (gaugeUP && bottiPlus) {
					shopManager.nonConsumeBtns [4].isEnabled = false;
			}
		}
	}
	
    /// <summary>
    /// 既読確認でぼっち用ラブ度アップ
    /// </summary>
	public void OnBuyNonConsume3(){
		if (bottiPlus)
			return;
		
		bottiPlus = true;
		
		OnBuyConfirmNonConsume3 ();
		PlayerPrefs.SetInt ("PlayerPrefsBottiPlus",1);
		PlayerPrefs.Save ();
	}

    /// <summary>
    /// 以前購入しているか確認して、反映
    /// </summary>
	public void OnBuyConfirmNonConsume3(){
		// With eveRank 1, hartPoint is 3, or 6 with bottiPlus.
		if (bottiPlus) {
			/*ラブ度上昇値の変更*/
			hartPoint = (2 + eveRank) * 2;
			shopManager.nonConsumeBtns[2].isEnabled = false;
			hartManager[0].changeHart();
			hartManager[1].changeHart();
			hartManager[2].changeHart();
			if (gaugeUP && strokeUP) {
					shopManager.nonConsumeBtns[4].isEnabled = false;
			}
		}
		else {
			hartPoint = 2 + eveRank;
		}
	}

    /// <summary>
    /// ゲーム内通貨で広告削除-コンビーフ缶を購入
    /// </summary>
	public void OnBuyNonConsume4(){
		if (adDeleteFlag)
			return;

		adDeleteFlag = true;

		// This unlock also adds 500 to the balance.
		addCurrencyFree (500);

		OnBuyConfirmNonConsume4 ();
		PlayerPrefs.SetInt ("PlayerPrefsADelete",1);
		PlayerPrefs.Save ();
	}
	
    /// <summary>
    /// 以前購入しているか確認して、反映
    /// </summary>
	public void OnBuyConfirmNonConsume4(){
		if (!adDeleteFlag)
			return;

		// Hides the banner now; from then on, ShowAdBanner and ShowInter check adDeleteFlag.
		HideAdBanner();
		shopManager.nonConsumeBtns [3].isEnabled = false;
	}
	
	/// <summary>
	/// 創造されたワードを使用してゲームを始める場合に現在のゲーム内通貨が足りなかった場合のみ使用してほしいメソッド
	/// </summary>
	/// <returns><c>true</c>, if currency free create was confirmed, <c>false</c> otherwise.</returns>
	public bool confirmCurrencyFreeCreate(){
		// Creation is free during the tutorial, matching CreateCharacter, which skips the charge
		// then.
		if (TutorialFlag)
			return	true;
		return	confirmCurrencyFree (createValue);
	}
	/// <summary>
	/// 指定した値挿を所持しているか確認する
	/// </summary>
	/// <returns><c>true</c>, if currency free was confirmed, <c>false</c> otherwise.</returns>
	/// <param name="cost">Cost.</param>
	public bool confirmCurrencyFree(int cost){
		// Compares against the absolute cost, so -50 and 50 both need a balance of 50.
		if (currency_free < Mathf.Abs(cost)) {
			return	false;
		}
		return	true;
	}

    /// <summary>
    /// 指定した値段分ゲーム内通貨を消費する
    /// </summary>
    /// <returns><c>true</c> 所持通貨が消費量に満たなかった場合-<c>false</c> otherwise.</returns>
    /// <param name="use">Use.</param>
	private	bool useCurrencyFree(int use){
		// Returns true after deducting; false leaves the balance unchanged.
		if (currency_free < Mathf.Abs (use)) {
			return	false;
		}
		addCurrencyFree (-use);
		return	true;
	}

    /// <summary>
    /// 指定した値段分ゲーム内通貨を増加させる
    /// </summary>
    /// <param name="add">Add.</param>
	public void addCurrencyFree(int add){
		currency_free += add;
		// add may be negative for spending; the balance is stored without PlayerPrefs.Save and
		// reaches disk at the next Save call.
		PlayerPrefs.SetInt ("PlayerPrefsCurrency_free", currency_free);
		cFreeLabel.text = currency_free.ToString ("#,0");
	}

    /// <summary>
    /// 創造に失敗した時
    /// </summary>
	public void FailedCreateCharacter() {

		/*創造費用分のゲーム内通貨を消費する*/
		addCurrencyFree (-createValue);

		// Character 10's slot is raised to stage 1 if it is still 0, and its select icon is
		// updated.
		if (charaStageArray [10] == 0) {
			int	charaID = 10;
			charaStageArray [charaID] = 1;
			selectManager.ChangeBtnIcon (charaID, 1);
			PlayerPrefsX.SetIntArray ("PlayerPrefsCharaStage", charaStageArray);
			PlayerPrefs.Save ();
		}

		GoogleAnalytics.Client.CreateHit(GoogleAnalyticsHitType.EVENT);
		GoogleAnalytics.Client.SetEventCategory("創造失敗");
		GoogleAnalytics.Client.SetEventAction(names[tempID]);
		GoogleAnalytics.Client.Send();

		// Opens the detail screen of character 10 and plays the failure effect.
		ShowDetail(10);
		dialogManager.ShowCreateFailedEffect ();
	}

    /// <summary>
    /// 創造に成功した際にキャラの状態を解除する。
    /// </summary>
    /// <param name="charaID">Chara I.</param>
	public void CreateCharacter(int charaID) {
		// Acts only for a character not yet created; otherwise nothing happens.
		if (charaStageArray [charaID] == 0) {
			Debug.Log ("CreateCharacter : " + charaID);
			/*ゲーム内通貨を使用する*/
			if (!TutorialFlag) {
				addCurrencyFree (-createValue);
			}
			/*値の保存*/
			charaStageArray [charaID] = 1;
			/*創造した順に配列へ格納*/
			createIdArray [createCount] = charaID;
			// Two-way mapping: with two characters created before, creating ID 7 sets
			// createIdArray[2] = 7 and createNumArray[7] = 2, and createCount then becomes 3.
			createNumArray [charaID] = createCount;
			homeManager.OnCharacterActive (createCount, charaID, 1);
			selectManager.ChangeBtnIcon (charaID, 1);

			createCount++;

			/*お試し版ストーリー解放*/
			anLockStoryArray [charaID]++;
			// anLockStoryArray went from -1 to 0 above, unlocking the first story, and all changed
			// arrays are saved together.
			PlayerPrefs.SetInt ("PlayerPrefsCreateCount", createCount);
			PlayerPrefsX.SetIntArray ("PlayerPrefsCreateID", createIdArray);
			PlayerPrefsX.SetIntArray ("PlayerPrefsCreateNum", createNumArray);
			
			PlayerPrefsX.SetIntArray ("PlayerPrefsCharaStage",charaStageArray);
			PlayerPrefsX.SetIntArray ("PlayerPrefsAnLockStory", anLockStoryArray);
			PlayerPrefs.Save ();
			dialogManager.OnCloseDialog ();

			// Goes to the story screen, enables the new story button and opens the stage-1 story,
			// then starts the creation presentation at stage 0.
			ShowStory ();
			storyManager.OnAnLockStory (createNumArray [charaID], anLockStoryArray [charaID]);

			/*新規ストーリー表示*/
			storyManager.OnSelectInitStory (charaID, 1);

			OnShowCreateCharacter (charaID, 0);

			GoogleAnalytics.Client.CreateHit(GoogleAnalyticsHitType.EVENT);
			GoogleAnalytics.Client.SetEventCategory("創造成功");
			GoogleAnalytics.Client.SetEventAction(names[charaID]);
			GoogleAnalytics.Client.Send();

			GoogleAnalytics.Client.CreateHit(GoogleAnalyticsHitType.EVENT);
			GoogleAnalytics.Client.SetEventCategory("カノジョ創造数");
			GoogleAnalytics.Client.SetEventAction(createCount.ToString());
			GoogleAnalytics.Client.Send();
		}
	}

    /// <summary>
    /// キャラの進化
    /// </summary>
    /// <param name="charaID">Chara I.</param>
	private void NextStageCharacter(int charaID) {
		Debug.Log("NextStageCharacter");
			/*値の保存*/
			charaStageArray [charaID] ++;
		// Stage values are 1-based, so after the increment this is the new stage number passed to
		// the select icon, the home character and the story.
		int	stage = charaStageArray [charaID];
			selectManager.ChangeBtnIcon (charaID, stage);
			homeManager.OnCharacterActive (createNumArray [charaID], charaID, stage);
			/*ストーリー・エンディング解放*/
				common.SetActive (false);
				// Character 10 gets no story unlock here; the others unlock their next story and
				// open it on the story screen.
				if(charaID != 10){
					anLockStoryArray[charaID]++;
					ShowStory ();
					storyManager.OnAnLockStory (createNumArray [charaID], anLockStoryArray [charaID]);
					/*新規ストーリー表示*/
					storyManager.OnSelectInitStory (charaID, stage);
				}
				// Runs the evolution presentation, which also advances the displayed stage.
				StartCoroutine ("ChangeDetailCharacter", "evo");

			/*ストーリー解放*/
			PlayerPrefsX.SetIntArray ("PlayerPrefsCharaStage",charaStageArray);
			PlayerPrefsX.SetIntArray ("PlayerPrefsAnLockStory", anLockStoryArray);
			PlayerPrefs.Save ();
			
			GoogleAnalytics.Client.CreateHit(GoogleAnalyticsHitType.EVENT);
			GoogleAnalytics.Client.SetEventCategory("進化");
			GoogleAnalytics.Client.SetEventAction(names[charaID] + stage);
			GoogleAnalytics.Client.Send();
	}

    /// <summary>
    /// キャラクターマテリアルフェードアウト
    /// </summary>
	public void OnCharaFadeOut() {
		if (fadeFlag)
			return;
		// fadeFlag records the faded-out state, so a second fade-out, or a fade-in while opaque,
		// is ignored.
		fadeFlag = true;
		charaMaterial.DOFade (0, 1f);
	}

    /// <summary>
    /// キャラクターマテリアルフェードイン
    /// </summary>
	public void OnCharaFadeIn() {
		if (!fadeFlag)
			return;
		fadeFlag = false;
		charaMaterial.DOFade (1, 1f);
	}

    /// <summary>
    /// キャラクターマテリアルフェードイン
    /// </summary>
	public void OnCharaClearFadeIn() {
		if (!fadeFlag)
			return;
		fadeFlag = false;
		// Starts from transparent and fades in after a 2.5-second delay; callers set fadeFlag to
		// true first so that the guard lets it run.
		charaMaterial.color = new Color (1f, 1f, 1f, 0f);
		charaMaterial.DOFade (1, 1f).SetDelay (2.5f);
	}

    /// <summary>
    /// キャラクターのポジションを保存して拡大する
    /// </summary>
	public void OnCharaScaleUP() {
		// The position is saved so that OnCharaScaleDown can restore it.
		defPosi = selectChara.transform.position;
		selectChara.transform.ScaleUP (0.1f);
	}

    /// <summary>
    /// キャラクターのポジションと拡大を元に戻す
    /// </summary>
	public void OnCharaScaleDown() {
		selectChara.transform.position = defPosi;
		selectChara.transform.ScaleDown (0.1f);
		OnResetTrigger ();
	}

	public void OnSmile(bool smile){
		// Only stages above 0 of characters other than 10 get an Animator assigned in this class.
		if (tempStage <= 0 || tempID == 10) {
			return;
		}
		selectCharaAnimator.SetBool ("smileWait", smile);
	}

    /// <summary>
    /// 押されたボタン名をアニメーションナンバーに変換
    /// ボタンコンポーネント汎用メソッド
    /// </summary>
	public void OnMotion() {

		// The pressed button's name must be an integer; it is shifted by one, so a button named 0
		// triggers animation 1.
		int num = System.Int32.Parse( UIButton.current.name );
		SingletonMonoBehaviourFast<GameManager>.Instance.OnAnimation (num+1);
	}

    /// <summary>
    /// アニメーションナンバーをハッシュ値に変換
    /// </summary>
    /// <param name="num">Number.</param>
	public void OnAnimation(int num) {
		Debug.Log ("OnAnimation : " + num);
		// 12 and 13 fade the material and apply to every character; the other numbers need an
		// animated character.
		if (num == 12) {
			OnCharaFadeOut ();
		} else if (num == 13) {
			OnCharaFadeIn();
		} else {
			if (tempStage <= 0 || tempID == 10) {
				return;
			}
			// 0 is the empty trigger.
			if (num == 0)
				/*原作ではモーションなし*/
				return;
			// 1 is wait, and it is skipped when the animator is already in the wait state.
			if (num == 1) {
				if (selectCharaAnimator.GetCurrentAnimatorStateInfo (0).nameHash == waitState) {
					return;
				}
			}
			// 2 to 7 map to talk, neck, question, doya, joy and smile.
			selectCharaAnimator.SetTrigger (AnimeTriggers [num]);
		}
	}

    /// <summary>
    /// キャラクター進化
    /// </summary>
	public void OnChangeDetailCharacter(){
		// Cycles the displayed stage on the detail screen.
		StartCoroutine ("ChangeDetailCharacter", "normal");
	}

    /// <summary>
    /// 進化演出用コルーチン処理
    /// </summary>
    /// <returns>The detail character.</returns>
    /// <param name="type">Type.</param>
	private IEnumerator ChangeDetailCharacter(string type){
		/*白画面表示*/
		loadFrameSP.alpha = 1f;
		loadManager.LoadingActive();
		// Waits until an animated character is back in the wait state before switching.
		if (tempStage > 0 && tempID != 10) {
			yield return new WaitForEndOfFrame ();
			while(selectCharaAnimator.GetCurrentAnimatorStateInfo(0).nameHash != waitState){
				yield return new WaitForEndOfFrame();
			}
		}
		yield return new WaitForSeconds(0.5f);
		/*カノジョ非表示*/
		if(selectChara != null){
			selectChara.SetActive(false);
		}
		
		/*フェードアウト*/
		if(fadeFlag){
			// Undoes any fade so the next character starts opaque.
			fadeFlag = false;
			charaMaterial.color = Color.white;
		}
		
		yield return new WaitForEndOfFrame ();

		tempStage++;
		// Cycles through reached stages: with a highest index of 2, the display goes 0, 1, 2 and
		// then back to 0.
		if(tempStage > getSelectCharaStage()){
			tempStage = 0;
		}

		// Created characters take their rise rate by creation order and their object from
		// charaParent's stage child, then its ID child; character 10 keeps one object and swaps
		// its sprite.
		if (tempID != 10) {
			/*ラブ度加算変値*/
			tempRiseLP = riseLPArrays [tempStage] [createNumArray [tempID]];
			/*正式代入*/
			selectChara = charaParent
			.GetChild (tempStage)
			.GetChild (tempID)
			.gameObject;
		} else {
			/*ラブ度加算変値*/
			tempRiseLP = riseLPArrays [tempStage][10];
			/*正式代入*/
			selectChara.GetComponent<SpriteRenderer> ().sprite = eveSP [tempStage];
		}

		yield return new WaitForEndOfFrame ();
		if (tempStage > 0 && tempID != 10) {
			/*アニメ代入*/
			selectCharaAnimator = selectChara.GetComponent<Animator> ();
			waitState = Animator.StringToHash ("Base Layer.wait");
		}

		if (selectChara != null) {
			selectChara.SetActive(true);
		}
		yield return new WaitForSeconds (0.5f);

		// normal fades the white frame out and refreshes the detail view; evo waits 1 second, sets
		// fadeFlag so OnCharaClearFadeIn passes its guard, and plays the create effect.
		switch (type) {
		case "normal":
			/*白クリア*/
			DOTween.To (() => 1f, (alpha) => loadFrameSP.alpha = alpha, 0f, 1f)
			.OnComplete (() => {
				loadManager.NotActive();
				detailManager.ShowUpdate(clearFlag);
			});
			break;
		case "evo":
			yield return new WaitForSeconds(1f);
			fadeFlag = true;
			if (tempID != 10) {
				storyManager.OnTalkInit ();
			} else {
				detailManager.myUI.SetActive(false);
			}
			OnCharaClearFadeIn ();
			loadManager.ShowCreateEffect (false);
			break;
		}
	}

    /// <summary>
    /// ホーム画面で指定したカノジョ演出
    /// </summary>
    /// <param name="num">Number.</param>
    /// <param name="flag">If set to <c>true</c> flag.</param>
	public void ShowHomeCharacter(int num, bool flag){
		/*ラブ度上昇演出フラグ*/
		if (flag && num == 10) {
			/*エヴァンゼリンの特殊演出*/
			ShowStory();
			// A balloon tap on slot 10 opens the story screen for the pre-ending scene instead.
			SingletonMonoBehaviourFast<GameManager>.instance.storyManager.OnPreEnding();
			return;
		}

		// Remembers whether this visit came from a balloon; for such visits OnHideCharacter pays
		// 20 currency and frees one balloon slot.
		addBalloonFlag = flag;
		
		// Locks screen changes and HideHomeCharacter until the balloon text finishes typing in
		// OnShowCharacter.
		scMoveLock = true;
		HideAdBanner ();
		// num is a creation-order slot; it is turned into a character ID and that character's
		// 0-based stage.
		int	id = createIdArray[num];
		int	stage = getSelectCharaStage(id);
		menu.SetActive (false);

		/*吹き出し初期化*/
		balloon.alpha = 0.01f;
		balloon.gameObject.SetActive (true);
		balloonLabel.text = string.Empty;
		switch (stage) {
		case 0:
			if(flag){
				balloonText = tapTalks[id].talkStage1 [0];
			} else {
				/*通常タッチ用*/
				int	value = tapTalks[id].talkStage1.Length;
				balloonText = tapTalks[id].talkStage1 [UnityEngine.Random.Range (1, value)];
			}
			/*吹き出し処理のアニメナンバー受け取り*/
			animeNum = 0;
			break;
		case 1:
			if(flag){
				balloonText = tapTalks[id].talkStage2 [0];
				animeNum = tapTalks[id].motionStage2 [0];
			} else {
				/*通常タッチ用*/
				int	value = tapTalks[id].talkStage2.Length;
				int	random = UnityEngine.Random.Range (1, value);

				balloonText = tapTalks[id].talkStage2 [random];
				animeNum = tapTalks[id].motionStage2 [random];
			}
			break;
		case 2:
			if(flag){
				balloonText = tapTalks[id].talkStage3 [0];
				animeNum = tapTalks[id].motionStage3 [0];
			} else {
				/*通常タッチ用*/
				int	value = tapTalks[id].talkStage3.Length;
				int	random = UnityEngine.Random.Range (1, value);
				
				balloonText = tapTalks[id].talkStage3 [random];
				animeNum = tapTalks[id].motionStage3 [random];
			}
			break;
		}
		/*カノジョ登場時にホーム画面UIを非表示に*/
		homeManager.myUI.SetActive (false);
		// Home UI is hidden and the characters are moved off screen to local y -1000; the entrance
		// later moves them to -320.
		homeManager.myContent.SetActive (false);
		/*カノジョ画面外へ移動する*/
		charaParent.localPositionY (-1000f);

		loadFrameSP.alpha = 1f;
		loadManager.LoadingActive();

		/*カノジョ表示*/
		ShowSelectCharacter (id, stage, "home");
	}

    /// <summary>
    /// ホーム画面で表示中のカノジョを終了して画面外に移動
    /// </summary>
	public void HideHomeCharacter() {
		// Ignored until the entrance has finished and released scMoveLock.
		if (scMoveLock)
			return;
		balloon.gameObject.SetActive (false);
        /*カノジョ非表示*/
		StartCoroutine ("OnHideCharacter", "home");
	}

    /// <summary>
    /// キャラクター選択した時に呼び出し、選択したキャラクターを表示していく
    /// </summary>
	private void OnShowDetailCharacter() {
		loadFrameSP.alpha = 1f;
		loadManager.LoadingActive();
		// Shows the selected character at its highest reached stage.
		ShowSelectCharacter (selectCharaID, getSelectCharaStage(), "detail");
	}

    /// <summary>
    /// ストーリーでボタン押下で表示する時用
    /// </summary>
    /// <param name="id">Identifier.</param>
    /// <param name="stage">Stage.</param>
	public void OnShowStoryCharacter(int id, int stage) {
		common.SetActive (false);
		loadFrameSP.alpha = 1f;
		loadManager.LoadingActive();
		ShowSelectCharacter (id, stage, "story");
	}

    /// <summary>
    /// creteシーンでステージを移した時
    /// </summary>
    /// <param name="id">Identifier.</param>
    /// <param name="stage">Stage.</param>
	public void OnShowCreateCharacter(int id, int stage) {
		common.SetActive (false);
		loadFrameSP.alpha = 1f;
		// Uses the create loading variant; the create path of OnShowCharacter plays its own effect
		// and does not tween the white frame.
		loadManager.CreateActive();
		ShowSelectCharacter (id, stage, "create");
	}
	
	/// <summary>
	/// i番目のカノジョ表示時
	/// </summary>
	/// <param name="id">Identifier.</param>
	/// <param name="stage">Stage.</param>
	/// <param name="type">Type.</param>
	private void ShowSelectCharacter(int id, int stage, string type) {
		/*一時保存と同じだった時は丸々スキップ*/
		if (tempID != id || tempStage != stage) {

			// Reassigned only when the ID or stage differs; repeating the same pair reuses the
			// previous object and animator.
			tempID	= id;
			tempStage = stage;
			
			if (tempID == 10) {
				tempRiseLP = riseLPArrays [tempStage][10];
				// Character 10 is charaParent's child at index 3, after the stage containers at
				// indexes 0 to 2, and its image is picked by stage.
				selectChara = charaParent
					.GetChild (3)
					.gameObject;
				selectChara.GetComponent<SpriteRenderer> ().sprite = eveSP [tempStage];
			} else {
				tempRiseLP = riseLPArrays [tempStage][createNumArray[tempID]];
				/*正式代入*/
				selectChara = charaParent
				.GetChild (tempStage)
				.GetChild (tempID)
				.gameObject;
			}
			
			// Only animated characters get an Animator and the hash of Base Layer.wait, which the
			// coroutines use to wait for the idle state.
			if (tempStage > 0 && tempID != 10) {
				/*アニメ代入*/
				selectCharaAnimator	= selectChara.GetComponent<Animator>();
				waitState = Animator.StringToHash ("Base Layer.wait");
			}

		}

		StartCoroutine ("OnShowCharacter", type);
	}

	/// <summary>
	/// ロード演出用コルーチン
	/// </summary>
	/// <returns>The show character.</returns>
	/// <param name="type">Type.</param>
	private IEnumerator OnShowCharacter(string type) {
		yield return new WaitForEndOfFrame ();
		
		/*３Dオブジェクトの場合は必要アニメ取得必要あり*/
		if(selectChara != null){
			selectChara.SetActive(true);
		}

		// Creation waits 1.5 seconds, then fades the character in from transparent with the create
		// effect.
		if (type.Equals ("create")) {
			/*作成演出のみ*/
			yield return new WaitForSeconds(1.5f);
			fadeFlag = true;
			storyManager.OnTalkInit ();
			OnCharaClearFadeIn ();
			loadManager.ShowCreateEffect (true);
		} else {
			/*他は同じ*/
			yield return new WaitForSeconds(1f);
			// Other types wait 1 second, then fade the white frame out over 1 second before their
			// final step.
			DOTween.To (() => 1f, (alpha) => loadFrameSP.alpha = alpha, 0f, 1f)
			.OnComplete (() => {
				switch (type) {
				// Home plays the tap sound, drops the characters to y -320 in 0.25 seconds, fades
				// the balloon in over 0.5 seconds, starts the motion and types the line over 0.8
				// seconds, and only then releases scMoveLock. The loading overlay is hidden as the
				// drop starts.
				case "home":
					/* サウンド再生 */
					ShowSE ();
					/* カノジョ登場演出 */
					charaParent.DOLocalMoveY (-320f, 0.25f, false)
					.OnComplete (() => {
						/*吹き出し部分表示*/
						DOTween.To (() => balloon.alpha, (p) => balloon.alpha = p, 1, 0.5f)
							.OnComplete (() => {
								Debug.Log ("Balloon OK");
								/*アニメーション始動*/
								OnAnimation (animeNum);
								DOTween.To (() => string.Empty, (txt) => balloonLabel.text = txt, balloonText, 0.8f)
								.SetEase (Ease.Linear)
								.OnComplete (() => {
									Debug.Log ("show tap text complete");
									/*ストローク・アニメ可能*/
									scMoveLock = false;
								});
						});
					});
					loadManager.NotActive ();
					break;
				case "story":
					storyManager.TalkStart ();
					loadManager.NotActive ();
					break;
				case "detail":
					detailManager.ShowUpdate (clearFlag);
					loadManager.NotActive ();
					break;
				}
			});
		}
	}
	
	private void OnHideDetailCharacter() {
		StartCoroutine ("OnHideCharacter", "detail");
	}

	public void OnHideStoryCharacter() {
		StartCoroutine ("OnHideCharacter", "story");
	}

	public void OnHidePreEndStoryCharacter() {
		StartCoroutine ("OnHideCharacter", "ending");
	}

	public void OnContinueStory() {
		// Switches to character 10 at stage 1 before hiding, so the animator branch is skipped and
		// the takeru case shows that character's object.
		tempID = 10;
		tempStage = 1;
		StartCoroutine ("OnHideCharacter", "takeru");
	}

	private IEnumerator OnHideCharacter(string type) {

		loadFrameSP.alpha = 1f;
		loadManager.LoadingActive();
		/*キャラクターのアニメ停止*/
		if (tempStage > 0 && tempID != 10) {
			// Pending triggers are cleared so the animator can return to wait; characters 0 and 1
			// have extra triggers.
			selectCharaAnimator.ResetTrigger ("talk");
			selectCharaAnimator.ResetTrigger ("neck");
			selectCharaAnimator.ResetTrigger ("smile");
			selectCharaAnimator.ResetTrigger ("joy");
			selectCharaAnimator.ResetTrigger ("question");
			selectCharaAnimator.ResetTrigger ("doya");

			selectCharaAnimator.ResetTrigger ("surprised");
			selectCharaAnimator.ResetTrigger ("dere");
			if (tempID == 0) {
				selectCharaAnimator.ResetTrigger ("song");
				selectCharaAnimator.ResetTrigger("sleep");
			}
			if (tempID == 1) {
				selectCharaAnimator.ResetTrigger("sleep");
			}

			// After a short wait, the animator is polled each frame until it reaches the wait
			// state.
			yield return new WaitForSeconds(0.25f);
			/*アイドル状態にもどす*/
			while(selectCharaAnimator.GetCurrentAnimatorStateInfo(0).nameHash != waitState){
				yield return new WaitForEndOfFrame();
			}
		}
		
		yield return new WaitForSeconds(0.25f);
		/*カノジョ非表示*/
		if (selectChara != null) {
			selectChara.SetActive (false);
		}
		
		/*フェードアウト*/
		if(fadeFlag){
			fadeFlag = false;
			charaMaterial.color = Color.white;
		}
		
		switch (type) {
			case "home":
				/*ホーム画面HGをもとに戻す*/
				homeManager.myUI.SetActive(true);
				homeManager.myContent.SetActive(true);
				ShowAdBanner();
				menu.SetActive (true);
				// A balloon visit frees one balloon slot and pays 20 currency.
				if(addBalloonFlag){
					balloonCount--;
					addBalloonFlag = false;
					addCurrencyFree(20);
				}
				/*白クリア*/
				DOTween.To(() => 1f, (alpha) => loadFrameSP.alpha = alpha, 0f, 1f )
				.OnComplete(() => {
						loadManager.NotActive();
						common.SetActive(true);
				});
				break;
			case "detail":
				/*白クリア*/
				DOTween.To(() => 1f, (alpha) => loadFrameSP.alpha = alpha, 0f, 1f )
				.OnComplete(() => {
						loadManager.NotActive();
						common.SetActive(true);
				});
				break;
			case "story":
				/*ストーリー画面をもとに戻す*/
				storyManager.TalkEnd ();
				/*白クリア*/
				DOTween.To(() => 1f, (alpha) => loadFrameSP.alpha = alpha, 0f, 1f )
				.OnComplete(() => {
						loadManager.NotActive();
						common.SetActive(true);
				});
				break;
		case "takeru":
				// takeru shows child 3 with the rise rate from column 10 of the current stage, and
				// the talk starts after the fade.
				tempRiseLP = riseLPArrays [tempStage][10];
				selectChara = charaParent
					.GetChild (3)
					.gameObject;
				selectChara.SetActive(true);
				yield return new WaitForSeconds (1f);
				/*白クリア*/
				DOTween.To(() => 1f, (alpha) => loadFrameSP.alpha = alpha, 0f, 1f )
				.OnComplete(() => {
					storyManager.TalkStart();
					loadManager.NotActive();
				});
				break;
		case "ending":
			/*白クリア*/
			DOTween.To(() => 1f, (alpha) => loadFrameSP.alpha = alpha, 0f, 1f )
				.OnComplete(() => {
					loadManager.NotActive();
					common.SetActive(true);
				});
			break;
	    }
	}

	public void OnResetTrigger() {
		/*キャラクターのアニメ停止*/
		if (tempStage > 0 && tempID != 10) {
			selectCharaAnimator.ResetTrigger ("talk");
			selectCharaAnimator.ResetTrigger ("neck");
			selectCharaAnimator.ResetTrigger ("smile");
			selectCharaAnimator.ResetTrigger ("joy");
			selectCharaAnimator.ResetTrigger ("question");
			selectCharaAnimator.ResetTrigger ("doya");

			selectCharaAnimator.ResetTrigger ("surprised");
			selectCharaAnimator.ResetTrigger ("dere");
			if (tempID == 0) {
				selectCharaAnimator.ResetTrigger ("song");
				selectCharaAnimator.ResetTrigger("sleep");
			}
			if (tempID == 1) {
				selectCharaAnimator.ResetTrigger("sleep");
			}
		}
		// Also restores full opacity if the character was faded out.
		if (!fadeFlag)
			return;
		fadeFlag = false;
		charaMaterial.color = new Color (1f, 1f, 1f, 1f);
	}

	public void OnMotionTest(int id, int stage){
		tempID = id;
		tempStage = stage;
		StartCoroutine ("MotionTest");
	}

	private IEnumerator MotionTest(){
		loadFrameSP.alpha = 1f;
		loadManager.LoadingActive();
		// Looks up the character by stage and ID directly and fetches its Animator, with no
		// special case for character 10.
		selectChara = charaParent
			.GetChild (tempStage)
			.GetChild (tempID)
			.gameObject;

		yield return new WaitForEndOfFrame ();
		selectCharaAnimator = selectChara.GetComponent<Animator>();
		waitState = Animator.StringToHash ("Base Layer.wait");
		
		if(selectChara != null){
			selectChara.SetActive(true);
		}
		yield return new WaitForSeconds(1.5f);
		loadManager.NotActive ();
	}

	public void OnBPParticle(Vector3 vec){
		/*ハートエフェクト*/
		hartEffectPool.GetInstance (vec);
		/*ポジション・マテリアル更新*/
		BPPartcleTrans.position = vec;
		// Spawns a pooled heart at vec and emits four burst particles there.
		BPPartcle.Emit (4);
	}

	public void OnBGMove(float x, float time){
		background.DOLocalMoveX (x, time, false);
	}

	private void ShowAdBanner(){
		// No banner with ad removal or during the tutorial; HideAdBanner has no such check.
		if (adDeleteFlag || TutorialFlag)
			return;

		banner.Show ();
	}

	private void HideAdBanner(){
		banner.Hide ();
	}
	
	public void ShowInter(){
		if (adDeleteFlag || TutorialFlag)
			return;

		// Range(0, 100) yields 0 to 99, so 15 of the 100 values show the interstitial, a 15%
		// chance.
		if (Random.Range (0, 100) < 15) {
			NendAdInterstitial.Instance.Show ();
		}
	}
	
	public void PUSH_ONOFF(){
		pushFlag = !pushFlag;
		// Stored without PlayerPrefs.Save, so the next Save call writes it.
		if (pushFlag) {
			PlayerPrefs.SetInt ("PlayerPrefsPush",1);
		} else {
			PlayerPrefs.SetInt ("PlayerPrefsPush",0);
		}
	}

	public void BGM_ONOFF(){
		bgmFlag = !bgmFlag;
		audioBGM.mute = !bgmFlag;
		if (bgmFlag) {
			PlayerPrefs.SetInt ("PlayerPrefsBgm",1);
		} else {
			PlayerPrefs.SetInt ("PlayerPrefsBgm",0);
		}
	}
	
	public void SE_ONOFF(){
		seFlag = !seFlag;
		audioSE.mute = !seFlag;
		// Muting SE also sets NGUI's global sound volume to zero.
		if (seFlag) {
			NGUITools.soundVolume = 1f;
			PlayerPrefs.SetInt ("PlayerPrefsSE",1);
		} else {
			NGUITools.soundVolume = 0f;
			PlayerPrefs.SetInt ("PlayerPrefsSE",0);
		}
	}

	public void ChangeBGM(PlayAudio audio, bool play){
		// An unchanged value returns early, so repeated screen changes keep the track playing.
		// With play false, the clip is loaded but left paused, and PlayBGM resumes it later unless
		// the state is stop.
		if (playAudio == audio)
			return;
		
		if (audio == PlayAudio.stop) {
			audioBGM.Pause();
		} else {
			audioBGM.clip = clipBGM [(int)audio];
			if(play){
				audioBGM.Play();
			} else {
				audioBGM.Pause();
			}
		}
		playAudio = audio;
	}
	
	public void PlayBGM() {
		if (playAudio != PlayAudio.stop) {
			audioBGM.Play ();
		}
	}
	
	public void ShowSE() {
		audioSE.PlayOneShot (showSE);
	}
	
	public void LevelUPSE() {
		audioSE.PlayOneShot (levelUPSE);
	}
	
	public void GoodSE() {
		audioSE.PlayOneShot (goodSE);
	}
	
	public void BadSE() {
		audioSE.PlayOneShot (badSE);
	}
	
	public void BottiYouSE() {
		audioSE.PlayOneShot (bottiSE);
	}
	
	public void LPUPSE() {
		// Played at a 0.7 volume scale.
		audioSE.PlayOneShot (lpupSE, 0.7f);
	}

	public void ShowUnityAds(){
		// The game is paused while the ad plays and the result goes to ResultShopUnityAds; a null
		// placement uses the default one.
		ShowOptions options = new ShowOptions();
		options.pause = true;
		options.resultCallback = ResultShopUnityAds;
		//動画広告を再生する
		Advertisement.Show(null, options);

		GoogleAnalytics.Client.CreateHit(GoogleAnalyticsHitType.EVENT);
		GoogleAnalytics.Client.SetEventCategory("UnityAds");
		GoogleAnalytics.Client.SetEventAction("ShowUnityAds");
		GoogleAnalytics.Client.Send();
	}

	public void ResultShopUnityAds(ShowResult res){
		//Failed  再生失敗
		//Skipped  途中でスキップした
		//Finished  最後まで再生した
		if (res == ShowResult.Failed) {
			Debug.Log("再生失敗");
		//再生キャンセル時
		}else if(res == ShowResult.Skipped){
			Debug.Log("途中でスキップした");
		}else if(res == ShowResult.Finished){
			Debug.Log("最後まで再生した");

			// Only a finished view rewards: the ad button is disabled, a 3600-second cooldown
			// starts and 50 currency is added, and the cooldown is saved right away.
			shopManager.UnityAds(false);
			adsTime = 3600;
			addCurrencyFree(50);
			PlayerPrefs.SetInt("PlayerPrefsAdsTime",3600);
			PlayerPrefs.Save ();
		}
	}

	public void isReadyUnityAds(){
		Debug.Log ("isReadyUnityAds");
		// The ad button is enabled only when an ad is ready and the cooldown has run out.
		shopManager.UnityAds (Advertisement.isReady () && adsTime <= 0);
	}

	/// <summary>
	/// Twitterにてツイート
	/// </summary>
	public void OnTweet() {

			StartCoroutine ("PostTwitterImage");
	}

	/// <summary>
	/// LINEにて投稿
	/// </summary>
	public void OnFace() {
		StartCoroutine ("PostFaceImage");
	}

	/// <summary>
	/// Twitterにてツイート
	/// </summary>
	IEnumerator PostTwitterImage() {
		yield return new WaitForEndOfFrame ();

		string	fileName = null;
		string shareText = null;
		// The share image and text depend on the displayed stage; stage 0 names the character from
		// defName.
		switch (tempStage) {
		case 0:
			fileName = "/share_logo.jpg";
			shareText = string.Format("カノジョを想像して「{0}」が創造されました！" +
				"\niPhone＆Androidアプリ配信中！" +
				"\nDLはこちら→http://app-download.example/dl" +
				"\n＃創造カノジョ ＃ぼっち"
				,defName[tempID]);
			break;
		case 1:
			fileName = string.Format("/share{0}_1.jpg",tempID);
			shareText = "新しいカノジョができました！" +
				"\niPhone＆Androidアプリ配信中！" +
				"\nDLはこちら→http://app-download.example/dl" +
				"\n＃創造カノジョ ＃ぼっち";
			break;
		case 2:
			fileName = string.Format("/share{0}_2.jpg",tempID);
			shareText = "理想のカノジョになりました！" +
				"\niPhone＆Androidアプリ配信中！" +
				"\nDLはこちら→http://app-download.example/dl" +
				"\n＃創造カノジョ ＃ぼっち";
			break;
		}

		string	filePath = Application.persistentDataPath + fileName;

		/*共有用画像がなければ書き出す*/
		if (!File.Exists (filePath)) {
			// The image is copied from StreamingAssets to persistent storage the first time, read
			// through WWW, and reused after that.
			WWW www = new WWW (Application.streamingAssetsPath + fileName);
			yield return www;
			File.WriteAllBytes (filePath, www.bytes);
		}
		SocialConnector.PostMessage (SocialConnector.ServiceType.Twitter, shareText, string.Empty, filePath);
	}

	/// <summary>
	/// LINEにて投稿
	/// </summary>
	IEnumerator PostFaceImage() {
		yield return new WaitForEndOfFrame ();
		
		string shareText = null;
		// Uses shorter stage-based text, which is passed to Application.OpenURL with UTF-8
		// escaping.
		switch (tempStage) {
		case 0:
			shareText = string.Format("カノジョを想像して「{0}」が創造されました！" +
				"\niPhone＆Androidアプリ配信中！" +
				"\nDLはこちら→http://app-download.example/dl"
				,defName[tempID]);
			break;
		case 1:
			shareText = "新しいカノジョができました！" +
				"\nDLはこちら→http://app-download.example/dl";
			break;
		case 2:
			shareText = "理想のカノジョになりました！" +
				"\nDLはこちら→http://app-download.example/dl";
			break;
		}

		// LINEに投稿
		Application.OpenURL ("http://line.naver.jp/R/msg/text/?" + WWW.EscapeURL (shareText, System.Text.Encoding.UTF8));
	}

	/// <summary>
	/// ストアページを開く
	/// </summary>
	public void OpenURL() {
		// Opens the store page for the running platform: the iOS URL on iPhone, the Android URL
		// otherwise.
		Application.OpenURL (Application.platform == RuntimePlatform.IPhonePlayer ? URL_IOS : URL_ANDROID);
	}
}
