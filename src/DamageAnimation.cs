/*
 * Drives a damage particle effect from the target's missing armor fraction, both on enable and on
 * each armor update. The emission rate is scale times that fraction, so armor at 0.25 with scale 2
 * gives 1.5, and a fraction of 1 stops the effect.
 */
using UnityEngine;

public class DamageAnimation : MonoBehaviour {
	public Target target;
	public ParticleSystem effect;
	public float scale = 2.0f;
	
	void OnEnable() {
		effect.Clear();
		
		SetRate(1.0f - target.armorRate);
	}
	
	void Start() {
		target.armor.onUpdated += OnArmorUpdated;
	}
	
	void OnArmorUpdated(Armor armor) {
		SetRate(1.0f - armor.rate);
	}
	
	void SetRate(float rate) {
		if (effect.gameObject.active) {
			if (rate < 1.0f) {
				effect.Play();
				effect.emissionRate = scale * rate;
			}
			else {
				effect.Stop();
			}
		}
	}
}
