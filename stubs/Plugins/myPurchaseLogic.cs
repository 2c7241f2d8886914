// Stand-in for the in-app purchase service wrapper: no purchase can happen, every purchase answers unpaid.
using UnityEngine;

public class myPurchaseLogic : MonoBehaviour {
	public void sendBilling(string payId, string description) {
		Debug.Log("[billing] " + payId + " (" + description + "): unpaid (no billing service)");
	}
}
