using UnityEngine;

public interface UIEventListener
{
    /// <summary>
    /// Sources offer a new touch to their listeners from the highest order down.
    /// </summary>
    int order { get; }

	bool Contains(Ray ray);
	
	/// <summary>
	/// The bool lets a listener report whether it took the touch.
	/// </summary>
	bool SetEvent(UITouch touch);
}
