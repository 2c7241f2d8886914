/*
 * Base results screen found by tag. Show(Scenario) does nothing here and is overridden by
 * subclasses such as MissionStatistics.
 */
using UnityEngine;

public class Statistics : UIController {
	private const string TAG = "Statistics";

	public static Statistics Find() {
		GameObject gameObject = GameObject.FindWithTag(TAG);
		return (gameObject != null) ? gameObject.GetComponent<Statistics>() : null;
	}

	public virtual void Show(Scenario scenario) {
	}
}
