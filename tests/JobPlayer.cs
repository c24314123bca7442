// Plays the game for the job tests as a player would, on Fresh's game and PlayerPrefs file: Host.Game's
// commands, each later Start a new process start; reads what the player sees through the engine's objects.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Dig.Common;
using UnityEngine;
using Xunit;

namespace Tests
{
	public sealed class JobPlayer : Fresh
	{
		private bool started;

		// A save made by an earlier session: the player as Fresh loaded it, changed and saved again.
		public JobPlayer WithSave(Action<PlayerState> change)
		{
			change(Player);
			Player.ValidateSkillPoints();
			Utils.SavePlayerState();
			return this;
		}

		// Starts the game (the first time on Fresh's start, then as a new process) and waits for the title screen.
		public JobPlayer Start()
		{
			if (started)
			{
				Restart();
			}
			started = true;
			Game.Start();
			Do("wait 9");
			return this;
		}

		// From the title: Play, the level's page, the level; returns with the loading screen just up.
		public JobPlayer Level(int level)
		{
			Do("tap TitleButton1_Play", "wait 1.2");
			for (int page = 0; page < (level - 1) / 15; page++)
			{
				Do("tap ArrowButton_Right", "wait 0.8");
			}
			Assert.Contains("scene: MainGameScene", Do("tap LevelButtonGroup/" + level));
			return this;
		}

		// Runs the commands; returns what they printed. A tap on a missing object or a script error fails.
		public string Do(params string[] commands)
		{
			int mark = Output.GetStringBuilder().Length;
			foreach (string command in commands)
			{
				Game.Run(command);
			}
			string printed = Output.ToString().Substring(mark);
			Assert.DoesNotContain("no active object", printed);
			Assert.DoesNotContain("error:", printed);
			return printed;
		}

		public bool Ended
		{
			get { return Game.Ended; }
		}

		public static GameObject Find(string path)
		{
			GameObject go = EngineHost.FindObject(path);
			Assert.True(go != null, "no object " + path);
			return go;
		}

		public static bool Shown(string path)
		{
			GameObject go = EngineHost.FindObject(path);
			return go != null && go.activeInHierarchy;
		}

		public static string Text(string path)
		{
			return EngineHost.Peek<tk2dTextMesh>(Find(path)).ShownText;
		}

		public static string Sprite(string path)
		{
			return EngineHost.Peek<tk2dBaseSprite>(Find(path)).SpriteName;
		}

		// Where the camera looks: which menu screen (or part of the shaft) the player sees.
		public static (int, int) View
		{
			get
			{
				Vector3 p = Find("tk2dCamera").transform.position;
				return ((int)Math.Round(p.x), (int)Math.Round(p.y));
			}
		}

		// The saved player's XML element NAME as the PlayerPrefs file holds it; a list's items joined by commas.
		public string Saved(string name)
		{
			XElement e = SavedPlayer().Element(name);
			return e.HasElements ? string.Join(",", e.Elements().Select(i => i.Value)) : e.Value;
		}

		public XElement SavedPlayer()
		{
			string line = File.ReadAllLines(PrefsPath).Single(l => l.StartsWith("PlayerState\t"));
			string xml = line.Substring(line.IndexOf('\t') + 1).Replace("\\r", "\r").Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\");
			return XDocument.Parse(xml).Root;
		}
	}
}
