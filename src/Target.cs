/*
 * A destructible object with armor. Each hit lowers its armor; the hit that empties it credits the
 * dealer with a frag, raises onDestroyed and deactivates the object.
 */
using UnityEngine;
using System;

public class Target : MonoBehaviour, Hitable {
	public float armorHealth = 100;
	public FragsController.FragType fragType;

	public event Action<Target> onDestroyed;

	Armor _armor;
	bool destroyed;

	// Made on first use, so components that read it in their own Awake/OnEnable find it.
	public Armor armor {
		get {
			if (_armor == null) {
				_armor = new Armor(armorHealth);
			}
			return _armor;
		}
	}

	public float armorRate {
		get { return armor.rate; }
	}

	public void Hit(Damage damage, Vector3 point) {
		// Hits after destruction are ignored, so a kill is credited once.
		if (destroyed) {
			return;
		}
		armor.Damage(damage.amount);
		if (armor.rate <= 0) {
			destroyed = true;
			FragsController fragsController = FragsController.Find();
			if (fragsController != null) {
				fragsController.AddFrag(damage.owner, fragType);
			}
			if (onDestroyed != null) {
				onDestroyed(this);
			}
			gameObject.SetActive(false);
		}
	}
}
