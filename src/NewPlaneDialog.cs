/*
 * Shows a dialog for a plane type. The static Show finds the tagged object, loads the picture from
 * Resources and the name at that index, and switches the root states controller to this dialog.
 * The select and cancel buttons call Close with true or false, which only raises onClosed and
 * changes no view state.
 */
using UnityEngine;
using System;

public class NewPlaneDialog : UIController {
	private const string TAG = "NewPlaneDialog";
	
	public UIText title;
	public UIButton selectButton;
	public UIButton cancelButton;
	public UIView picture;
	public string[] paths;
	public string[] names;
	
	public static NewPlaneDialog Show(int planeType) {
		GameObject obj = GameObject.FindWithTag(TAG);
		if(obj != null){
			NewPlaneDialog dialog	= obj.GetComponent<NewPlaneDialog>();
			dialog.LoadPicture(planeType);
			dialog.Show();
			return dialog;
		}
		return null;

	}
	
	void Start(){
		selectButton.onClicked += delegate(UIButton button) {
			Close(true);
		};
		
		cancelButton.onClicked += delegate(UIButton button) {
			Close(false);
		};
	}
	
	public void Show() {
		UIStatesController controller = rootControler as UIStatesController;
		controller.Show(TAG);
	}
	
	public void Close(bool selected) {
		if(onClosed != null)
			onClosed(this, selected);
	}
	
	public void LoadPicture(int index){
		// An index past the end of either array leaves the earlier picture or title in place.
		if(index < paths.Length){
			picture.texture = (Texture) Resources.Load(paths[index], typeof (Texture));	
		}
		if(index < names.Length){
			title.text = names[index];
		}
	}
	
	public event Action<NewPlaneDialog, bool> onClosed;
}
