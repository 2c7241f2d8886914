/*
 * Team choice screen. Each listed button raises onTeamSelected with its position in the list, and
 * SetTeamsSize writes team member counts into the labels.
 */
using UnityEngine;
using System.Collections.Generic;

public class TeamSelection : UIController {
	public event System.Action<int> onTeamSelected;

	public static TeamSelection Find() {
		GameObject gameObject = GameObject.FindWithTag(TAG);
		return (gameObject != null) ? gameObject.GetComponent<TeamSelection>() : null;
	}

	void Start() {
		foreach (UIButton button in buttons) {
			button.onClicked += OnButtonClicked;
		}
	}
	
	public void Show() {
		UIStatesController controller = rootControler as UIStatesController;
		controller.Show(TAG);
	}
	
	public void SetTeamsSize(int[] array) {
		// The loop stops at the shorter array, so extra counts or labels are left untouched.
		for (int i = 0; i < array.Length && i < labels.Length; ++i) {
			labels[i].text = array[i].ToString();
		}
	}
	
	void OnButtonClicked(UIButton button) {
		if (onTeamSelected != null) {
			// IndexOf returns the first match, so buttons must be listed in team order, and a
			// button listed twice reports its first index.
			onTeamSelected(buttons.IndexOf(button));
		}
	}

    //----------------------------------------------------------------------
    /// @cond GENERATED_CODE
	
	private const string TAG = "TeamSelection";
	
	public	List<UIButton>  buttons;
	public	UIText[]        labels;
}
