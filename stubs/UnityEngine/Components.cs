// Stand-in for the Unity engine: the built-in components and assets (Camera, colliders, renderers, meshes, text, particles, audio, textures).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public sealed class AudioClip : Object { }

	public sealed class Mesh : Object
	{
		Vector3[] points = new Vector3[0];
		public Vector3[] vertices { get { return (Vector3[])points.Clone(); } set { points = (Vector3[])value.Clone(); } }
	}

	public sealed class MeshFilter : Component
	{
		Mesh shared;
		/// <summary>
		/// Returns the stored Mesh itself, where Unity's mesh getter copies the shared mesh on
		/// first access.
		/// </summary>
		public Mesh mesh { get { if (shared == null) shared = new Mesh(); return shared; } set { shared = value; } }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class MeshRenderer : Renderer { }

	public sealed class TextMesh : Component
	{
		public string text = string.Empty;
		public int fontSize;
	}

	public sealed class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public float emissionRate = 10f;
		public void Play(bool withChildren = true)
		{
			isPlaying = true;
			if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) p.isPlaying = true;
		}
		/// <summary>
		/// Stops only this system; Unity's Stop also stops the children by default.
		/// </summary>
		public void Stop() { isPlaying = false; }
		/// <summary>
		/// Empty here; Unity's Clear removes the live particles.
		/// </summary>
		public void Clear() { }
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		/// <summary>
		/// Only logs, where Unity plays the clip.
		/// </summary>
		public void Play() { Debug.Log("[sound] " + (clip != null ? clip.name : name)); }
	}

	public struct RaycastHit
	{
		public float distance;
		public Collider collider;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		/// <summary>
		/// Never hits here, while Unity raycasts any collider shape; only BoxCollider overrides it.
		/// </summary>
		public virtual bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { hitInfo = new RaycastHit(); return false; }
	}

	/// <summary>An axis-aligned box around transform.position + center, size in world units (rotation is ignored).</summary>
	public sealed class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		public override bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 c = transform.position + center, s = Vector3.Scale(size, transform.lossyScale) * 0.5f;
			float near = 0f, far = maxDistance;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] min = { c.x - Math.Abs(s.x), c.y - Math.Abs(s.y), c.z - Math.Abs(s.z) }, max = { c.x + Math.Abs(s.x), c.y + Math.Abs(s.y), c.z + Math.Abs(s.z) };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f)
				{
					if (o[i] < min[i] || o[i] > max[i]) return false;
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return false;
			}
			hitInfo.distance = near;
			hitInfo.collider = this;
			return true;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = -1)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (GameObject go in Engine.objects)
			{
				if (!go.activeInHierarchy || ((1 << go.layer) & layerMask) == 0) continue;
				foreach (Collider c in go.GetComponents<Collider>())
				{
					RaycastHit hit;
					if (c.enabled && c.Raycast(ray, out hit, maxDistance) && (!found || hit.distance < hitInfo.distance)) { hitInfo = hit; found = true; }
				}
			}
			return found;
		}
	}

	/// <summary>Orthographic, looking down +z; one world unit is one screen pixel, the screen's origin at the camera.</summary>
	public sealed class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (GameObject go in Engine.objects)
				{
					if (!go.activeInHierarchy) continue;
					Camera c = go.GetComponent<Camera>();
					if (c == null || !c.enabled) continue;
					if (go.tag == "MainCamera") return c;
					if (first == null) first = c;
				}
				// Falls back to the first enabled camera when none is tagged MainCamera, where
				// Unity gives null.
				return first;
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Ray(new Vector3(p.x + position.x, p.y + position.y, p.z), Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) { return position - transform.position; }
	}
}
