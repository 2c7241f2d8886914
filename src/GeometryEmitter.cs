using UnityEngine;

public class GeometryEmitter : MonoBehaviour {
	public float duration = 1.0f;

	float timer;

	/// <summary>
	/// True for duration seconds after it is enabled.
	/// </summary>
	public bool emit {
		get { return timer < duration; }
	}

	void OnEnable() {
		timer = 0;
	}

	void Update() {
		timer += Time.deltaTime;
	}
}
