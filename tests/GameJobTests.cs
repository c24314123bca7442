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
			// Towering Above rank 2: the castle two tiles higher
			using (JobPlayer p = new JobPlayer().WithSave(s => { s.XP = 2000; s.IceRanks[1] = 2; }))
			{
				p.Start().Level(1).Do("wait 0.1");
				Assert.Equal("LEVEL 1", Text("LoadingScreen/LevelNumber"));
				Assert.Equal("You can increase the game speed with the yellow speed button at the top of the screen", Text("LoadingScreen/TipMessage"));
				Assert.Equal("1", p.Saved("LastTipMessage"));

				Assert.Equal(new[] { "Dirt", "Dirt_Relic", "Dirt_Gold", "Dirt_Relic", "Dirt" }, Enumerable.Range(0, 5).Select(c => Sprite("GroundTile_8_" + c)));
				Assert.Equal("Dirt_Skull", Sprite("GroundTile_9_0"));
				Assert.Equal(-280f, Find("BossTile").transform.localPosition.y, 0.5);
				Assert.Equal("Castle_2", Sprite("Castle"));
				Assert.Equal(400f, Find("SummoningCircle").transform.localPosition.y, 0.5);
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
			// 30 stars open level 15; Summoning Stones rank 5 outlasts its six one-enemy waves without towers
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
				Assert.Equal(fog - 80, Find("FOW").transform.localPosition.y, 0.5);
				Assert.False(Shown("SpawnPoint/Portal"));

				p.Do("tap DigWestButton", "tap DigWestButton");
				Assert.Equal("300", Gold);
				Assert.Equal("+100", Text("TextEffect(Clone)/EffectText"));
				p.Do("tap DigSouthButton", "wait 1.5", "tap DigWestButton");
				Assert.Equal("100", Text("CrystalLabel"));
				Assert.Equal("+100", Text("TextEffect(Clone)/EffectText"));
				p.Do("tap DigSouthButton", "wait 1.5", "tap DigEastButton");
				Assert.Equal("1", Text("RelicLabel"));
				// each edge tile keeps one side sprite however often its dug sides redraw it
				var sides = Find("GroundParent").GetComponentsInChildren<tk2dSprite>().Where(s => s.name == "GroundSide(Clone)").Select(s => (s.transform.localPosition.x, s.transform.localPosition.y)).ToArray();
				Assert.Equal(sides.Distinct().Count(), sides.Length);

				p.Do("tap DigSouthButton", "wait 1.5", "tap DigSouthButton", "wait 1.5", "tap DigSouthButton", "wait 1.5");
				Assert.Equal("CM_Game", EngineHost.Peek<AudioSource>(Find("Audio/MusicSource")).clip.name);
				p.Do("tap DigSouthButton", "wait 1.5");
				AudioSource music = EngineHost.Peek<AudioSource>(Find("Audio/MusicSource"));
				Assert.Equal("CM_Boss", music.clip.name);
				Assert.True(music.isPlaying);
				Assert.True(Shown("SpawnPoint/Portal"));
				Assert.NotEmpty(Enemies());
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
				Assert.InRange(Enemies()[0].Position.y, 80f, 85f);
				p.Do("wait 3.8");
				Assert.Single(Enemies());
				p.Do("wait 0.2");
				Assert.Equal(2, Enemies().Length);
				Assert.True(Enemies()[0].Position.y > 140);

				Assert.Contains("vibrate", p.Do("wait 5"));
				Assert.Equal("4", Text("StonesLabel"));
				Assert.True(Shown("FlashSprite"));
				Assert.False(Shown("EndGameScreen"));

				p.Do("wait 6", "tap DigEastButton", "tap DigSouthButton", "tap SpeedButton");
				p.WaitUntil(() => Shown("EndGameScreen"), 20);
				Assert.Equal("0", Text("StonesLabel"));
				Assert.Equal("EndGameText_Defeat", Sprite("EndGameScreen/EndGameTextSprite"));
			}
		}

		private static GameObject Child(Component parent, string name)
		{
			Transform t = parent.transform;
			return Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).gameObject).Single(c => c.name == name);
		}

		// An enemy's health bar width (16 at full health), as the player sees it.
		private static float HealthBar(EnemyScript enemy)
		{
			return EngineHost.Peek<tk2dSlicedSprite>(Child(enemy, "HealthBar")).dimensions.x;
		}

		[Fact]
		public void G4_TowersCostMoreEachTimeShootTheForemostEnemyAndKillsPayGold()
		{
			using (JobPlayer p = new JobPlayer().WithSave(s => { s.XP = 2000; s.LightningRanks[5] = 5; s.LevelStars[0] = 1; }))
			{
				// level 2: D X D X D, then gold below the start (300 gold); water enemies of 100 health, 10 gold (+10% Thief)
				p.Start().Level(2).Do("wait 8", "tap DigSouthButton", "wait 8.5");
				EnemyScript[] enemies = Enemies().OrderByDescending(e => e.Position.y).ToArray();
				Assert.Equal(2, enemies.Length);

				p.Do("tap GroundTile_5_3", "wait 0.1");
				Assert.True(Shown("TowerDialog"));
				Assert.Equal(new[] { "100", "100", "100" }, new[] { "IceButton", "FireButton", "LightningButton" }.Select(b => Text("TowerDialog/" + b + "/CostLabel")));
				p.Do("tap IceButton");
				Assert.Equal("200", Gold);
				Assert.Equal("Ice_Base_0", Sprite("TowerParent/Tower(Clone)"));
				Assert.False(Shown("TowerDialog"));

				p.Do("tap GroundTile_5_1");
				Assert.Equal("120", Text("TowerDialog/IceButton/CostLabel"));
				p.Do("tap LightningButton", "wait 0.5");
				Assert.Equal("100", Gold);
				// lightning (18) hits both at once, the ice bolt (24) the foremost only
				Assert.Equal(16 * (1 - 0.42f), HealthBar(enemies[0]), 0.01);
				Assert.Equal(16 * (1 - 0.18f), HealthBar(enemies[1]), 0.01);

				p.WaitUntil(() => Gold != "100", 10);
				Assert.Equal("111", Gold);
			}
		}

		[Fact]
		public void G5_TowersGainXPUpgradeTwiceSpecialiseAndSellForTheirValue()
		{
			// Ice Expertise, Relic Hunter (+100 XP a relic), Treasury (+200 gold) and Summoning Stones at rank 5
			using (JobPlayer p = new JobPlayer().WithSave(s => { s.XP = 150000; s.IceRanks[0] = 5; s.FireRanks[8] = 5; s.LightningRanks[1] = 5; s.FireRanks[1] = 5; }))
			{
				p.Start().Level(1).Do("wait 8", "tap TutorialButton_Close", "tap GroundTile_5_1", "tap IceButton", "tap GroundTile_5_3", "tap FireButton",
					"tap SpeedButton", "tap DigSouthButton", "wait 15", "tap GroundTile_5_1", "wait 0.1");
				Assert.Equal("UPGRADE / SELL", Text("UpgradeDialog/UpgradeLabel"));
				Assert.Matches(@"^\d+ / 200$", Text("TowerXPLabel"));
				Assert.Equal("Ice Bolt", Text("UpgradeTowerButton1/ButtonLabel"));
				Assert.Equal("50", Text("UpgradeTowerButton1/CostLabel"));
				Assert.Equal("50", Text("SellTowerButton/CostLabel"));
				Assert.False(Shown("TowerParent/Tower(Clone)/UpgradeSprite"));
				p.Do("tap UpgradeTowerButton1");
				Assert.Equal("Ice_Base_0", Sprite("TowerParent/Tower(Clone)"));
				Assert.Equal("230", Gold);
				p.Do("tap GroundTile_5_1");
				Assert.False(Shown("UpgradeDialog"));

				p.Do("tap DigEastButton", "tap DigEastButton", "tap DigSouthButton", "wait 20");
				Assert.True(Shown("TowerParent/Tower(Clone)/UpgradeSprite"));
				p.Do("tap GroundTile_5_1", "wait 0.1", "tap UpgradeTowerButton1");
				Assert.Equal("Ice_Base_1", Sprite("TowerParent/Tower(Clone)"));
				Assert.Equal("430", Gold);

				p.Do("tap DigSouthButton", "wait 25", "tap DigWestButton", "tap DigWestButton", "tap DigWestButton");
				Assert.Equal("+100 XP ", Text("TowerParent/Tower(Clone)/TowerXPText(Clone)"));
				p.Do("tap GroundTile_5_1", "wait 0.1", "tap UpgradeTowerButton1");
				Assert.Equal("Ice_Base_2", Sprite("TowerParent/Tower(Clone)"));

				// the boss wave: the dialog's buttons light up once the tower's XP fills the level
				p.Do("tap DigSouthButton", "wait 40", "tap DigSouthButton", "tap GroundTile_5_1", "wait 0.1");
				Assert.Equal(new[] { "Frost Bolt", "Long Bolt", "150", "150" },
					new[] { "UpgradeTowerButton1/ButtonLabel", "UpgradeTowerButton2/ButtonLabel", "UpgradeTowerButton1/CostLabel", "UpgradeTowerButton2/CostLabel" }.Select(Text));
				p.WaitUntil(() => Sprite("UpgradeTowerButton1/ButtonBackground") == "SkillButtonBlue", 20);
				string gold = Gold;
				p.Do("tap UpgradeTowerButton1");
				Assert.Equal("Frost_Base_0", Sprite("TowerParent/Tower(Clone)"));
				Assert.Equal(int.Parse(gold) - 150, int.Parse(Gold));
				// a frost bolt slows its target, which shows blue
				p.WaitUntil(() => Enemies().Any(e => EngineHost.Peek<tk2dSprite>(Child(e, "EnemySprite")).color == new Color(0.7f, 0.9f, 1f, 1f)), 10);
				// the fire tower, raised to a fire bomb, splashes where its shots land
				p.Do("tap GroundTile_5_3", "wait 0.1", "tap UpgradeTowerButton1", "tap GroundTile_5_3", "wait 0.1", "tap UpgradeTowerButton1",
					"tap GroundTile_5_3", "wait 0.1", "tap UpgradeTowerButton2");
				Assert.Equal("Splash_Base_0", EngineHost.Peek<tk2dSprite>(Find("TowerParent").GetComponentsInChildren<TowerScript>()[1].gameObject).SpriteName);
				p.WaitUntil(() => Shown("EffectsParent/MineExplosion(Clone)"), 10);

				p.Do("tap GroundTile_5_1", "wait 0.1");
				Assert.Equal("200", Text("SellTowerButton/CostLabel"));
				gold = Gold;
				p.Do("tap SellTowerButton");
				Assert.Equal(int.Parse(gold) + 200, int.Parse(Gold));
				Assert.Single(Find("TowerParent").GetComponentsInChildren<TowerScript>());
				p.Do("tap GroundTile_5_1", "wait 0.1");
				Assert.True(Shown("TowerDialog"));
			}
		}

		[Fact]
		public void G6_SupportTowersBoostTheTowerBesideThemNotDiagonallyAndSellingTakesItAway()
		{
			// Jeweller rank 5: 100 crystal to start
			using (JobPlayer p = new JobPlayer().WithSave(s => { s.XP = 2000; s.IceRanks[8] = 5; s.LevelStars[0] = 1; }))
			{
				// level 2: D X D X D / X C G C X: an ice tower on the rock west of the start, a damage support west of it
				p.Start().Level(2).Do("wait 8", "tap GroundTile_5_1", "wait 0.1", "tap IceButton", "tap GroundTile_5_0", "wait 0.1");
				Assert.Equal("100", Text("CrystalLabel"));
				Assert.Equal("100", Text("TowerDialog/DamageButton/CostLabel"));
				p.Do("tap DamageButton");
				Assert.Equal("0", Text("CrystalLabel"));
				Assert.Equal("Support_Damage", Sprite("SupportParent/SupportTower(Clone)"));
				Assert.True(Shown("SupportParent/SupportTower(Clone)/EastBridge"));
				p.Do("tap GroundTile_5_1", "wait 0.1");
				Assert.Equal("30", Text("TowerStats/DamageLabel"));
				Assert.Equal(Utils.EnhancedTextColor, EngineHost.Peek<tk2dTextMesh>(Find("TowerStats/DamageLabel")).color);
				Assert.Equal("165", Text("TowerStats/RangeLabel"));

				// a range support diagonal to the tower (on the rock below the damage support) gives nothing
				p.Do("tap GroundTile_5_1", "tap DigSouthButton", "wait 15", "tap DigWestButton", "tap GroundTile_6_0", "wait 0.1", "tap RangeButton");
				Transform range = Find("SupportParent").GetComponentsInChildren<SupportScript>().Single(x => EngineHost.Peek<tk2dSprite>(x.gameObject).SpriteName == "Support_Range").transform;
				Assert.DoesNotContain(Enumerable.Range(0, range.childCount), i => range.GetChild(i).gameObject.activeSelf);
				p.Do("tap GroundTile_5_1", "wait 0.1");
				Assert.Equal("165", Text("TowerStats/RangeLabel"));

				p.Do("tap GroundTile_5_1", "tap GroundTile_5_0", "wait 0.1");
				Assert.Equal("SELL", Text("UpgradeDialog/UpgradeLabel"));
				Assert.Equal("50", Text("SellTowerButton/CostLabel"));
				p.Do("tap SellTowerButton", "tap GroundTile_5_1", "wait 0.1");
				Assert.Equal("50", Text("CrystalLabel"));
				Assert.Equal("24", Text("TowerStats/DamageLabel"));
				Assert.Equal(Utils.NormalTextColor, EngineHost.Peek<tk2dTextMesh>(Find("TowerStats/DamageLabel")).color);
			}
		}

		[Fact]
		public void G7_MinesOnTheDugPathGoOffUnderAnEnemyOnceAndSellForHalf()
		{
			// Jeweller rank 5: 100 crystal to start
			using (JobPlayer p = new JobPlayer().WithSave(s => { s.XP = 2000; s.IceRanks[8] = 5; s.LevelStars[0] = 1; }))
			{
				// level 2: D X D X D / X C G C X / C R X G C; wave 1 is 4 water enemies, wave 2 two fire enemies (250 health)
				p.Start().Level(2).Do("wait 8", "tap DigSouthButton", "tap GroundTile_5_2", "wait 0.1");
				Assert.Equal(new[] { "50", "50" }, new[] { "LandMineButton/CostLabel", "FreezeMineButton/CostLabel" }.Select(Text));
				p.Do("tap FreezeMineButton", "tap GroundTile_5_2", "wait 0.1");
				Assert.Equal("50", Text("CrystalLabel"));
				Assert.Equal("Mine_Freeze", Sprite("TowerParent/Mine(Clone)"));
				Assert.Equal("When triggered freezes all enemies in a small radius for 5 seconds", Text("MineDescriptionLabel"));
				Assert.Equal("25", Text("SellMineButton/CostLabel"));
				p.Do("tap SellMineButton");
				Assert.Equal("75", Text("CrystalLabel"));
				Assert.False(Shown("TowerParent/Mine(Clone)"));

				p.Do("tap GroundTile_5_2", "wait 0.1", "tap FreezeMineButton");
				p.WaitUntil(() => Enemies().Any(e => Child(e, "FreezeSprite").activeSelf), 10);
				EnemyScript frozen = Enemies().First(e => Child(e, "FreezeSprite").activeSelf);
				Vector3 at = frozen.Position;
				p.Do("wait 3");
				Assert.Equal(at, frozen.Position);
				Assert.Empty(Find("TowerParent").GetComponentsInChildren<MineScript>());
				p.Do("tap GroundTile_5_2", "wait 0.1");
				Assert.False(Shown("MineDialog"));

				// a land mine on the tunnel's first tile kills the first fire enemy of wave 2
				p.Do("wait 10", "tap DigWestButton", "tap GroundTile_6_2", "wait 0.1", "tap LandMineButton");
				Assert.Equal("Mine_Damage", Sprite("TowerParent/Mine(Clone)"));
				string gold = Gold;
				p.Do("tap DigSouthButton");
				p.WaitUntil(() => Gold != gold, 15);
				Assert.Equal(int.Parse(gold) + 16, int.Parse(Gold));
				Assert.Empty(Find("TowerParent").GetComponentsInChildren<MineScript>());
			}
		}

		[Fact]
		public void G8_SpeedTriplesAndReddensAndThePauseMenuResumesRestartsOpensOptionsStoreAndQuits()
		{
			using (JobPlayer p = new JobPlayer().WithSave(s => s.LevelStars[0] = 1))
			{
				// level 2: water enemies walk 18 a second
				p.Start().Level(2).Do("wait 8", "tap DigSouthButton", "wait 3");
				EnemyScript enemy = Enemies().Single();
				float y = enemy.Position.y;
				p.Do("wait 1");
				Assert.Equal(y + 18, enemy.Position.y, 0.5);
				p.Do("tap SpeedButton");
				Assert.Equal("SpeedButton_On", Sprite("SpeedButton"));
				Assert.Equal(new[] { "Sky_Red", "Castle_0_Red", "Hills_Back_Red", "Hills_Middle_Red", "Hills_Front_Red", "Grass_Red" },
					new[] { "Sky", "Castle", "HillsBack", "HillsMiddle", "HillsFront", "Grass" }.Select(Sprite));
				y = enemy.Position.y;
				p.Do("wait 1");
				Assert.Equal(y + 54, enemy.Position.y, 0.5);
				p.Do("tap SpeedButton");
				Assert.Equal(new[] { "SpeedButton_Off", "Sky_Blue", "Castle_0" }, new[] { "SpeedButton", "Sky", "Castle" }.Select(Sprite));

				p.Do("tap PauseButton");
				Assert.Equal((1000, 0), View);
				Assert.False(Shown("MainGame") || Shown("GameBar"));
				y = enemy.Position.y;
				p.Do("wait 1");
				Assert.Equal(y, enemy.Position.y);
				p.Do("tap PauseMenuResumeButton", "wait 0.1");
				Assert.Equal((0, 0), View);
				Assert.True(Shown("MainGame") && Shown("GameBar"));
				Assert.True(enemy.Position.y > y);

				p.Do("tap PauseButton", "tap PauseMenuOptionsButton");
				Assert.Equal((-1000, 0), View);
				Assert.True(Shown("OptionsMusicCheckIcon"));
				p.Do("tap OptionsButton_Close");
				Assert.Equal((1000, 0), View);
				p.Do("tap PauseMenuStoreButton", "wait 0.1");
				Assert.Equal((-1000, -1000), View);
				Assert.Equal("Remove Ads", Text("IAP_RemoveAdsName"));
				p.Do("tap StoreButton_Close");
				Assert.Equal((1000, 0), View);

				Assert.Contains("scene: MainGameScene", p.Do("tap PauseMenuRestartButton", "wait 0.1"));
				Assert.Equal("LEVEL 2", Text("LoadingScreen/LevelNumber"));
				Assert.Equal("1,0,", p.Saved("LevelStars").Substring(0, 4));
				Assert.Contains("scene: MainMenuScene", p.Do("wait 8", "tap PauseButton", "tap PauseMenuQuitButton", "wait 0.1"));
				Assert.Equal((0, -1000), View);
			}
		}

		[Fact]
		public void G9_TipsButtonShowsTheNextTopicItsPanelStopsTimeAndTheCheckboxTurnsTipsOff()
		{
			using (JobPlayer p = new JobPlayer())
			{
				p.Start().Level(1).Do("wait 8");
				Assert.True(Shown("Tutorial01_WelcomeScreen"));
				Assert.False(Shown("TutorialButton"));
				p.Do("tap TutorialButton_Close");
				Assert.False(Shown("TutorialScreen"));
				p.Do("tap TutorialButton");
				Assert.True(Shown("Tutorial02_TowersScreen"));
				Assert.False(Shown("TutorialButton"));
				p.Do("tap TutorialButton_Close", "tap GroundTile_5_1", "tap IceButton");
				Assert.True(Shown("TutorialButton"));

				p.Do("tap DigSouthButton", "wait 3", "tap TutorialButton");
				Assert.True(Shown("Tutorial03_DiggingScreen"));
				EnemyScript enemy = Enemies().Single();
				float y = enemy.Position.y;
				p.Do("wait 1");
				Assert.Equal(y, enemy.Position.y);
				p.Do("tap TutorialCheckBox");
				Assert.False(Shown("TutorialCheckIcon"));
				p.Do("tap TutorialButton_Close", "wait 0.5");
				Assert.True(enemy.Position.y > y);

				// the wave's end would offer the gold topic; with tips off the button stays away
				p.WaitUntil(() => !Shown("SpawnPoint/Portal"), 15);
				p.Do("wait 0.1");
				Assert.False(Shown("TutorialButton"));
			}
		}

		[Fact]
		public void G10_VictoryAndDeadEndShowTheirBannerThenTheMenusResultScreen()
		{
			using (JobPlayer p = new JobPlayer().WithSave(s => { for (int i = 0; i < 12; i++) s.LevelStars[i] = 3; }))
			{
				p.Start().Level(1).WinLevel1();
				Assert.Equal("EndGameText_Victory", Sprite("EndGameScreen/EndGameTextSprite"));
				Assert.Equal("EndGameBars_Green", Sprite("EndGameScreen/EndGameBarsSprite"));
				Assert.Empty(Enemies());
				Assert.Contains("scene: MainMenuScene", p.Do("wait 3.1"));
				p.Do("wait 0.1");
				Assert.Equal((1000, 0), View);
				Assert.Equal("EndGameText_Victory", Sprite("EndGameTitleSprite"));
				// only the menu now shown still listens for the ads being removed, not the one left for the level
				Assert.Single(((System.Delegate)typeof(Utils).GetField("RemoveAds", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).GetInvocationList());

				// level 18 starts X D D D S / D X C D D: west of the start is a dead end
				p.Start().Level(18).Do("wait 8", "tap DigWestButton", "wait 0.6");
				Assert.True(Shown("EndGameScreen"));
				Assert.Equal("EndGameText_DeadEnd", Sprite("EndGameScreen/EndGameTextSprite"));
				Assert.Equal("EndGameBars_Red", Sprite("EndGameScreen/EndGameBarsSprite"));
				Assert.Contains("scene: MainMenuScene", p.Do("wait 2.6"));
				p.Do("wait 0.1");
				Assert.Equal((1000, 0), View);
				Assert.Equal("EndGameText_Defeat", Sprite("EndGameTitleSprite"));
			}
		}

		[Fact]
		public void G11_DragScrollsTheShaftWithinItsBoundsAndMovesTheHills()
		{
			using (JobPlayer p = new JobPlayer())
			{
				// level 1: the boss tile at -280, so the view goes down to -520
				p.Start().Level(1).Do("wait 8", "tap TutorialButton_Close", "drag 200");
				int y = View.Item2;
				Assert.InRange(y, -200, -150);
				Assert.Equal(660 + y / 1.5f, Find("HillsBack").transform.localPosition.y, 0.5);
				Assert.Equal(610 + y / 3f, Find("HillsFront").transform.localPosition.y, 0.5);
				p.Do("drag 600");
				Assert.Equal((0, -520), View);
				p.Do("drag -1000");
				Assert.Equal((0, 0), View);
				Assert.Equal(660f, Find("HillsBack").transform.localPosition.y, 0.5);
			}
		}
	}
}
