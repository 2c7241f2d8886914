/*
 * Drives the main menu. Start wires each button to its screen, dialog or shop, and consumes a
 * one-shot PlayerPrefs flag that opens the campaign screen on entry. While the menu is shown,
 * FixedUpdate periodically re-checks network reachability to enable or disable multiplayer. Update
 * turns an Escape press into a quit confirmation whose sure and cancel handlers unsubscribe
 * themselves. The plane selector found among the children is refreshed when the view is about to
 * appear, and it gates the plane tap zone.
 */
using UnityEngine;

public class MainMenu : UIController {
	private const int DELAY = 10;
	private const string SHOW_CAMPAIGN_KEY = "ShowCampaignAtStart";
	private const string CAMPAIGN_VISITED_KEY = "CampaignVisited";
	private string moreGamesURL	{get{ return androidMoreGamesURL;}}
	
    public string iOSMoreGamesURL = "itms-apps://itunes.com/apps/samplestudio";
    public string androidMoreGamesURL = "market://search?q=pub:Sample+Studio";
	
	public UIButton campaignButton;
	public UIButton multiplayerButton;
	public UIButton achievementButton;
	public UIButton gameCenterButton;
	public UIButton moreGamesButton;
	
	public UIButton m_shareButton;
	public UIButton m_aboutButton;
	public UIButton m_shopButton;
	
	public CampaignScreen campaignScreen;
	public MultiplayerScreen multiplayerScreen;
	public AchievementsScreen achievementsScreen;

	public UITapZone planeTapZone;

	/// <summary>
	/// Stored as an int in PlayerPrefs, and a missing key reads as false. Start reads it once and
	/// clears it before showing the campaign screen, so setting it affects only the next menu
	/// start.
	/// </summary>
	public static bool showCampaignAtStart {
		get { return PlayerPrefs.HasKey(SHOW_CAMPAIGN_KEY) ? PlayerPrefs.GetInt(SHOW_CAMPAIGN_KEY) > 0 : false; }
		set { PlayerPrefs.SetInt(SHOW_CAMPAIGN_KEY, value ? 1 : 0); }
	}
	
	/// <summary>
	/// Counts FixedUpdate steps while the menu is shown; reachability is checked on every DELAY-th
	/// step.
	/// </summary>
	private int tick;
	/// <summary>
	/// Set in Start; until then ViewWillAppear skips the refresh.
	/// </summary>
	private PlayerPlaneSelector m_planeSelector;
	private bool isFocused;
	
	public override void ViewDidDisappear () {
		base.ViewDidDisappear ();
	}
	
	public override void ViewWillAppear () {
		base.ViewWillAppear();
		
		if(m_planeSelector != null){
			
			m_planeSelector.updateNum();
		}
	}
	
	/// <summary>
	/// Removes both handlers from the dialog before quitting.
	/// </summary>
	public void exitGame(ConfirmDialog _conf, bool _type){
		_conf.onSure -= exitGame;
		_conf.onCancel -= keepPlaying;
		Application.Quit();
	}
	
	/// <summary>
	/// Declining the quit removes both handlers, so a later dialog's onSure does not quit.
	/// </summary>
	void keepPlaying(ConfirmDialog _conf, bool _type){
		_conf.onSure -= exitGame;
		_conf.onCancel -= keepPlaying;
	}
	
	void Start() {
		// Looked up first so that ViewWillAppear and the tap zone handler can use it.
		m_planeSelector = this.transform.GetComponentInChildren<PlayerPlaneSelector>();
		
		campaignButton.onClicked += delegate(UIButton button) {
			campaignScreen.Show();
		};

		multiplayerButton.onClicked += delegate(UIButton button) {
			multiplayerScreen.Show();
		};

		// Multiplayer needs a local area network connection; with a carrier-only connection or
		// none at all, the button is disabled. FixedUpdate keeps this state current.
		multiplayerButton.disable = Application.internetReachability != NetworkReachability.ReachableViaLocalAreaNetwork;
		
		achievementButton.onClicked += delegate(UIButton button) {
			achievementsScreen.Show();
		};
		
		moreGamesButton.onClicked += delegate(UIButton button) {

			Application.OpenURL("http://mm.10086.cn");
			
			if(Application.platform == RuntimePlatform.Android){
    			Debug.Log("aaaaaaaaaaa");
			}
		};

		// Each listed pay type shows the same notice dialog; any other pay type shows nothing.
		m_aboutButton.onClicked += delegate(UIButton button) {
			if(Common.ANDROID_PAY_TYPE == Common.ANDROID_PAY_TYPE_A_GAME){
				ConfirmDialog dialog = ConfirmDialog.Show("本游戏版权归样例游戏工作室所有，\r\n游戏中的文字、图片等内容均为游戏版权所有者的个人态度或立场，\r\n中国移动对此不承担任何法律责任。", string.Empty, string.Empty);
				dialog.confirmButtonTip.text = "取消";
				dialog.cancelButtonTip.text = "确定";
			} else if(Common.ANDROID_PAY_TYPE == Common.ANDROID_PAY_TYPE_H_GAME || Common.ANDROID_PAY_TYPE == Common.ANDROID_PAY_TYPE_BOTH_NET || Common.ANDROID_PAY_TYPE == Common.ANDROID_PAY_TYPE_ORIGINAL){
				ConfirmDialog dialog = ConfirmDialog.Show("本游戏版权归样例游戏工作室所有，\r\n游戏中的文字、图片等内容均为游戏版权所有者的个人态度或立场，\r\n中国移动对此不承担任何法律责任。", string.Empty, string.Empty);
				dialog.confirmButtonTip.text = "取消";
				dialog.cancelButtonTip.text = "确定";
			} else if(Common.ANDROID_PAY_TYPE == Common.ANDROID_PAY_TYPE_HUAWEI_NET){
				ConfirmDialog dialog = ConfirmDialog.Show("本游戏版权归样例游戏工作室所有，\r\n游戏中的文字、图片等内容均为游戏版权所有者的个人态度或立场，\r\n中国移动对此不承担任何法律责任。", string.Empty, string.Empty);
				dialog.confirmButtonTip.text = "取消";
				dialog.cancelButtonTip.text = "确定";
			}

		};

		// The shop is marked as not in game before it is shown, since it is opened from the menu.
		m_shopButton.onClicked += delegate(UIButton button) {
			ShopScreen dialog = ShopScreen.Find();
			dialog.setInGame(false);
			dialog.Show();
		};
		
		gameCenterButton.onClicked += delegate(UIButton button) {
			RankDialog.Show("loading");
		};
		
		if(showCampaignAtStart) {
			showCampaignAtStart = false;
			campaignScreen.Show();
		}
		
		// While the selector reports PlayerModeLock the tap is ignored; otherwise it plays a click
		// and opens the campaign screen.
		planeTapZone.onTap += delegate(UITapZone zone) {
			if (m_planeSelector.PlayerModeLock){
				
			} else {
				SoundManager.PlayButtonClick(true);
				campaignScreen.Show();
			}
		};
		
		// The logo shows once, because the shared flag is cleared after the first showing.
		if (myTranslate.getInstane().showLogo) {
		 	GameLogo.Show("gameLogo");
		 	myTranslate.getInstane().showLogo = false;
		}
		
		// On Android the more-games button is activated and enabled whatever its state in the
		// scene.
		if(Application.platform == RuntimePlatform.Android){
			moreGamesButton.gameObject.SetActive(true);
			moreGamesButton.disable = false;
		}
	}
	
	/// <summary>
	/// Unsubscribes itself first, and a confirmed result stops there. Otherwise, on Android, the
	/// pay type picks the billing component on the object named Common.DYNAIMC_GAMEOBJECT_NAME, and
	/// the pay ID comes from that type's table at the selected plane mode index plus 3; for
	/// example, mode index 1 reads entry 4. Other pay types and platforms do nothing.
	/// </summary>
	void OnPayForDialog(ConfirmDialog dialog, bool confirmed){
		dialog.onClosed -= OnPayForDialog;
		
		if (confirmed) {
			return;
		}
		Debug.Log("buy !!!!!!");
		if(Application.platform == RuntimePlatform.Android){
			if(Common.ANDROID_PAY_TYPE == Common.ANDROID_PAY_TYPE_A_GAME){
				GameObject dynamicGameObject = GameObject.Find(Common.DYNAIMC_GAMEOBJECT_NAME);
				myPurchaseLogic mPurchaseLogic = dynamicGameObject.GetComponent<myPurchaseLogic>();
				string m_PayID = Common.ANDROID_PAY_SDK_TABLE[m_planeSelector.PlayerModeIndex + 3];
				mPurchaseLogic.sendBilling(m_PayID, "购买新飞机，可替换当前飞行道具");
			} else if(Common.ANDROID_PAY_TYPE == Common.ANDROID_PAY_TYPE_H_GAME || Common.ANDROID_PAY_TYPE == Common.ANDROID_PAY_TYPE_BOTH_NET){
				GameObject dynamicGameObject_H = GameObject.Find(Common.DYNAIMC_GAMEOBJECT_NAME);
				CmBillingLogic cmBittligLogic = dynamicGameObject_H.GetComponent<CmBillingLogic>();
				string m_PayID = Common.ANDROID_PAY_SDK_HGAME[m_planeSelector.PlayerModeIndex + 3];
				cmBittligLogic.sendBilling(m_PayID);
			}
		}
	}
	
	void FixedUpdate() {
		if (show) {
			// The increment comes after the test, so ticks 0, 10, 20 and so on pass: the check
			// runs on the first shown step and on every tenth step after it.
			if (tick++ % DELAY == 0) {
				bool unreached = Application.internetReachability != NetworkReachability.ReachableViaLocalAreaNetwork;
				// Writes the button state only when reachability has changed.
				if(multiplayerButton.disable != unreached) {
					multiplayerButton.disable = unreached;
				}
			}
		}
	}
	
	/// <summary>
	/// Blinks the campaign button only when campaign data exists and no mission has been completed
	/// yet.
	/// </summary>
	public override void ViewDidAppear() {
		CampaignData data = CampaignData.Find();
		if(data != null && data.completedMissionCount == 0) {
			campaignButton.view.Blink(true);
		}
	}

	void Update () {
		if (show) {
			// Every Escape press while shown opens a new confirmation and adds both handlers to
			// it; whichever handler runs removes both, so a handled dialog keeps none.
			if (Input.GetKeyDown(KeyCode.Escape)) {
				ConfirmDialog dialog = ConfirmDialog.Show("是否要退出游戏?", string.Empty, string.Empty);
				dialog.confirmButtonTip.text = "取消";
				dialog.cancelButtonTip.text = "确定";
				dialog.onSure += exitGame;
				dialog.onCancel += keepPlaying;
			}
		}
	}
}
