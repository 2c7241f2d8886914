/*
 * Single-method contract for objects that refill their ammunition on request.
 */
using UnityEngine;
public interface AmmoSupport
{
	void ReloadAmmo();
}
