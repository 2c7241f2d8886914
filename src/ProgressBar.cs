/*
 * Abstract base that requires subclasses to apply a progress value through SetProgress.
 */
using UnityEngine;

public abstract class ProgressBar : AObject {

	public abstract void SetProgress(float progress);
}
