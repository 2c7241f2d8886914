using UnityEngine;
using System;

public class PlayerSpawner : MonoBehaviour {
	/// <summary>
	/// Optional, may be an inactive template; its copy takes its name and is active. Without it the plane is a bare "PlayerPlane" object.
	/// </summary>
	public GameObject airplanePrefab;

	public event Action<Target> onUnitSpawned;

	public void SpawnPlayer(int planeType) {
		Airplane plane;
		if (airplanePrefab != null) {
			GameObject obj = (GameObject) Instantiate(airplanePrefab, transform.position, transform.rotation);
			obj.name = airplanePrefab.name;
			obj.SetActive(true);
			plane = obj.GetComponent<Airplane>();
		}
		else {
			GameObject obj = new GameObject("PlayerPlane");
			obj.transform.position = transform.position;
			obj.transform.rotation = transform.rotation;
			plane = obj.AddComponent<Airplane>();
		}
		plane.armor.health = AirplaneData.Find().airplaneList[planeType].armor;

		if (onUnitSpawned != null) {
			onUnitSpawned(plane);
		}
	}
}
