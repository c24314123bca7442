// The host's commands (tap, drag, back, wait, show, quit) on top of the engine stand-in; tests drive
// a Game in-process, the console start reads them from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;

namespace Host
{
	public class Game
	{
		private static List<KeyValuePair<FieldInfo, object>> initialStatics;
		private readonly TextWriter output;

		public bool Ended { get; private set; }

		// A fresh start: engine state reset, PlayerPrefs read from prefsPath (null keeps them in memory).
		public Game(TextWriter output, string prefsPath)
		{
			this.output = output;
			EngineHost.Reset();
			EngineHost.PrefsPath = prefsPath;
			EngineHost.OnLog = text => output.WriteLine("log: " + text);
			EngineHost.OnUrl = url => output.WriteLine("url: " + url);
			EngineHost.OnSceneLoaded = scene => output.WriteLine("scene: " + scene);
			EngineHost.OnVibrate = () => output.WriteLine("vibrate");
			EngineHost.OnQuit = () =>
			{
				output.WriteLine("quit");
				Ended = true;
			};
			EngineHost.OnError = e => output.WriteLine("error: " + e.GetType().Name + ": " + e.Message
				+ (e.TargetSite == null ? "" : " (in " + e.TargetSite.DeclaringType + "." + e.TargetSite.Name + ")"));
			Scenes.Register();
			FreshStatics();
		}

		// A new process would start the game's and the plug-ins' statics afresh and read the player
		// from PlayerPrefs (Utils' static constructor): the first Game lets the runtime do it and keeps
		// those statics' values; later ones put those values back and read the player again.
		private static void FreshStatics()
		{
			Type utils = typeof(Dig.Common.Utils);
			if (initialStatics == null)
			{
				RuntimeHelpers.RunClassConstructor(utils.TypeHandle);
				initialStatics = new List<KeyValuePair<FieldInfo, object>>();
				foreach (Type t in utils.Assembly.GetTypes().Concat(typeof(tk2dButton).Assembly.GetTypes().Where(t => t.Namespace != "UnityEngine")))
				{
					if (t.IsGenericTypeDefinition || t.IsDefined(typeof(CompilerGeneratedAttribute), false))
					{
						continue;
					}
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (!f.IsLiteral && !f.IsInitOnly)
						{
							initialStatics.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)));
						}
					}
				}
				return;
			}
			foreach (KeyValuePair<FieldInfo, object> pair in initialStatics)
			{
				pair.Key.SetValue(null, pair.Value);
			}
			Dig.Common.Utils.LoadPlayerState();
		}

		public void Start()
		{
			EngineHost.LoadScene("MainMenuScene");
		}

		// Runs one command line; false once the game has ended.
		public bool Run(string line)
		{
			string[] words = line.Trim().Split(new[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries);
			if (Ended || words.Length == 0 || words[0].StartsWith("#"))
			{
				return !Ended;
			}
			string arg = words.Length > 1 ? words[1].Trim() : null;
			float number;
			switch (words[0])
			{
				case "tap":
					Tap(arg);
					break;
				case "drag":
					if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
					{
						Drag(number);
					}
					else
					{
						output.WriteLine("usage: drag DY");
					}
					break;
				case "back":
					EngineHost.PressBack();
					EngineHost.Step();
					break;
				case "wait":
					if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
					{
						EngineHost.Run(number);
					}
					else
					{
						output.WriteLine("usage: wait SECONDS");
					}
					break;
				case "show":
					Show(arg);
					break;
				case "quit":
					Application.Quit();
					break;
				default:
					output.WriteLine("unknown command: " + words[0]);
					break;
			}
			return !Ended;
		}

		// Touches the object for one frame and releases it on the next.
		private void Tap(string name)
		{
			GameObject go = name == null ? null : EngineHost.FindObject(name);
			if (go == null || !go.activeInHierarchy)
			{
				output.WriteLine("no active object: " + name);
				return;
			}
			EngineHost.PointerDown(go, EngineHost.ScreenPointOf(go));
			EngineHost.Step();
			EngineHost.PointerUp();
			EngineHost.Step();
		}

		// Holds the pointer on empty space mid-screen and moves it dy pixels (up when positive) over half a second.
		private void Drag(float dy)
		{
			Vector3 start = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
			EngineHost.PointerDown(null, start);
			EngineHost.Step();
			int frames = 15;
			for (int i = 1; i <= frames && !Ended; i++)
			{
				EngineHost.PointerMove(start + new Vector3(0f, dy * i / frames, 0f));
				EngineHost.Step();
			}
			EngineHost.PointerUp();
			EngineHost.Step();
		}

		private void Show(string name)
		{
			if (name == null)
			{
				foreach (GameObject root in EngineHost.Roots())
				{
					if (root.activeSelf)
					{
						Print(root, 0);
					}
				}
				return;
			}
			GameObject go = EngineHost.FindObject(name);
			if (go == null || !go.activeInHierarchy)
			{
				output.WriteLine("no active object: " + name);
				return;
			}
			Print(go, 0);
		}

		// name (x, y) "text" [sprite] alpha A playing CLIP hidden
		private void Print(GameObject go, int depth)
		{
			Vector3 p = go.transform.localPosition;
			StringBuilder line = new StringBuilder();
			line.Append(' ', depth * 2).Append(go.name).Append(" (").Append(Number(p.x)).Append(", ").Append(Number(p.y)).Append(')');
			float alpha = 1f;
			tk2dTextMesh text = EngineHost.Peek<tk2dTextMesh>(go);
			if (text != null)
			{
				line.Append(" \"").Append((text.ShownText ?? "").Replace("\n", "\\n")).Append('"');
				alpha = Math.Min(alpha, text.ShownColor.a);
			}
			tk2dBaseSprite sprite = EngineHost.Peek<tk2dBaseSprite>(go);
			if (sprite != null)
			{
				line.Append(" [").Append(sprite.SpriteName).Append(']');
				alpha = Math.Min(alpha, sprite.color.a);
			}
			if (alpha < 1f)
			{
				line.Append(" alpha ").Append(Number(alpha));
			}
			AudioSource audio = EngineHost.Peek<AudioSource>(go);
			if (audio != null && audio.isPlaying && audio.clip != null)
			{
				line.Append(" playing ").Append(audio.clip.name);
			}
			Renderer renderer = EngineHost.Peek<Renderer>(go);
			if (renderer != null && !renderer.enabled)
			{
				line.Append(" hidden");
			}
			output.WriteLine(line.ToString());
			for (int i = 0; i < go.transform.childCount; i++)
			{
				GameObject child = go.transform.GetChild(i).gameObject;
				if (child.activeSelf)
				{
					Print(child, depth + 1);
				}
			}
		}

		private static string Number(float value)
		{
			return Math.Round(value, 2).ToString("0.##", CultureInfo.InvariantCulture);
		}
	}
}
