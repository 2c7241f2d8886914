/*
 * Opens the url field's address with the platform's URL handler when Rate is called.
 */
using UnityEngine;

public class RateMe : MonoBehaviour {
	public string url = "market://details?id=com.example.game";

	public void Rate() {
		Application.OpenURL(url);
	}
}
