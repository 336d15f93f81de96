// Stand-in for the Unity engine, written for this project: not the engine. Time, input, screen,
// labels, saved values and scene loading; what would show on screen or leave the game is logged
// for the host instead.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	/// <summary>
	/// One mouse button or touch, pressed and released by the host.
	/// </summary>
	public static class Input {
		static bool held, down;

		public static Vector3 mousePosition { get; private set; }

		public static bool GetMouseButton(int button) => button == 0 && held;

		/// <summary>
		/// True only in the frame the press starts.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && down;

		public static void Press(Vector3 position) {
			mousePosition = position;
			held = down = true;
		}

		public static void Release() {
			held = down = false;
		}

		internal static void EndFrame() {
			down = false;
		}
	}

	public static class Screen {
		public static int width => 1280;
		public static int height => 720;
	}

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public Font font;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI {
		/// <summary>
		/// Kept for the host, which prints the labels of the last frame.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) {
			Engine.Labels.Add(text);
		}
	}

	/// <summary>
	/// Saved values, kept in a plain text file in the working directory so that they outlive a
	/// restart.
	/// </summary>
	public static class PlayerPrefs {
		const string path = "PlayerPrefs.txt";

		static Dictionary<string, int> Read() {
			var values = new Dictionary<string, int>();
			if (File.Exists(path)) {
				foreach (string line in File.ReadAllLines(path)) {
					int at = line.LastIndexOf('=');
					values[line.Substring(0, at)] = int.Parse(line.Substring(at + 1));
				}
			}
			return values;
		}

		public static int GetInt(string key, int defaultValue = 0) => Read().TryGetValue(key, out int value) ? value : defaultValue;

		public static void SetInt(string key, int value) {
			Dictionary<string, int> values = Read();
			values[key] = value;
			File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
		}

		public static void DeleteAll() {
			File.Delete(path);
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }

		/// <summary>
		/// At the end of the frame every live object goes and the host's builder for the level runs.
		/// </summary>
		public static void LoadLevel(int index) {
			Engine.pendingLevel = index;
		}

		public static void OpenURL(string url) {
			Engine.Events.Add("url: " + url);
		}

		public static void Quit() {
			Engine.Events.Add("quit");
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}
}
