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
		public JobPlayer Start(float seconds = 9)
		{
			if (started)
			{
				Restart();
			}
			started = true;
			Game.Start();
			Do("wait " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture));
			return this;
		}

		// The menu as the game scene leaves it after winning level 45, which is too long and hard to win
		// in a test: a new start whose Utils.gameState holds that level, its boss killed, its 4 skulls counted.
		public JobPlayer BackFromWonLevel45()
		{
			Restart();
			Utils.gameState = LevelDefinitions.GetLevel(45);
			Utils.gameState.EndState = GameState.EndGameState.BossKilled;
			Utils.gameState.SkullsMax = 4;
			Game.Start();
			Do("wait 0.1");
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

		// Level 1 won with every stone kept (no skull dug, one relic), from the loading screen to the
		// victory banner: two towers, then dig, build and wait out each wave at triple speed.
		public JobPlayer WinLevel1()
		{
			Do("wait 8", "tap TutorialButton_Close", "tap GroundTile_5_1", "tap IceButton", "tap GroundTile_5_3", "tap FireButton",
				"tap SpeedButton", "tap DigSouthButton", "wait 15",
				"tap DigEastButton", "tap DigEastButton", "tap DigSouthButton", "tap GroundTile_7_3", "tap IceButton", "wait 20",
				"tap DigSouthButton", "tap GroundTile_7_2", "tap LightningButton", "wait 25",
				"tap DigWestButton", "tap DigWestButton", "tap GroundTile_8_1", "tap FireButton", "tap DigSouthButton", "wait 40",
				"tap DigSouthButton");
			WaitUntil(() => Shown("EndGameScreen"), 60);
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

		// Plays on in tenths of a second until the player sees what the condition looks for, at most for the given time.
		public void WaitUntil(Func<bool> seen, float seconds)
		{
			for (float t = 0; !seen(); t += 0.1f)
			{
				Assert.True(t < seconds, "not seen within " + seconds + " s");
				Do("wait 0.1");
			}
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
