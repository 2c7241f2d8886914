/*
 * Contract for sources that register and unregister UIEventListener instances.
 */
using UnityEngine;

public interface UIEventSource
{
	void AddListener(UIEventListener listener);
	
	void RemoveListener(UIEventListener listener);
}
