using UnityEngine;

public class Effect : MonoBehaviour {
	public float duration = 1.0f;

	/// <summary>
	/// Shows a pooled copy that goes back to the pool after duration.
	/// </summary>
	public void Instantiate(Vector3 position, Quaternion rotation) {
		GameObject obj = SceneResources.Pop(gameObject, position, rotation);
		obj.SetActiveRecursively(true);
		obj.GetComponent<Effect>().Invoke("Remove", duration);
	}

	void Remove() {
		gameObject.SetActiveRecursively(false);
		SceneResources.Push(gameObject);
	}
}
