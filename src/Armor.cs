/*
 * Tracks the remaining share of a health pool and notifies listeners after each hit.
 */
using UnityEngine;
using System;

public class Armor {
	/// <summary>
	/// Full health.
	/// </summary>
	public float health;

	/// <summary>
	/// Part left, 0..1.
	/// </summary>
	public float rate { get; private set; }

	public event Action<Armor> onUpdated;

	public Armor(float health) {
		this.health = health;
		rate = 1.0f;
	}

	public void Damage(float amount) {
		// Health 100, rate 1 and amount 30 give 0.7; health 0 or less gives 0.
		rate = (health > 0) ? Mathf.Clamp01(rate - amount / health) : 0;
		if (onUpdated != null) {
			onUpdated(this);
		}
	}
}
