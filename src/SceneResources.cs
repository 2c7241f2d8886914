using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A pool of copies per prefab.
/// </summary>
public static class SceneResources {
	static Dictionary<GameObject, GameObject> prefabOf = new Dictionary<GameObject, GameObject>();
	static Dictionary<GameObject, Stack<GameObject>> pools = new Dictionary<GameObject, Stack<GameObject>>();

	// A pooled copy stands for the prefab it was made from.
	static GameObject PrefabOf(GameObject obj) {
		GameObject prefab;
		return prefabOf.TryGetValue(obj, out prefab) ? prefab : obj;
	}

	public static GameObject Pop(GameObject prefab, Vector3 position, Quaternion rotation) {
		prefab = PrefabOf(prefab);
		GameObject obj = null;
		Stack<GameObject> pool;
		// Copies destroyed with their scene are skipped.
		while (obj == null && pools.TryGetValue(prefab, out pool) && pool.Count > 0) {
			obj = pool.Pop();
		}
		if (obj == null) {
			obj = (GameObject) Object.Instantiate(prefab, position, rotation);
			prefabOf[obj] = prefab;
		}
		else {
			obj.transform.position = position;
			obj.transform.rotation = rotation;
		}
		return obj;
	}

	public static void Push(GameObject obj) {
		GameObject prefab = PrefabOf(obj);
		Stack<GameObject> pool;
		if (!pools.TryGetValue(prefab, out pool)) {
			pool = new Stack<GameObject>();
			pools[prefab] = pool;
		}
		pool.Push(obj);
	}
}
