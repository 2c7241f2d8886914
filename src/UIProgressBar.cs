/*
 * Holds a float value as a public field; nothing here draws it.
 */
using UnityEngine;

public class UIProgressBar : MonoBehaviour {
	public float value;
}
