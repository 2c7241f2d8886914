// Stand-in for the CM billing service wrapper: no purchase can happen, every purchase answers unpaid.
using UnityEngine;

public class CmBillingLogic : MonoBehaviour {
	// The billing service's own sound setting.
	public bool musicEnabled = true;

	public void sendBilling(string priceId) {
		Debug.Log("[billing] " + priceId + ": unpaid (no billing service)");
	}

	public bool IsMusicEnabled() {
		return musicEnabled;
	}
}
