/*
 * Pages a fixed set of buttons over a longer list. ViewWillAppear computes pageCount from the data
 * provider, ViewDidAppear restores the page saved in PlayerPrefs under id, and SetPage has the
 * provider fill each button, then updates the arrows, the indicator and listeners. Button clicks
 * are turned into list indexes using the current page. PageDataProvider is the base that supplies
 * the element count and fills buttons; its defaults give no elements.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class PageController : UIController {
	public string id = "PageController";
	public List<UIButton> buttons;
	public UIButton leftButton;
	public UIButton rightButton;
	public UIButton backButton;
	public PageDataProvider dataProvider;
	public PageIndicator pageIndicator;
	
	public int pageCount {
		get; private set;
	}
	
	public int elementCount {
		get { return buttons.Count; }
	}
	
	/// <summary>
	/// Saved under id, so controllers with different ids remember their pages separately and across
	/// sessions; a missing key means page 0.
	/// </summary>
	private int page {
		get { return PlayerPrefs.HasKey(id) ? PlayerPrefs.GetInt(id) : 0; }
	    set { PlayerPrefs.SetInt(id, value); }
	}
	
	bool isFocused;
	
	void Start () {
		backButton.onClicked += delegate(UIButton button) {
			Back();
		};

		leftButton.onClicked += delegate(UIButton button) {
			SetPage(page - 1);
		};

		rightButton.onClicked += delegate(UIButton button) {
			SetPage(page + 1);
		};
		
		foreach(UIButton button in buttons) {
			button.onClicked += OnButtonClicked;
		}
	}
	
	void OnButtonClicked(UIButton button) {
		if(onElementClicked != null) {
			// For example, on page 2 with 3 buttons, the button at position 1 gives 2*3+1 = 7.
			int index = page * buttons.Count + buttons.IndexOf(button);
			onElementClicked(this, index);
		}
	}
	
	public override void ViewWillAppear() {
		// Ceiling division: 7 elements over 3 buttons is 2.33, which gives 3 pages; 0 elements
		// give 0 pages.
		float pages = (float)dataProvider.GetElementCount() / buttons.Count;
		int fullPages = (int)pages;
		pageCount = (pages > fullPages) ? fullPages + 1 : fullPages;
	}

	public override void ViewDidAppear() {
		// Restores the stored page, or the last page if it no longer fits pageCount. With no
		// pages this asks for page 0, which SetPage ignores.
		SetPage(Math.Max(0, Math.Min(page, pageCount - 1)));
	}
	
	public void Show() {
		UIStatesController controller = rootControler as UIStatesController;
		controller.Show(id);
	}
	
	public void Back() {
		UIStatesController controller = rootControler as UIStatesController;
		controller.Back();
	}
	
	public void SetPage(int pageIndex) {
		// An index at or past pageCount is ignored, leaving the buttons and the stored page
		// unchanged.
		if (pageIndex < pageCount) {
			for(int i = 0; i < buttons.Count; i++) {
				// On the last page the provider can receive indexes past its count; for example, 7
				// and 8 with 7 elements and 3 buttons.
				int index = pageIndex * buttons.Count + i;
				dataProvider.SetElementWithIndex(buttons[i], index);
			}
			leftButton.show = pageIndex > 0;
			rightButton.show = pageIndex < (pageCount - 1);
			if(pageIndicator != null) {
				pageIndicator.SetPage(pageIndex);
			}
			this.page = pageIndex;
			if(onPageSet != null)
				onPageSet(this, pageIndex);
			// Until the key Common.TAG_FIRST_CHOOSE_1_GAME exists, the child SkyTonightGuide is
			// shown only on page 0.
			if (!PlayerPrefs.HasKey(Common.TAG_FIRST_CHOOSE_1_GAME)){
				Transform tranGuide = transform.Find("SkyTonightGuide");
				if (tranGuide != null){
					tranGuide.gameObject.SetActive(pageIndex == 0);
				}
			}
		}
	}
	
	void Update () {
		if (show) {
			// Back fires on release only if the press began while shown, so a release left over
			// from an earlier screen is ignored.
			if (Input.GetKeyDown(KeyCode.Escape)) {
				isFocused = true;
			}
			if (isFocused && Input.GetKeyUp(KeyCode.Escape)) {
				isFocused = false;
				Back();
			}
		}
	}
	
	public event Action<PageController, int> onPageSet;
	public event Action<PageController, int> onElementClicked;
}

public class PageDataProvider : MonoBehaviour {
	/// <summary>
	/// Base defaults: no elements and no filling, for subclasses to override.
	/// </summary>
	public virtual int GetElementCount() {
		return 0;
	}
	
	public virtual void SetElementWithIndex(UIElement element, int index) {
		
	}
}
