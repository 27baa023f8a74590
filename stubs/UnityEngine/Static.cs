// Engine stand-in: the static services the game's scripts call (Time, Input, Screen, Application, PlayerPrefs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale { get; set; } = 1;
		public static float deltaTime { get; internal set; }
		internal static float time;
	}

	public static class Input
	{
		internal static bool down, up;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
	}

	public static class Screen
	{
		public static int width => 1280;
		public static int height => 720;
	}

	public static class Application
	{
		public static bool isEditor => false;
		// The app's own folder: the working directory, where PlayerPrefs keeps its file too.
		public static string persistentDataPath => Directory.GetCurrentDirectory();
		public static string loadedLevelName { get; internal set; }
		// Takes effect at the end of the frame.
		public static void LoadLevel(string name) => Engine.pendingLevel = name;
		public static void Quit()
		{
			PlayerPrefs.Save();
			Engine.Quitting = true;
		}
		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
	}

	// Kept in memory, read on first use from a file in the working directory and written there by Application.Quit.
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;
		static Dictionary<string, int> Prefs => prefs ??= File.Exists(FileName)
			? File.ReadAllLines(FileName).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out int value) ? value : defaultValue;
		public static void SetInt(string key, int value) => Prefs[key] = value;
		internal static void Save() => File.WriteAllLines(FileName, Prefs.Select(p => p.Key + "\t" + p.Value));
		internal static void Clear() => prefs = new Dictionary<string, int>();
	}
}
