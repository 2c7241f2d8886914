using UnityEngine;
using System;

public class PlayerSpawner : MonoBehaviour {
	/// <summary>
	/// The plane's template (may be inactive); its copy takes its name and is active.
	/// </summary>
	public GameObject airplanePrefab;

	public event Action<Target> onUnitSpawned;

	public void SpawnPlayer(int planeType) {
		GameObject obj = (GameObject) Instantiate(airplanePrefab, transform.position, transform.rotation);
		obj.name = airplanePrefab.name;
		obj.SetActive(true);
		Airplane plane = obj.GetComponent<Airplane>();
		plane.armor.health = AirplaneData.Find().airplaneList[planeType].armor;

		if (onUnitSpawned != null) {
			onUnitSpawned(plane);
		}
	}
}
