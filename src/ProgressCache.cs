/*
 * Static caches of achievement progress (double) and leaderboard scores (long), each kept in
 * PlayerPrefs as one string of "id&value;" entries. Every add loads the whole dictionary, inserts
 * or replaces one id and writes all entries back. The clear methods delete the stored string,
 * after which loads return empty dictionaries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ProgressCache {
	private const string ACHIEVEMENTS_CACHE = "AchievementsCache";
	private const string LEADERBOARDS_CACHE = "LeaderboardsCache";
	private const char ELEMENT_SEPARATOR = ';';
	private const char VALUE_SEPARATOR = '&';

	/// <summary>
	/// Load cached Achievements.
	/// </summary>
	public static Dictionary<string, double> LoadAchievements() {
		if (PlayerPrefs.HasKey(ACHIEVEMENTS_CACHE)) {
			return ParseAchievements(PlayerPrefs.GetString(ACHIEVEMENTS_CACHE));
		}
		return new Dictionary<string, double>();
	}

	public static void AddAchievement(string id, double value) {
		// The whole string is parsed and rebuilt on each add, so cost grows with the number of
		// cached ids.
		Dictionary<string, double> dictionary = LoadAchievements();
		if (dictionary.ContainsKey(id)) {
			dictionary[id] = value;
		}
		else {
			dictionary.Add(id, value);
		}
		PlayerPrefs.SetString(ACHIEVEMENTS_CACHE, AchievementsToString(dictionary));
	}

	/// <summary>
	/// Clear cached Achievements.
	/// </summary>
	public static void ClearAchievementsCache() {
		if (PlayerPrefs.HasKey(ACHIEVEMENTS_CACHE)) {
			PlayerPrefs.DeleteKey(ACHIEVEMENTS_CACHE);
		}
	}

	private static Dictionary<string, double> ParseAchievements(string data) {
		Dictionary<string, double> dictionary = new Dictionary<string, double>();
		// The trailing ';' leaves an empty last element, which splits into one value and is
		// skipped by the length check.
		string[] entities = data.Split(ELEMENT_SEPARATOR);
		foreach(string entity in entities) {
			string[] values = entity.Split(VALUE_SEPARATOR);
			if (values.Length == 2) {
				// An id containing '&' splits into more than two values and is dropped; a
				// duplicate id in the string makes Add throw.
				dictionary.Add(values[0], Double.Parse(values[1]));
			}
		}
		return dictionary;
	}

	private static string AchievementsToString(Dictionary<string, double> dictionary) {
		string result = string.Empty;
		foreach(string key in dictionary.Keys) {
			// E.g. id "a" with value 0.5 becomes "a&0.5;"; entries follow the dictionary's key
			// order.
			result += string.Format("{0}{2}{1}{3}", key, dictionary[key].ToString(), VALUE_SEPARATOR, ELEMENT_SEPARATOR);
		}

		return result;
	}

	/// <summary>
	/// Load cached Leaderboards.
	/// </summary>
	public static Dictionary<string, long> LoadLeaderboards() {
		if (PlayerPrefs.HasKey(LEADERBOARDS_CACHE)) {
			return ParseLeaderboards(PlayerPrefs.GetString(LEADERBOARDS_CACHE));
		}
		return new Dictionary<string, long>();
	}

	public static void AddLeaderboards(string id, long value) {
		Dictionary<string, long> dictionary = LoadLeaderboards();
		if (dictionary.ContainsKey(id)) {
			dictionary[id] = value;
		}
		else {
			dictionary.Add(id, value);
		}
		PlayerPrefs.SetString(LEADERBOARDS_CACHE, LeaderboardsToString(dictionary));
	}
	
	/// <summary>
	/// Clear cached Leaderboards.
	/// </summary>
	public static void ClearLeaderboardsCache() {
		if (PlayerPrefs.HasKey(LEADERBOARDS_CACHE)) {
			PlayerPrefs.DeleteKey(LEADERBOARDS_CACHE);
		}
	}
	
	private static Dictionary<string, long> ParseLeaderboards(string data) {
		Dictionary<string, long> dictionary = new Dictionary<string, long>();
		string[] entities = data.Split(ELEMENT_SEPARATOR);
		foreach(string entity in entities) {
			string[] values = entity.Split(VALUE_SEPARATOR);
			if (values.Length == 2) {
				// Int64.Parse throws on a non-numeric value, which aborts the whole load.
				dictionary.Add(values[0], Int64.Parse(values[1]));
			}
		}
		return dictionary;
	}
	
	private static string LeaderboardsToString(Dictionary<string, long> dictionary) {
		string result = string.Empty;
		foreach(string key in dictionary.Keys) {
			// Same layout as the achievement string, e.g. "b&120;".
			result += string.Format("{0}{2}{1}{3}", key, dictionary[key].ToString(), VALUE_SEPARATOR, ELEMENT_SEPARATOR);
		}
		
		return result;
	}
}
