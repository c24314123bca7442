// Shared start for every test. The engine stand-in and Dig.Common.Utils keep their state in statics,
// so tests run one at a time and each one begins as a new start of the game would: engine reset,
// its own PlayerPrefs file, a new player loaded from it (Host.Game's constructor does all three).
// Derive a test class from Fresh, or create one per test and dispose it. (The assembly runs its
// tests one at a time: tests/NoParallel.cs.)
using System;
using System.IO;
using Dig.Common;
using Host;

namespace Tests
{
	public class Fresh : IDisposable
	{
		public readonly string PrefsPath = Path.Combine(Path.GetTempPath(), "dig-tests", Guid.NewGuid().ToString("N") + ".prefs");

		// everything the host printed (log:, url:, scene:, error: ... lines and show output)
		public readonly StringWriter Output = new StringWriter();

		public Game Game { get; private set; }

		public Fresh()
		{
			Restart();
		}

		// The next start of the game on the same PlayerPrefs file: the saved player is loaded again.
		public Game Restart()
		{
			Game = new Game(Output, PrefsPath);
			return Game;
		}

		public PlayerState Player
		{
			get { return Utils.playerState; }
		}

		public void Dispose()
		{
			if (File.Exists(PrefsPath))
			{
				File.Delete(PrefsPath);
			}
		}
	}
}
