using UnityEngine;

/// <summary>
/// Shows a message for a moment on the UIText of the "GameMessenger"-tagged object, else logs it.
/// </summary>
public static class GameMessenger {
	private const string TAG = "GameMessenger";
	private const float TIME = 2.0f;

	public static void Message(string text, Vector2 position) {
		GameObject obj = GameObject.FindWithTag(TAG);
		if (obj == null) {
			Debug.Log(text);
			return;
		}
		obj.transform.localPosition = position;
		obj.GetComponent<UIText>().text = text;

		Timer timer = obj.GetComponent<Timer>();
		if (timer == null) {
			timer = obj.AddComponent<Timer>();
		}
		timer.onTimeUp -= OnTimeUp;
		timer.onTimeUp += OnTimeUp;
		timer.SetTime(TIME);
	}

	static void OnTimeUp(Timer timer) {
		timer.GetComponent<UIText>().text = string.Empty;
	}
}
