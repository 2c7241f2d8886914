using UnityEngine;
using System;

public class ShopScreen : UIController {
	private const string TAG = "ShopScreen";
	private const string UNPAID_TEXT = "购买失败";

	public UIButton buyButton;
	public UIButton closeButton;
	public UIText message;

	// Revivals given by one purchase.
	public int count = 5;
	public string productId = "000";

	public event Action<ShopScreen, bool> onClosed;

	// True when opened from a mission, false from the menu.
	public bool inGame { get; private set; }

	public static ShopScreen Find() {
		GameObject obj = GameObject.FindWithTag(TAG);
		return (obj != null) ? obj.GetComponent<ShopScreen>() : null;
	}

	void Start() {
		buyButton.onClicked += OnBuyButtonClicked;
		closeButton.onClicked += delegate(UIButton button) {
			Close(false);
		};
	}

	public void setInGame(bool inGame) {
		this.inGame = inGame;
	}

	public void Show() {
		message.text = string.Empty;
		UIStatesController controller = rootControler as UIStatesController;
		controller.Show(TAG);
	}

	void OnBuyButtonClicked(UIButton button) {
		HuaweiBillingLogic billing = GameObject.Find(Common.DYNAIMC_GAMEOBJECT_NAME).GetComponent<HuaweiBillingLogic>();
		billing.pay(productId, delegate(bool paid) {
			if (paid) {
				Common.SetResurrectionNum(count);
				Close(true);
			} else {
				message.text = UNPAID_TEXT;
			}
		});
	}

	// Leaves the state before the listeners run, so a screen they show stays on top.
	void Close(bool bought) {
		UIStatesController controller = rootControler as UIStatesController;
		controller.Back();
		if (onClosed != null) {
			onClosed(this, bought);
		}
	}
}
