/*
 * Listener contract called when a mission starts and when it finishes.
 */
using UnityEngine;

public interface MissionListener
{
	void MissionStarted();

	void MissionFinished();
}
