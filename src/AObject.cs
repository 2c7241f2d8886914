/*
 * Exposes the transform's world and local position and rotation as properties of the component
 * itself, so subclasses can use them without going through transform.
 */
using UnityEngine;

/// <summary>
/// Base of the world objects: shortcuts to its transform.
/// </summary>
public class AObject : MonoBehaviour {
	public Vector3 position {
		get { return transform.position; }
		set { transform.position = value; }
	}

	public Quaternion rotation {
		get { return transform.rotation; }
		set { transform.rotation = value; }
	}

	public Vector3 localPosition {
		get { return transform.localPosition; }
		set { transform.localPosition = value; }
	}

	public Quaternion localRotation {
		get { return transform.localRotation; }
		set { transform.localRotation = value; }
	}

	public Vector3 normal {
		get { return transform.up; }
		// Assigning rotates the object so its up axis points along value.
		set { transform.up = value; }
	}
}
