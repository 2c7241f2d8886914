// Stand-in for the Unity engine: the player loop that the host drives (scenes, frames, life-cycle messages, Invoke, Destroy, Instantiate).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Invocation { public MonoBehaviour target; public string method; public float time; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<GameObject> deferred = new List<GameObject>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int deferDepth;
		internal static string pendingScene;

		/// <summary>Rethrow exceptions from messages instead of logging them as the engine does (for tests).</summary>
		public static bool throwExceptions;

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		/// <summary>A copy of the live objects, for loops that may create or destroy some (objects holds only live ones).</summary>
		static List<GameObject> Live() { return new List<GameObject>(objects); }

		/// <summary>Runs a builder as a scene load does: Awake and OnEnable of what it adds come after it returns.</summary>
		public static void Build(Action build)
		{
			deferDepth++;
			try { build(); }
			finally { deferDepth--; }
			if (deferDepth == 0)
			{
				List<GameObject> list = new List<GameObject>(deferred);
				deferred.Clear();
				foreach (GameObject go in list) RefreshTree(go);
			}
		}

		internal static void Refresh(GameObject go)
		{
			if (deferDepth > 0) { if (!deferred.Contains(go)) deferred.Add(go); return; }
			RefreshTree(go);
		}

		static void RefreshTree(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Component c in go.components.ToArray())
			{
				if (c.destroyed) continue;
				Behaviour b = c as Behaviour;
				if (go.activeInHierarchy)
				{
					if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
					if (b != null && b.enabled && !b.enabledState && !b.destroyed && go.activeInHierarchy)
					{
						b.enabledState = true;
						Send(b, "OnEnable");
					}
					else if (b != null && !b.enabled && b.enabledState)
					{
						b.enabledState = false;
						Send(b, "OnDisable");
					}
				}
				else if (b != null && b.enabledState)
				{
					b.enabledState = false;
					Send(b, "OnDisable");
				}
			}
			foreach (Transform child in go.transform.children.ToArray()) RefreshTree(child.gameObject);
		}

		static MethodInfo Find(Type type, string name, int parameters)
		{
			string key = type.FullName + ":" + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == parameters) { found = m; break; }
				if (found != null) break;
			}
			methods[key] = found;
			return found;
		}

		internal static void Send(Component c, string name, params object[] args)
		{
			if (!(c is MonoBehaviour)) return;
			MethodInfo m = Find(c.GetType(), name, args.Length);
			if (m == null) return;
			try { m.Invoke(c, args); }
			catch (TargetInvocationException e)
			{
				if (throwExceptions) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + c.GetType().Name + "." + name + ")");
			}
		}

		static bool Running(Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		static List<Behaviour> Behaviours()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject go in Live())
				foreach (Component c in go.components)
					if (c is MonoBehaviour) list.Add((Behaviour)c);
			return list;
		}

		/// <summary>One frame: input, Start, FixedUpdate, Update, LateUpdate, due Invokes, destroys, then a pending scene load.</summary>
		public static void Step(float dt = 1f / 30f)
		{
			Input.NextFrame();
			Time.Advance(dt);
			List<Behaviour> list = Behaviours();
			foreach (Behaviour b in list)
				if (!b.started && Running(b)) { b.started = true; Send(b, "Start"); }
			// Each message goes out once per Step, so FixedUpdate runs once per frame, not as
			// often as Unity's fixed timestep asks.
			foreach (string message in new string[] { "FixedUpdate", "Update", "LateUpdate" })
				foreach (Behaviour b in list)
					if (b.started && Running(b)) Send(b, message);
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.time > Time.time || !invokes.Contains(i)) continue;
				invokes.Remove(i);
				if (i.target == null) continue;
				MethodInfo m = Find(i.target.GetType(), i.method, 0);
				if (m != null) Send(i.target, i.method);
				else Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
			}
			EndOfFrame();
		}

		public static void Run(float seconds, float dt = 1f / 30f)
		{
			for (float t = 0; t < seconds; t += dt) Step(dt);
		}

		static void EndOfFrame()
		{
			while (toDestroy.Count > 0)
			{
				Object[] list = toDestroy.ToArray();
				toDestroy.Clear();
				foreach (Object o in list) DestroyNow(o);
			}
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				foreach (GameObject go in Live())
					if (go.transform.parent == null && !go.keep) DestroyNow(go);
				EndOfFrame();
				Application.loadedLevelName = scene;
				Action build;
				if (scenes.TryGetValue(scene, out build)) Build(build);
				else Debug.LogError("Level '" + scene + "' couldn't be loaded.");
			}
		}

		internal static void QueueDestroy(Object o) { if (o != null && !toDestroy.Contains(o)) toDestroy.Add(o); }

		static void DestroyNow(Object o)
		{
			if (ReferenceEquals(o, null) || o.destroyed) return;
			GameObject go = o as GameObject;
			if (go == null)
			{
				Component c = (Component)o;
				Finish(c);
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Component c in go.components.ToArray()) Finish(c);
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			go.destroyed = true;
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			objects.Remove(go);
		}

		static void Finish(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b != null && b.enabledState) { b.enabledState = false; Send(b, "OnDisable"); }
			if (c.awoken) Send(c, "OnDestroy");
			c.destroyed = true;
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float delay)
		{
			invokes.Add(new Invocation { target = target, method = method, time = Time.time + delay });
		}

		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			invokes.RemoveAll(i => ReferenceEquals(i.target, target) && (method == null || i.method == method));
		}

		/// <summary>Sends OnApplicationPause to every running behaviour, as the engine does when the app goes to or comes back from the background.</summary>
		public static void Pause(bool paused)
		{
			foreach (Behaviour b in Behaviours())
				if (Running(b)) Send(b, "OnApplicationPause", paused);
		}

		/// <summary>Destroys every object and clears input, time and the host-side records; registered scenes and PlayerPrefs stay.</summary>
		public static void Reset()
		{
			foreach (GameObject go in Live()) if (go.transform.parent == null) DestroyNow(go);
			objects.Clear();
			toDestroy.Clear();
			invokes.Clear();
			deferred.Clear();
			pendingScene = null;
			Input.Clear();
			Time.Clear();
			TouchScreenKeyboard.current = null;
			Application.Clear();
		}

		internal static Object Clone(Object original)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = null;
			Build(delegate {
				copy = CopyTree(source, null, map);
				copy.name = source.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			});
			return original is Component ? map[original] : copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			if (!source.activeSelf) copy.SetActive(false);
			if (parent != null) copy.transform.SetParent(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component cc = copy.AddComponent(c.GetType());
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children.ToArray()) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour) ((Behaviour)to).enabled = ((Behaviour)from).enabled;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				bool engineType = t.Assembly == typeof(Engine).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Only public fields of game types are copied, so private fields marked
					// SerializeField keep their defaults, unlike Unity's Instantiate.
					if (!engineType && !f.IsPublic) continue;
					if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (!ReferenceEquals(o, null)) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}
	}
}
