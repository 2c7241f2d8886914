/*
 * Contract for objects that take a Damage value at a Vector3 point.
 */
using UnityEngine;

public interface Hitable
{
	void Hit(Damage damage, Vector3 point);
}
