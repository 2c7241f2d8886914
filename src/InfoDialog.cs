/*
 * Shows a titled text dialog on the object tagged InfoDialog and reports when it closes. The
 * static Show fills both texts and returns the dialog, or returns null if no object has the tag.
 * The close button and an Escape press-and-release both call Close.
 */
using UnityEngine;
using System;

public class InfoDialog : UIController {
	private const string TAG = "InfoDialog";

	public UIText titleText;
	public UIText dialogText;
	
	public UIButton closeButton;
	
	private bool isFocused;

	public static InfoDialog Show(string title, string text){
		GameObject obj = GameObject.FindWithTag(TAG);
		if(obj != null){
			InfoDialog dialog	= obj.GetComponent<InfoDialog>();
			dialog.titleText.text = title;
			dialog.dialogText.text = text;
			dialog.Show();
			return dialog;
		}
		return null;
	}
	
	void Start () {
		closeButton.onClicked += OnCloseButtonClicked;
	}
	
	void OnCloseButtonClicked(UIButton button) {
		Close();
	}
	
	public void Show() {
		view.show = true;
	}
	
	public void Close() {
		// onClosed fires while the view is still shown, before it hides.
		if(onClosed != null)
			onClosed(this);
		view.show = false;
	}

	void Update () {
		if (show) {
			if (Input.GetKeyDown(KeyCode.Escape)) {
				isFocused = true;
			}
			if (isFocused && Input.GetKeyUp(KeyCode.Escape)) {
				isFocused = false;
				Close();
			}
		}
	}

	public event Action<InfoDialog> onClosed;
}
