/*
 * Drops a pooled object straight down while the world-space height check at its offset point
 * passes. Once the check fails it spawns the optional explosion effect at its pose and returns
 * itself to the scene pool.
 */
using UnityEngine;

public class BoxFalldownAnimation : AObject {
	public Effect explosionEffect;
	
	GameWorldSpace gameWorldSpace;
	public float gravity = 9.8f;
	
	public Vector3 centerOffset = Vector3.zero;
	
	void Start() {
		gameWorldSpace = GameWorldSpace.Find();
	}
	
	void Update() {
		// The fall speed is a constant gravity units per second and never builds up, so the object
		// does not accelerate.
		if (gameWorldSpace.CheckHeight(position + centerOffset)) {
			position += Vector3.down * gravity * Time.deltaTime;
		}
		else {
			if (explosionEffect != null) {
				explosionEffect.Instantiate(position, rotation);
			}
			
			Remove();
		}
	}

	public void Instantiate(Vector3 position, Quaternion rotation) {
		GameObject obj = SceneResources.Pop(gameObject, position, rotation);
		obj.SetActiveRecursively(true);
	}
	
	public void Remove() {
		gameObject.SetActiveRecursively(false);
		SceneResources.Push(this.gameObject);
	}

}
