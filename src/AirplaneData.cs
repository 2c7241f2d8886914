/*
 * Holds the plane catalogue set in the scene and keeps each plane's bought state in PlayerPrefs
 * under a key built from its index. The static helpers locate the tagged instance through Find, so
 * they need it in the loaded scene. initAirplaneData copies the stored states into the m_lock
 * flags.
 */
using UnityEngine;

public class AirplaneData : MonoBehaviour {
	private const string TAG = "AirplaneData";

	[System.Serializable]
	public class AirplaneInfo {
		public string name;
		// Price in medals.
		public int price;
		public float armor;
		public float speed;
		public float attack;
		// Bought: true when the stored plane state is 1.
		public bool m_lock;
	}

	public AirplaneInfo[] airplaneList;

	public static AirplaneData Find() {
		GameObject obj = GameObject.FindWithTag(TAG);
		return (obj != null) ? obj.GetComponent<AirplaneData>() : null;
	}

	/// <summary>
	/// Plane 2 gives "Airplane2.state"; the index, not the name, ties a stored state to a catalogue
	/// entry.
	/// </summary>
	static string StateKey(int planeType) {
		return string.Format("Airplane{0}.state", planeType);
	}

	static int GetPlaneState(int planeType) {
		return PlayerPrefs.GetInt(StateKey(planeType), 0);
	}

	public void initAirplaneData() {
		for (int i = 0; i < airplaneList.Length; i++) {
			airplaneList[i].m_lock = GetPlaneState(i) == 1;
		}
	}

	// The first plane after plane 0 that medalCount affords and whose state is state, else 0.
	public static int FindPlaneWithState(int medalCount, int state) {
		AirplaneInfo[] list = Find().airplaneList;
		for (int i = 1; i < list.Length; i++) {
			if (list[i].price <= medalCount && GetPlaneState(i) == state) {
				return i;
			}
		}
		return 0;
	}

	public static void SetPlaneState(int planeType, int state) {
		PlayerPrefs.SetInt(StateKey(planeType), state);
	}

	/// <summary>
	/// Deletes the key of each catalogue index, so GetPlaneState reads 0 again for every plane.
	/// </summary>
	public static void ClearPlanesState() {
		AirplaneInfo[] list = Find().airplaneList;
		for (int i = 0; i < list.Length; i++) {
			PlayerPrefs.DeleteKey(StateKey(i));
		}
	}
}
