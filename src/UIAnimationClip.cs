/*
 * Keeps a playing flag, which Play sets and Stop clears.
 */
using UnityEngine;

public class UIAnimationClip : MonoBehaviour {
	public bool playing;

	public void Play() {
		playing = true;
	}

	public void Stop() {
		playing = false;
	}
}
