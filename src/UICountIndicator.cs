/*
 * Holds a count as a public field; nothing here displays or changes it.
 */
using UnityEngine;

public class UICountIndicator : MonoBehaviour {
	public int count;
}
