/*
 * Pooled explosion whose enabling restarts the particle effect. When autoRemove is set, each
 * physics tick checks the geometry emitter and returns the object to the scene pool once it stops
 * emitting.
 */
using UnityEngine;

public class UnitExplosionAnimation : AObject {
	public bool autoRemove = true;
	
	public GeometryEmitter emitter;
	public ParticleSystem explosionEffect;
	
	void OnEnable() {
		explosionEffect.Clear();
		explosionEffect.Play(true);
	}
	
	void FixedUpdate() {
		if (autoRemove && !emitter.emit) {
			Remove();
		}
	}

	public void Instantiate(Vector3 position, Quaternion rotation) {
		GameObject obj = SceneResources.Pop(gameObject, position, rotation);
		// Activating the object returned by Pop triggers OnEnable, which restarts the effect.
		obj.SetActiveRecursively(true);
	}
	
	public void Remove() {
		gameObject.SetActiveRecursively(false);
		SceneResources.Push(this.gameObject);
	}
}
