// Stand-in for the Huawei billing service wrapper: no purchase can happen, every purchase answers unpaid.
using UnityEngine;
using System;

public class HuaweiBillingLogic : MonoBehaviour {
	private static bool nextPaid;

	// Test hook: only the next purchase answers paid.
	public static void AnswerNextPurchasePaid() {
		nextPaid = true;
	}

	public void initHuaweiSDK(string gameObjectName) {
		Debug.Log("[billing] Huawei SDK stand-in started for " + gameObjectName);
	}

	public void pay(string productId, Action<bool> onResult) {
		bool paid = nextPaid;
		nextPaid = false;
		Debug.Log("[billing] " + productId + (paid ? ": paid" : ": unpaid (no billing service)"));
		onResult(paid);
	}
}
