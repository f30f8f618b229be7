// Stand-in for the rest of the Unity engine that the scripts call (Input, Application,
// PlayerPrefs, Gizmos, Collider, AudioSource, Animation, UI.Text and SceneManager): plain
// members that keep what was asked of them for the host to read, or answer what it holds.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();

		public static readonly HashSet<int> mouseButtonsHeld = new HashSet<int>();

		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKey(KeyCode key) => keysHeld.Contains(key);

		public static bool GetMouseButton(int button) => mouseButtonsHeld.Contains(button);

		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
	}

	public static class Application
	{
		// The build index of the scene the host has built; 0 is the menu.
		public static int loadedLevel;

		public static bool quitRequested;

		public static readonly List<string> openedURLs = new List<string>();

		public static void Quit()
		{
			PlayerPrefs.Save();
			quitRequested = true;
		}

		public static void OpenURL(string url) => openedURLs.Add(url);
	}

	// Kept in memory and written to a plain file beside the program on Save, read back at first
	// use, so that values outlive a restart as on a device.
	public static class PlayerPrefs
	{
		private static readonly string path = Path.Combine(System.AppContext.BaseDirectory, "PlayerPrefs.txt");

		private static Dictionary<string, object> values;

		private static Dictionary<string, object> Values => values ??= (File.Exists(path) ? File.ReadAllLines(path) : new string[0])
			.Select(line => line.Split('\t', 3))
			.ToDictionary(parts => parts[1], parts => parts[0] == "int" ? (object)int.Parse(parts[2]) : parts[2]);

		public static bool HasKey(string key) => Values.ContainsKey(key);

		public static int GetInt(string key) => Values.GetValueOrDefault(key) as int? ?? 0;

		public static void SetInt(string key, int value) => Values[key] = value;

		public static string GetString(string key) => Values.GetValueOrDefault(key) as string ?? string.Empty;

		public static void SetString(string key, string value) => Values[key] = value;

		public static void DeleteAll() => Values.Clear();

		public static void Save() => File.WriteAllLines(path, Values.Select(pair => (pair.Value is int ? "int\t" : "string\t") + pair.Key + "\t" + pair.Value));
	}

	// Keeps what is drawn, as the Scene view would show it.
	public static class Gizmos
	{
		public static Color color;

		public static readonly List<(Color color, Vector3 center, float radius)> spheres = new List<(Color, Vector3, float)>();

		public static void DrawSphere(Vector3 center, float radius) => spheres.Add((color, center, radius));
	}

	public class Collider : Component
	{
	}

	public class AudioSource : Behaviour
	{
		public bool mute;

		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
	}

	public class Animation : Behaviour
	{
		public string lastPlayed;

		public void Play(string animation) => lastPlayed = animation;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The scene asked for last, for the host to build.
		public static string sceneToLoad;

		// Destroys the objects of the scene before, as a single load does.
		public static void LoadSceneAsync(string sceneName)
		{
			Object.DestroyAll();
			sceneToLoad = sceneName;
		}
	}
}
