// The game scene's jobs (DESIGN.md G1-G11), played through the host as a player would: the level is
// chosen in the menu, then tiles, dialogs and dig arrows are tapped. Skulls are left undug unless a
// test is about them, so the play is the same on every run.
using System.Linq;
using Dig;
using Dig.Common;
using UnityEngine;
using Xunit;
using static Tests.JobPlayer;

namespace Tests
{
	public class GameJobTests
	{
		private static string Gold
		{
			get { return Text("GoldLabel"); }
		}

		[Fact]
		public void G1_LevelStartShowsLoadingTheShaftTheCastleAndTheTopBar()
		{
			using (JobPlayer p = new JobPlayer().WithSave(s => { s.XP = 2000; s.IceRanks[1] = 2; }))
			{
				p.Start().Level(1).Do("wait 0.1");
				Assert.Equal("LEVEL 1", Text("LoadingScreen/LevelNumber"));
				Assert.Equal("You can increase the game speed with the yellow speed button at the top of the screen", Text("LoadingScreen/TipMessage"));
				Assert.Equal("1", p.Saved("LastTipMessage"));

				Assert.Equal(new[] { "Dirt", "Dirt_Relic", "Dirt_Gold", "Dirt_Relic", "Dirt" }, Enumerable.Range(0, 5).Select(c => Sprite("GroundTile_8_" + c)));
				Assert.Equal("Dirt_Skull", Sprite("GroundTile_9_0"));
				Assert.Equal(-280f, Find("BossTile").transform.localPosition.y, 0);
				Assert.Equal("Castle_2", Sprite("Castle"));
				Assert.Equal(400f, Find("SummoningCircle").transform.localPosition.y, 0);
				Assert.Equal("5", Text("StonesLabel"));
				Assert.Equal(new[] { "200", "0", "0/2", "0" }, new[] { "GoldLabel", "CrystalLabel", "SkullLabel", "RelicLabel" }.Select(Text));

				p.Do("wait 8");
				Assert.False(Shown("LoadingScreen"));
				Assert.True(Shown("TutorialScreen/TutorialBox/Tutorial01_WelcomeScreen"));
			}
		}

		[Fact]
		public void G2_DiggingPaysOutMovesTheFogAndTheBossRowStartsTheBossWave()
		{
			using (JobPlayer p = new JobPlayer().WithSave(s => { s.XP = 2000; s.FireRanks[1] = 5; for (int i = 0; i < 10; i++) s.LevelStars[i] = 3; }))
			{
				// level 15: D D D D S / D G G D D / D C D D D / D G R C D / D D D D G / S D C G D / X X G X X, then the boss row
				p.Start().Level(15).Do("wait 8", "tap SpeedButton");
				Assert.True(Shown("DigWestButton") && Shown("DigEastButton") && Shown("DigSouthButton"));

				p.Do("tap DigEastButton", "tap DigEastButton");
				Assert.Equal("1/2", Text("SkullLabel"));
				Assert.Equal("1/2", Text("TextEffect(Clone)/EffectText"));
				Assert.Contains(Text("TextEffect(Clone)/SkullText"), new[] { "+25% more enemies!", "+25% enemy health!", "+25% enemy speed!" });

				float fog = Find("FOW").transform.localPosition.y;
				p.Do("tap DigSouthButton", "wait 0.2");
				Assert.True(Shown("SpawnPoint/Portal"));
				Assert.False(Shown("DigWestButton") || Shown("DigSouthButton"));
				p.Do("wait 1.5");
				Assert.Equal(fog - 80, Find("FOW").transform.localPosition.y, 0);
				Assert.False(Shown("SpawnPoint/Portal"));

				p.Do("tap DigWestButton", "tap DigWestButton");
				Assert.Equal("300", Gold);
				Assert.Equal("+100", Text("TextEffect(Clone)/EffectText"));
				p.Do("tap DigSouthButton", "wait 1.5", "tap DigWestButton");
				Assert.Equal("100", Text("CrystalLabel"));
				Assert.Equal("+100", Text("TextEffect(Clone)/EffectText"));
				p.Do("tap DigSouthButton", "wait 1.5", "tap DigEastButton");
				Assert.Equal("1", Text("RelicLabel"));

				p.Do("tap DigSouthButton", "wait 1.5", "tap DigSouthButton", "wait 1.5", "tap DigSouthButton", "wait 1.5");
				Assert.Equal("CM_Game", EngineHost.Peek<AudioSource>(Find("Audio/MusicSource")).clip.name);
				p.Do("tap DigSouthButton", "wait 1.5");
				AudioSource music = EngineHost.Peek<AudioSource>(Find("Audio/MusicSource"));
				Assert.Equal("CM_Boss", music.clip.name);
				Assert.True(music.isPlaying);
				Assert.True(Shown("SpawnPoint/Portal"));
				Assert.NotEmpty(Find("EnemyParent").GetComponentsInChildren<EnemyScript>());
			}
		}

		private static EnemyScript[] Enemies()
		{
			return Find("EnemyParent").GetComponentsInChildren<EnemyScript>();
		}

		[Fact]
		public void G3_WavesLeaveThePortalAtTheirIntervalAndEscapesCostStonesUntilDefeat()
		{
			using (JobPlayer p = new JobPlayer().WithSave(s => s.LevelStars[0] = 1))
			{
				// level 2, no towers: wave 1 is 4 water enemies 4 s apart, wave 2 two fire enemies
				p.Start().Level(2).Do("wait 8", "tap DigSouthButton", "wait 2.6");
				Assert.Single(Enemies());
				Assert.Equal(80f, Enemies()[0].Position.y, -1);
				p.Do("wait 3.8");
				Assert.Single(Enemies());
				p.Do("wait 0.2");
				Assert.Equal(2, Enemies().Length);
				Assert.True(Enemies()[0].Position.y > 140);

				Assert.Contains("vibrate", p.Do("wait 5"));
				Assert.Equal("4", Text("StonesLabel"));
				Assert.True(Shown("FlashSprite"));
				Assert.False(Shown("EndGameScreen"));

				p.Do("wait 6", "tap DigEastButton", "tap DigSouthButton", "tap SpeedButton", "wait 12");
				Assert.Equal("0", Text("StonesLabel"));
				Assert.True(Shown("EndGameScreen"));
				Assert.Equal("EndGameText_Defeat", Sprite("EndGameScreen/EndGameTextSprite"));
			}
		}
	}
}
