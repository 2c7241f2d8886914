using UnityEngine;

public class GameWorldSpace : MonoBehaviour {
	private const string TAG = "GameWorldSpace";

	public float groundHeight;

	public static GameWorldSpace Find() {
		GameObject obj = GameObject.FindWithTag(TAG);
		return (obj != null) ? obj.GetComponent<GameWorldSpace>() : null;
	}

	/// <summary>
	/// True while the position is above the ground.
	/// </summary>
	public bool CheckHeight(Vector3 position) {
		return position.y > groundHeight;
	}
}
