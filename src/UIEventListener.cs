using UnityEngine;

public interface UIEventListener
{
    /// <summary>
    /// Presumably used by sources to rank listeners; this interface does not say which direction.
    /// </summary>
    int order { get; }

	bool Contains(Ray ray);
	
	/// <summary>
	/// The bool lets a listener report whether it took the touch.
	/// </summary>
	bool SetEvent(UITouch touch);
}
