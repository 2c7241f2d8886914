/*
 * Turns one text command into queued touches, a key press, on-screen keyboard edits, damage on a
 * target or a change of network reachability, then runs the engine and describes the result. Run
 * splits the line and hands it to Do, which checks its arguments, queues the input and advances
 * the engine. Report then drains the Debug lines gathered by Listen and lists the scene, the
 * active state controllers, what the visible objects show and the tilt of the player's plane.
 * Find, OnScreen and All walk the object trees under Scenes.Roots. Lines are kept only once Listen
 * has run, so Run and Report both call it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// The user's side: one command a line (click, key, drag, type, enter, hit, lan, wait) turned into input and frames,
/// answered by what the game logged and what is on screen.
/// </summary>
public static class Commands
{
	/// <summary>
	/// Seconds the engine runs after click, key, drag, type, enter and hit, so the game reacts
	/// before the report; lan and wait run their own times and skip it.
	/// </summary>
	const float STEP = 0.3f;

	/// <summary>
	/// Debug lines logged since the last Report, which clears it.
	/// </summary>
	static readonly List<string> log = new List<string>();
	/// <summary>
	/// Keeps log.Add from being subscribed twice, which would record every line twice.
	/// </summary>
	static bool listening;

	/// <summary>Starts collecting Debug's lines (Run does it too).</summary>
	public static void Listen()
	{
		if (listening) return;
		listening = true;
		Debug.onLog += log.Add;
	}

	public static string Run(string line)
	{
		Listen();
		string[] words = line.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// rest is the trimmed line minus the command word, inner spaces kept, so "type Red Baron"
		// sets "Red Baron" and "click Page/leftButton" passes the whole path; an empty line runs
		// nothing and returns only the report.
		string error = words.Length == 0 ? null : Do(words[0], words, line.Trim().Substring(words[0].Length).Trim());
		return (error != null ? "error: " + error + "\n" : "") + Report();
	}

	static string Do(string command, string[] words, string rest)
	{
		switch (command)
		{
		case "click":
		{
			GameObject go = Find(rest);
			if (go == null) return "no object " + rest;
			BoxCollider box = go.GetComponent<BoxCollider>();
			if (box == null) return rest + " cannot be touched";
			// A touch on a hidden object would land on whatever the game shows there instead.
			if (!OnScreen(go)) return rest + " is not on screen";
			// Aims at the collider's centre projected to screen pixels; Began then Ended at the
			// same point makes one tap.
			Vector2 p = Camera.main.WorldToScreenPoint(go.transform.position + box.center);
			Input.QueueTouches(Touch(p, Vector2.zero, TouchPhase.Began));
			Input.QueueTouches(Touch(p, Vector2.zero, TouchPhase.Ended));
			break;
		}
		case "key":
		{
			KeyCode key;
			// Case is ignored, so "escape" and "Escape" give the same key.
			if (!Enum.TryParse(rest, true, out key)) return "no key " + rest;
			Input.PressKey(key);
			break;
		}
		case "drag":
		{
			float[] v = new float[4];
			if (words.Length != 5) return "drag X1 Y1 X2 Y2";
			// Invariant culture, so "1.5" parses the same in every locale.
			for (int i = 0; i < 4; i++) if (!float.TryParse(words[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out v[i])) return "bad number " + words[i + 1];
			Vector2 from = new Vector2(v[0], v[1]), to = new Vector2(v[2], v[3]), last = from;
			Input.QueueTouches(Touch(from, Vector2.zero, TouchPhase.Began));
			// Five Moved touches at even fifths of the way. For drag 0 0 100 50 they fall at
			// (20,10), (40,20) up to (100,50), each with delta (20,10); the last lands exactly on
			// the end point, where Ended follows.
			for (int i = 1; i <= 5; i++)
			{
				Vector2 p = from + (to - from) * (i / 5f);
				Input.QueueTouches(Touch(p, p - last, TouchPhase.Moved));
				last = p;
			}
			Input.QueueTouches(Touch(to, Vector2.zero, TouchPhase.Ended));
			break;
		}
		case "type":
			if (TouchScreenKeyboard.current == null || !TouchScreenKeyboard.current.active) return "no keyboard is open";
			// Replaces the whole text rather than appending to it.
			TouchScreenKeyboard.current.text = rest;
			break;
		case "enter":
			if (TouchScreenKeyboard.current == null || !TouchScreenKeyboard.current.active) return "no keyboard is open";
			TouchScreenKeyboard.current.active = false;
			break;
		case "hit":
		{
			float amount;
			// The name is one word (words[1]), so unlike click it cannot contain spaces.
			if (words.Length != 3 || !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out amount)) return "hit NAME AMOUNT";
			GameObject go = Find(words[1]);
			Target target = go != null ? go.GetComponent<Target>() : null;
			if (target == null) return "no target " + words[1];
			// Fire on the local player's own plane is an enemy's; anything else is the player's.
			Player player = Player.Find();
			// Own plane is decided by reference: the target must be the plane the local Player
			// holds. With Player.id 2 the damage source is 3 on the player's plane and 2 on
			// anything else.
			bool own = player != null && player.plane == target;
			target.Hit(new Damage(own ? Player.id + 1 : Player.id, amount), go.transform.position);
			break;
		}
		case "lan":
			if (rest != "on" && rest != "off") return "lan on|off";
			Application.internetReachability = rest == "on" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
			// Runs half a second instead of STEP and returns straight away, so the engine is not
			// advanced twice.
			Engine.Run(0.5f);
			return null;
		case "wait":
		{
			float seconds;
			if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) return "wait SECONDS";
			Engine.Run(seconds);
			return null;
		}
		default:
			return "unknown command " + command;
		}
		// Reached only by the cases that break out of the switch.
		Engine.Run(STEP);
		return null;
	}

	static Touch Touch(Vector2 position, Vector2 delta, TouchPhase phase)
	{
		// Every synthetic touch is finger 0 with a tap count of 1, so the game sees a single
		// finger.
		return new Touch { fingerId = 0, position = position, deltaPosition = delta, phase = phase, tapCount = 1 };
	}

	/// <summary>The lines logged since the last report (each once, with its count when repeated), the scene, each states controller's state, what is on screen and the player's plane's tilt.</summary>
	public static string Report()
	{
		Listen();
		StringBuilder b = new StringBuilder();
		List<string> lines = new List<string>();
		Dictionary<string, int> counts = new Dictionary<string, int>();
		foreach (string line in log)
		{
			int n;
			// TryGetValue leaves n at 0 for a new line, so only the first occurrence is listed, in
			// log order: the log A, B, A gives "A (x2)" then "B".
			counts[line] = counts.TryGetValue(line, out n) ? n + 1 : 1;
			if (n == 0) lines.Add(line);
		}
		foreach (string line in lines) b.Append(line).Append(counts[line] > 1 ? " (x" + counts[line] + ")" : "").Append('\n');
		// Cleared so the next report shows only the lines logged after this one.
		log.Clear();
		b.Append("scene: ").Append(Application.loadedLevelName).Append('\n');
		foreach (GameObject go in All())
		{
			UIStatesController states = go.GetComponent<UIStatesController>();
			// Inactive controllers are skipped, so only the live states are listed.
			if (states != null && go.activeInHierarchy) b.Append("state: ").Append(states.current).Append('\n');
		}
		foreach (GameObject go in All())
			if (OnScreen(go))
				foreach (string value in Values(go)) b.Append(go.name).Append(": ").Append(value).Append('\n');
		Player local = Player.Find();
		PlaneIdleAnimation idle = local != null && local.plane != null && local.plane.gameObject.activeInHierarchy ? local.plane.GetComponent<PlaneIdleAnimation>() : null;
		if (idle != null)
		{
			float tilt = idle.transform.localRotation.eulerAngles.z;
			// eulerAngles.z lies in 0..360, so it is shifted to a signed angle: 350 prints as -10
			// and 20 stays 20.
			b.Append(idle.name).Append(": tilt ").Append(Mathf.RoundToInt(tilt > 180 ? tilt - 360 : tilt)).Append('\n');
		}
		return b.ToString();
	}

	/// <summary>
	/// Yields one string for each component it recognises, so a single object may give several
	/// report lines, or none.
	/// </summary>
	static IEnumerable<string> Values(GameObject go)
	{
		UIText text = go.GetComponent<UIText>();
		// Line breaks are flattened so each value stays on one report line.
		if (text != null && text.enabled && text.text.Length > 0) yield return text.text.Replace("\r", "").Replace("\n", " ");
		TextMesh mesh = go.GetComponent<TextMesh>();
		if (mesh != null) yield return mesh.text + " (size " + mesh.fontSize + ")";
		UIView view = go.GetComponent<UIView>();
		UIMissionButtonView mission = view as UIMissionButtonView;
		if (mission != null) yield return "mission " + mission.title + (mission.locked ? ", locked" : ", medals " + mission.medalCount);
		UIAchievementButtonView achievement = view as UIAchievementButtonView;
		// Unfinished achievements show only their progress as a percentage: 0.37 prints "37%".
		if (achievement != null) yield return achievement.completed ? achievement.title + ", done" : Mathf.RoundToInt(achievement.progress * 100) + "%";
		UIMultiplayerButtonView multiplayer = view as UIMultiplayerButtonView;
		if (multiplayer != null) yield return multiplayer.title;
		UISoundButtonView sound = view as UISoundButtonView;
		if (sound != null) yield return sound.on ? "sound on" : "sound off";
		if (view != null && view.blinking) yield return "blinking";
		UIElement element = go.GetComponent<UIElement>();
		if (element != null && element.disable) yield return "disabled";
		PageIndicator pages = go.GetComponent<PageIndicator>();
		// pageIndex counts from zero, so index 0 of 4 indicators prints "page 1/4".
		if (pages != null) yield return "page " + (pages.pageIndex + 1) + "/" + pages.indicators.Length;
		UIIndicator indicator = go.GetComponent<UIIndicator>();
		if (indicator != null) yield return "state " + indicator.state;
		UIPlayerStatus player = go.GetComponent<UIPlayerStatus>();
		if (player != null && !player.disable) yield return player.nickname + " " + player.score + (player.higlight ? " (you)" : "");
	}

	/// <summary>On screen: active, and every view on it and above it shows.</summary>
	static bool OnScreen(GameObject go)
	{
		if (!go.activeInHierarchy) return false;
		// Any UIView with show off on the object or any ancestor hides it; an active object with
		// no UIView above it counts as on screen.
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			UIView view = t.GetComponent<UIView>();
			if (view != null && !view.show) return false;
		}
		return true;
	}

	static List<GameObject> All()
	{
		List<GameObject> list = new List<GameObject>();
		// Depth first, each parent before its children, roots in the order Scenes.Roots returns
		// them.
		foreach (GameObject root in Scenes.Roots()) Collect(root.transform, list);
		return list;
	}

	static void Collect(Transform t, List<GameObject> list)
	{
		list.Add(t.gameObject);
		foreach (Transform child in t) Collect(child, list);
	}

	/// <summary>The object NAME or ending in the path A/B, the first on screen, else the first; objects made while playing by name.</summary>
	static GameObject Find(string path)
	{
		// An empty path finds nothing, so "click" with no name reports "no object ".
		if (path.Length == 0) return null;
		string[] parts = path.Split('/');
		GameObject first = null;
		foreach (GameObject go in All())
		{
			Transform t = go.transform;
			int i = parts.Length - 1;
			// Matches the path from its last part upward through the parents:
			// "Campaign/leftButton" matches a leftButton whose parent is named Campaign, whatever
			// lies above that.
			while (i >= 0 && t != null && t.name == parts[i]) { t = t.parent; i--; }
			// Parts are left over when a name differs or the object runs out of parents first.
			if (i >= 0) continue;
			// An on-screen match wins at once; otherwise the first match in walk order is kept.
			if (OnScreen(go)) return go;
			if (first == null) first = go;
		}
		// Objects outside the builders' roots, such as copies made while playing, are found only
		// by GameObject.Find and the full path.
		return first != null ? first : GameObject.Find(path);
	}
}
