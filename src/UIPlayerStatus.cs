/*
 * Holds a nickname and score with disable and higlight flags, and has no logic.
 */
using UnityEngine;

public class UIPlayerStatus : MonoBehaviour {
	public bool disable;
	public string nickname;
	public int score;
	public bool higlight;
}
