// Stands in for the Unity engine's runtime services: Time, Input, KeyCode, Screen, Application,
// Handheld, Debug, PlayerPrefs, Resources and LayerMask. The host drives them through EngineHost.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		internal static float frameDelta;
		internal static float elapsed;
		internal static float scale = 1f;
		internal static int frames;

		public static float deltaTime
		{
			get { return frameDelta; }
		}

		public static float time
		{
			get { return elapsed; }
		}

		public static float timeScale
		{
			get { return scale; }
			set { scale = value; }
		}
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}

	public static class Input
	{
		internal static bool held;
		internal static bool down;
		internal static bool up;
		internal static bool back;
		internal static Vector3 pointer;

		public static Vector3 mousePosition
		{
			get { return pointer; }
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && down;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && up;
		}

		/// <summary>
		/// Only button 0 is ever reported here, while Unity also reports the other mouse buttons.
		/// </summary>
		public static bool GetMouseButton(int button)
		{
			return button == 0 && held;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return key == KeyCode.Escape && back;
		}

		/// <summary>
		/// Returns 0 for every axis name in this stub, whereas Unity reads the configured axis and
		/// throws for a name that is not set up.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			return 0f;
		}
	}

	public enum ScreenOrientation
	{
		Unknown,
		Portrait,
		PortraitUpsideDown,
		LandscapeLeft,
		LandscapeRight,
		AutoRotation
	}

	public static class Screen
	{
		internal static int w = 480;
		internal static int h = 800;

		public static int width
		{
			get { return w; }
		}

		public static int height
		{
			get { return h; }
		}

		public static ScreenOrientation orientation { get; set; }
	}

	public static class Application
	{
		internal static string pendingLevel;

		public static string absoluteURL
		{
			get { return ""; }
		}

		// The host builds the scene at the end of the frame.
		public static void LoadLevel(string name)
		{
			pendingLevel = name;
		}

		public static void OpenURL(string url)
		{
			EngineHost.Report(EngineHost.OnUrl, url);
		}

		public static void Quit()
		{
			EngineHost.QuitRequested = true;
			if (EngineHost.OnQuit != null)
			{
				EngineHost.OnQuit();
			}
		}
	}

	public static class Handheld
	{
		public static void Vibrate()
		{
			if (EngineHost.OnVibrate != null)
			{
				EngineHost.OnVibrate();
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			EngineHost.Report(EngineHost.OnLog, message == null ? "Null" : message.ToString());
		}
	}

	// Strings kept in one file (EngineHost.PrefsPath), written on every Set and on Save.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> values;

		private static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					string path = EngineHost.PrefsPath;
					if (path != null && File.Exists(path))
					{
						foreach (string line in File.ReadAllLines(path))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0)
							{
								values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
							}
						}
					}
				}
				return values;
			}
		}

		public static string GetString(string key)
		{
			return GetString(key, "");
		}

		public static string GetString(string key, string defaultValue)
		{
			string value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
			Save();
		}

		public static void Save()
		{
			string path = EngineHost.PrefsPath;
			if (path == null)
			{
				return;
			}
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, string> pair in Values)
			{
				sb.Append(Escape(pair.Key)).Append('\t').Append(Escape(pair.Value)).Append('\n');
			}
			string dir = Path.GetDirectoryName(Path.GetFullPath(path));
			Directory.CreateDirectory(dir);
			File.WriteAllText(path, sb.ToString());
		}

		private static string Escape(string s)
		{
			return (s ?? "").Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
		}

		private static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					i++;
					sb.Append(s[i] == 't' ? '\t' : s[i] == 'r' ? '\r' : s[i] == 'n' ? '\n' : s[i]);
				}
				else
				{
					sb.Append(s[i]);
				}
			}
			return sb.ToString();
		}
	}

	public static class Resources
	{
		// The game only loads sounds: a blank placeholder clip named by the path.
		public static Object Load(string path)
		{
			AudioClip clip = new AudioClip();
			clip.name = path;
			return clip;
		}
	}

	public struct LayerMask
	{
		internal static string[] names = new string[32];

		public int value;

		public static implicit operator int(LayerMask mask)
		{
			return mask.value;
		}

		public static implicit operator LayerMask(int value)
		{
			LayerMask mask = new LayerMask();
			mask.value = value;
			return mask;
		}

		public static int NameToLayer(string layerName)
		{
			return Array.IndexOf(names, layerName);
		}

		public static string LayerToName(int layer)
		{
			return layer >= 0 && layer < 32 && names[layer] != null ? names[layer] : "";
		}
	}
}
