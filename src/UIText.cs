/*
 * Holds a text string, empty by default, and a color, white by default.
 */
using UnityEngine;

public class UIText : MonoBehaviour {
	public string text = string.Empty;
	public Color color = Color.white;
}
