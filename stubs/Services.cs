// Stand-in for Unity's static services (not Unity): scene loading, saved settings, resources,
// time, input, screen, logging, immediate-mode GUI buttons and web downloads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName = "";
		/// <summary>The scene is loaded at the end of the frame.</summary>
		public static void LoadLevel(string name) => Engine.PendingLoad(name);
		/// <summary>Stops the frame loop and saves PlayerPrefs.</summary>
		public static void Quit()
		{
			Engine.Quit = true;
			PlayerPrefs.Save();
			Engine.Print("quit");
		}
		/// <summary>There is no browser: the address is printed and kept in Engine.Output.</summary>
		public static void OpenURL(string url) => Engine.Print("open " + url);
	}

	/// <summary>Kept in memory, written to a file by Save and on quit, read back at the next start.</summary>
	public static class PlayerPrefs
	{
		public static string path = "playerprefs.txt";
		static Dictionary<string, object> prefs;

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, object>();
				if (File.Exists(path))
					foreach (var line in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(l => l.Length == 3))
						prefs[line[0]] = line[1] == "i" ? int.Parse(line[2]) : line[2];
				return prefs;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => Prefs[key] = value;
		public static void SetString(string key, string value) => Prefs[key] = value;
		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static void DeleteAll() => prefs = new Dictionary<string, object>();
		public static void Save() =>
			File.WriteAllLines(path, Prefs.Select(p => p.Key + "\t" + (p.Value is int ? "i" : "s") + "\t" + p.Value));
	}

	public static class Resources
	{
		/// <summary>A prefab registered under the path (null when none), or a blank placeholder asset.</summary>
		public static Object Load(string path, Type systemTypeInstance) => Engine.Asset(path, systemTypeInstance);
		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
	}

	public static class Time
	{
		public static float time => (float)Engine.time;
		public static float deltaTime => Engine.FrameTime;
		public static float fixedDeltaTime => Engine.FrameTime;
	}

	public enum KeyCode { Mouse0 }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Print(message?.ToString());
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public class GUIStyle { }

	/// <summary>No renderer: a button is true in the OnGUI pass whose click point lies in it.</summary>
	public static class GUI
	{
		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			if (Engine.click is not Vector2 p || !position.Contains(p)) return false;
			Engine.click = null;
			return true;
		}
		public static void Box(Rect position, string text) { }
		public static void DrawTexture(Rect position, Texture image) { }
	}

	/// <summary>A real HTTP GET, made when the WWW is created.</summary>
	public class WWW
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly string url;
		readonly byte[] bytes;
		public readonly string error;
		public bool isDone => true;

		public WWW(string url)
		{
			this.url = url;
			try
			{
				using var response = http.GetAsync(url).GetAwaiter().GetResult();
				bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}

		public string text => bytes == null ? "" : Encoding.UTF8.GetString(bytes);
		public Texture2D texture => new Texture2D { name = url, bytes = bytes };
	}
}
