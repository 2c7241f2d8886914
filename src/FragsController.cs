/*
 * Turns a kill into a points event: AddFrag looks up the points for the frag type and raises
 * onAddedFragBonus with the owner's id, the type and the points.
 */
using UnityEngine;
using System;

public class FragsController : MonoBehaviour {
	private const string TAG = "FragsController";

	public enum FragType {
		Airplane,
		Ground,
		Ship
	}

	/// <summary>
	/// Points per FragType, in its order.
	/// </summary>
	public int[] points = { 100, 50, 150 };

	public event Action<int, FragType, int> onAddedFragBonus;

	public static FragsController Find() {
		GameObject obj = GameObject.FindWithTag(TAG);
		return (obj != null) ? obj.GetComponent<FragsController>() : null;
	}

	public void AddFrag(int ownerID, FragType type) {
		if (onAddedFragBonus != null) {
			// The enum's position indexes points, so Ship, the third value, gives 150.
			onAddedFragBonus(ownerID, type, points[(int) type]);
		}
	}
}
