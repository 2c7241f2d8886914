/*
 * A UIView that only adds a title string.
 */
using UnityEngine;

public class UIMultiplayerButtonView : UIView {
	public string title;
}
