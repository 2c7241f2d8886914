using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine, empty PlayerPrefs and no static subscribers or singletons left by another test.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly List<string> log = new List<string>();

	protected GameTest()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		PlayerPrefs.path = null;
		foreach (Assembly assembly in new Assembly[] { typeof(Boot).Assembly, typeof(EasyTouch).Assembly })
			foreach (Type type in assembly.GetTypes())
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!type.ContainsGenericParameters && !field.IsLiteral && !field.IsInitOnly
						&& (typeof(Delegate).IsAssignableFrom(field.FieldType) || field.FieldType == type))
						field.SetValue(null, null);
		Engine.throwExceptions = true;
		Application.platform = RuntimePlatform.Android;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Debug.onLog += log.Add;
	}

	/// <summary>Starts the game as the program does: the Boot scene, then a second of frames into the menu.</summary>
	protected static string StartGame() { Scenes.Start(); Engine.Run(1f); return Commands.Report(); }

	protected static string LoadScene(string scene) { Application.LoadLevel(scene); Engine.Run(1f); return Commands.Report(); }

	protected static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

	protected static void Steps(int n, float dt) { for (int i = 0; i < n; i++) Engine.Step(dt); }

	public void Dispose()
	{
		Debug.onLog -= log.Add;
		Engine.Reset();
	}
}
