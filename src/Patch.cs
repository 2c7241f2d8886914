using UnityEngine;

// A change Boot applies before the first scene loads.
public abstract class Patch : MonoBehaviour {
	public abstract void Apply();
}
