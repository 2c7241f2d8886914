/*
 * Keeps a selected flag, which SetSelect only stores.
 */
using UnityEngine;

public class UIToggle : MonoBehaviour {
	public bool selected;

	public void SetSelect(bool value) {
		selected = value;
	}
}
