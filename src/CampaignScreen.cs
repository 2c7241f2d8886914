/*
 * Supplies the paged mission-selection grid with data from the campaign's mission list and reacts
 * to the page controller's events. Start hooks those events and, while a stored preference key is
 * absent, shows a guide child with enlarged text. Each page change sums earned and maximum medals
 * over that page's missions for the medals display. A click loads the mission only when it is
 * open. A confirm-dialog handler sends a billing request through a component found on a named
 * scene object.
 */
using UnityEngine;

public class CampaignScreen : PageDataProvider {
	public PageController pageController;

	public MedalsInfo medalsInfo;

	private CampaignData campaignData;

	void Start() {
		campaignData = CampaignData.Find();

		pageController.onElementClicked += OnElementClicked;
		pageController.onPageSet += OnPageSet;
		// The guide shows only while the stored key is missing, and each missing child object is
		// skipped.
		if(!PlayerPrefs.HasKey(Common.TAG_FIRST_CHOOSE_1_GAME)){

			Transform skyTonightGuide = this.transform.Find("SkyTonightGuide");
			if(skyTonightGuide !=null){
				
				//显示新手教学
				skyTonightGuide.gameObject.SetActive(true);

				Transform guideText = skyTonightGuide.transform.FindChild("leftArrow/GuideText");
				if(guideText != null){
					
					// 将字体调大一号
					TextMesh text = guideText.gameObject.GetComponent<TextMesh>();
					if(text != null){
						text.fontSize += 5 ;
					}
				}
			}
		}
	}
			
	void OnPageSet(PageController pageController, int index) {
		// The page index times the page size gives the first mission. For example, with 12 per
		// page, page 2 covers missions 24 up to but not including 36, and the last page is clipped
		// to the mission array length.
		int firstMission = index * pageController.elementCount;
		int lastMission = firstMission + pageController.elementCount;
	
		if (lastMission > campaignData.missionData.Length) {
			lastMission = campaignData.missionData.Length;
		}
		
		int count = campaignData.GetMedalCount(firstMission, lastMission);
		int maxCount = campaignData.GetMaxMedalCount(firstMission, lastMission);
		
		medalsInfo.SetCount(count, maxCount);
	}

	void OnElementClicked(PageController pageController, int index) {
		MissionData missionData = campaignData.missionData[index];
		// Clicks on locked missions are ignored.
		if (missionData.open) {
			campaignData.missionData[index].Load();
		}
	}
	
	int m_payIndex;
	void OnPayForDialog(ConfirmDialog dialog, bool confirmed) {
		// The handler detaches itself from the dialog before doing any other work.
		dialog.onClosed -= OnPayForDialog;
		if (confirmed) {
			return;
		}
		
		Debug.Log("buy !!!!!!");
		Debug.Log("m_parForIndex==="+m_payIndex);
		
		// Nothing is sent on other platforms. On Android the configured pay type picks the billing
		// component and price table, and any other pay type does nothing.
		if(Application.platform == RuntimePlatform.Android){
			
			if(Common.ANDROID_PAY_TYPE == Common.ANDROID_PAY_TYPE_A_GAME ){
				GameObject dynamicGameObj = GameObject.Find(Common.DYNAIMC_GAMEOBJECT_NAME);
				myPurchaseLogic script = dynamicGameObj.GetComponent<myPurchaseLogic>();
				
                 string _priceID = Common.ANDROID_PAY_SDK_TABLE[m_payIndex] ;
			  script.sendBilling(_priceID,"解锁关卡，可越过当前关卡挑战后续游戏");
				
			}else if(Common.ANDROID_PAY_TYPE == Common.ANDROID_PAY_TYPE_H_GAME || Common.ANDROID_PAY_TYPE == Common.ANDROID_PAY_TYPE_BOTH_NET){
				
				GameObject dynamicGameObj = GameObject.Find(Common.DYNAIMC_GAMEOBJECT_NAME);
				CmBillingLogic script = dynamicGameObj.GetComponent<CmBillingLogic>();
				
                 string _priceID = Common.ANDROID_PAY_SDK_HGAME[m_payIndex] ;
                 	Debug.Log("_priceID======" + _priceID);
			  script.sendBilling(_priceID);
			}
		}
	}

	public override int GetElementCount() {
		return campaignData.missionCount;
	}
	
	public override void SetElementWithIndex(UIElement element, int index) {
		UIButton button = (UIButton)element;
		
		// The last page can have more slots than missions remain, and those extra buttons are
		// hidden.
		if (index < campaignData.missionCount) {
			MissionData missionData = campaignData.missionData[index];
			
			// Hide if hidden
			if (missionData.hidden)
			{
			    button.show = false;
			}
			else
			{
				button.show = true;

			
				UIMissionButtonView buttonView = (UIMissionButtonView)button.view;
				// Labels are one-based, so index 0 shows "1". The locked look is driven by the
				// negated open flag.
				buttonView.title = (index + 1).ToString();
				buttonView.medalCount = missionData.medalCount;
				buttonView.missonButtonView(!missionData.open);
			}
		}
		else {
			button.show = false;
		}
	}

	public void Show() {
		pageController.Show();
	}
}
