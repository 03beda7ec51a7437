// Stand-in for the Unity engine's static services that the scripts use: Time (a fixed frame time,
// stepped by Engine), the coroutine waits, PlayerPrefs (kept in a file that the host part names),
// Screen, SystemInfo, QualitySettings, Input (no keyboard here), Application and Debug (each
// prints a line).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, time;
		public static float timeScale = 1f;
		public static int frameCount;

		internal static void Reset()
		{
			deltaTime = time = 0f;
			timeScale = 1f;
			frameCount = 0;
		}

		internal static void Advance(float frameTime)
		{
			frameCount++;
			deltaTime = frameTime * timeScale;
			time += deltaTime;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame { }

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static readonly HashSet<string> ints = new HashSet<string>();
		static string file;

		// One line per key: its kind (int or string), the key and the value, separated by tabs.
		internal static void Load(string path)
		{
			file = path;
			values.Clear();
			ints.Clear();
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				values[parts[1]] = parts[2];
				if (parts[0] == "int") ints.Add(parts[1]);
			}
		}

		public static void Save()
		{
			if (file == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in values)
				lines.Add((ints.Contains(pair.Key) ? "int" : "string") + "\t" + pair.Key + "\t" + pair.Value);
			File.WriteAllLines(file, lines);
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string value;
			return ints.Contains(key) && values.TryGetValue(key, out value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value.ToString(CultureInfo.InvariantCulture);
			ints.Add(key);
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string value;
			return !ints.Contains(key) && values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			// Newlines and tabs become spaces here, unlike Unity, which keeps the string as given.
			values[key] = value.Replace('\n', ' ').Replace('\t', ' ');
			ints.Remove(key);
		}

		public static void DeleteAll()
		{
			values.Clear();
			ints.Clear();
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 480 by 800, unlike Unity, which reports the real screen or window.
		/// </summary>
		public static int width { get { return 480; } }
		public static int height { get { return 800; } }
	}

	public static class SystemInfo
	{
		public static int processorCount { get { return Environment.ProcessorCount; } }
	}

	public static class QualitySettings
	{
		static int level;

		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
		public static int GetQualityLevel() { return level; }
	}

	public static class Application
	{
		/// <summary>
		/// Only logs the address, unlike Unity, which opens it.
		/// </summary>
		public static void OpenURL(string url) { Engine.Log("[open url] " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Engine.Log("Error: " + message); }
	}
}
