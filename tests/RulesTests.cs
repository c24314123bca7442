// The rules the jobs rest on, through the game's own code (Utils, PlayerState, GameState,
// EnemyDefinitions, the result screen). Expected values come from the tables and skill texts in Utils.
using System;
using System.Linq;
using Dig.Common;
using UnityEngine;
using Xunit;
using T = Dig.Common.Utils.TowerType;

namespace Tests
{
	/// <summary>
	/// Each test writes ranks straight into the Player's per-tree rank arrays without spending
	/// points, then reads the stats back through Utils. Going by the inline comments, index 9 of a
	/// tree is its Power skill, index 3 its range or rate skill and index 2 its cost skill.
	/// </summary>
	public class TowerRules : Fresh
	{
		[Fact]
		public void EachTreesPowerSkillRaisesItsOwnTowersDamageFourPercentARank()
		{
			// Power gives 4% a rank: 5 ranks make 20%, 3 ranks make 12% and 1 rank makes 4%. Each
			// tree has a different rank count, so a tower picking up another tree's bonus would
			// fail its row.
			Player.IceRanks[9] = 5;       // Ice Power +20%
			Player.FireRanks[9] = 3;      // Fire Power +12%
			Player.LightningRanks[9] = 1; // Lightning Power +4%
			// The third argument is the number of decimal places compared. The first factor is the
			// tower's unboosted damage at that level, for example 52 for IceBolt at level 3.
			Assert.Equal(52 * 1.20, Utils.GetTowerDamage(T.IceBolt, 3), 6);
			Assert.Equal(78 * 1.20, Utils.GetTowerDamage(T.FrostBolt, 2), 6);
			Assert.Equal(85 * 1.20, Utils.GetTowerDamage(T.LongBolt, 1), 6);
			Assert.Equal(12 * 1.12, Utils.GetTowerDamage(T.Fire, 1), 6);
			Assert.Equal(30 * 1.12, Utils.GetTowerDamage(T.Rapid, 2), 6);
			Assert.Equal(195 * 1.12, Utils.GetTowerDamage(T.Splash, 3), 6);
			Assert.Equal(24 * 1.04, Utils.GetTowerDamage(T.Lightning, 2), 6);
			Assert.Equal(42 * 1.04, Utils.GetTowerDamage(T.Branching, 1), 6);
			Assert.Equal(175 * 1.04, Utils.GetTowerDamage(T.Charging, 3), 6);
		}

		[Fact]
		public void LongRangeAndBranchingOutWidenOnlyTheirTowers()
		{
			// Long Range gives 10% a rank and Branching Out 6% a rank, so 3 and 5 ranks both come
			// to +30%.
			Player.IceRanks[3] = 3;       // Long Range +30%
			Player.LightningRanks[3] = 5; // Branching Out +30%
			Assert.Equal(205 * 1.3, Utils.GetTowerRange(T.LongBolt, 2), 3);
			Assert.Equal(125 * 1.3, Utils.GetTowerRange(T.Branching, 1), 3);
			// IceBolt and FrostBolt share the ice tree with LongBolt, and Lightning shares the
			// lightning tree with Branching, yet all three keep their table range. The bonus
			// therefore follows the tower, not the tree.
			Assert.Equal(170, Utils.GetTowerRange(T.IceBolt, 2), 3);
			Assert.Equal(185, Utils.GetTowerRange(T.FrostBolt, 2), 3);
			Assert.Equal(110, Utils.GetTowerRange(T.Lightning, 1), 3);
		}

		[Fact]
		public void RapidFireShortensOnlyTheStingerCooldown()
		{
			// 5 ranks at 3% a rank give 15% off, so T.Rapid's 0.4 becomes 0.34.
			Player.FireRanks[3] = 5; // Rapid Fire +15%
			Assert.Equal(0.4 * 0.85, Utils.GetTowerCooldown(T.Rapid, 2), 4);
			// Fire and Splash sit in the same tree as T.Rapid but keep their table cooldowns of
			// 0.715 and 4.
			Assert.Equal(0.715, Utils.GetTowerCooldown(T.Fire, 2), 4);
			Assert.Equal(4, Utils.GetTowerCooldown(T.Splash, 1), 4);
		}

		[Fact]
		public void UpgradeCostsFallFivePercentARankOfTheTreesCostSkill()
		{
			// With no ranks these are the table prices, and T.None costs nothing.
			Assert.Equal(100, Utils.GetTowerUpgradeCost(T.Fire, 1));
			Assert.Equal(50, Utils.GetTowerUpgradeCost(T.Fire, 2));
			Assert.Equal(100, Utils.GetTowerUpgradeCost(T.Lightning, 3));
			Assert.Equal(150, Utils.GetTowerUpgradeCost(T.Rapid, 1));
			Assert.Equal(250, Utils.GetTowerUpgradeCost(T.Branching, 3));
			Assert.Equal(0, Utils.GetTowerUpgradeCost(T.None, 2));

			// The cost skill takes 5% a rank, so 4 ranks make 20% and 2 ranks make 10%.
			Player.IceRanks[2] = 4;       // Ice Cost -20%
			Player.FireRanks[2] = 2;      // Fire Cost -10%
			Player.LightningRanks[2] = 2; // Lightning Cost -10%
			Assert.Equal(100, Utils.GetTowerUpgradeCost(T.IceBolt, 1)); // a new tower's price is not an upgrade
			// From level 2 on the discount applies: 50 x 0.8 = 40 and 100 x 0.8 = 80.
			Assert.Equal(40, Utils.GetTowerUpgradeCost(T.IceBolt, 2));
			Assert.Equal(80, Utils.GetTowerUpgradeCost(T.IceBolt, 3));
			Assert.Equal(120, Utils.GetTowerUpgradeCost(T.LongBolt, 1));
			Assert.Equal(200, Utils.GetTowerUpgradeCost(T.FrostBolt, 3));
			Assert.Equal(180, Utils.GetTowerUpgradeCost(T.Splash, 2));
			// This is the same level-2 Fire price of 50 as before the ranks were set, now 10%
			// lower: 50 x 0.9 = 45.
			Assert.Equal(45, Utils.GetTowerUpgradeCost(T.Fire, 2));
			Assert.Equal(135, Utils.GetTowerUpgradeCost(T.Charging, 1));
		}
	}

	/// <summary>
	/// XP thresholds are cumulative and run on across the tower's change. For example, Fire level 3
	/// ends at 900 and FrostBolt level 1 starts at 900, so a specialised tower keeps the XP it
	/// earned as a bolt.
	/// </summary>
	public class TowerXPRules : Fresh
	{
		[Fact]
		public void XPLevelRequirementsRunOnFromTheBoltIntoItsSpecialisedTower()
		{
			// The outs are the cumulative XP at the start and at the end of the given level.
			double from, to;
			Utils.GetXPLevelRequirement(T.IceBolt, 1, out from, out to);
			Assert.Equal(new[] { 0d, 200d }, new[] { from, to });
			Utils.GetXPLevelRequirement(T.Fire, 3, out from, out to);
			Assert.Equal(new[] { 500d, 900d }, new[] { from, to });
			Utils.GetXPLevelRequirement(T.FrostBolt, 1, out from, out to);
			Assert.Equal(new[] { 900d, 1400d }, new[] { from, to });
			Utils.GetXPLevelRequirement(T.Charging, 2, out from, out to);
			Assert.Equal(new[] { 1400d, 2000d }, new[] { from, to });
			// Branching level 3 is the last level, so both bounds come back as -1 to mark that
			// there is no next threshold.
			Utils.GetXPLevelRequirement(T.Branching, 3, out from, out to);
			Assert.Equal(new[] { -1d, -1d }, new[] { from, to });
		}

		[Fact]
		public void XPValuesAreTheXPWithinTheLevelClampedToIt()
		{
			double xp, needed;
			// Fire level 2 spans 200 to 500. At 350 XP the tower is 150 into a 300-wide level; 100
			// XP clamps to 0 and 5000 clamps to 300.
			Utils.GetXPValues(T.Fire, 2, 350, out xp, out needed);
			Assert.Equal(new[] { 150d, 300d }, new[] { xp, needed });
			Utils.GetXPValues(T.Fire, 2, 100, out xp, out needed);
			Assert.Equal(new[] { 0d, 300d }, new[] { xp, needed });
			Utils.GetXPValues(T.Fire, 2, 5000, out xp, out needed);
			Assert.Equal(new[] { 300d, 300d }, new[] { xp, needed });
			// Splash level 1 spans 900 to 1400, the same band as FrostBolt level 1, so 1000 XP is
			// 100 of 500.
			Utils.GetXPValues(T.Splash, 1, 1000, out xp, out needed);
			Assert.Equal(new[] { 100d, 500d }, new[] { xp, needed });
		}

		[Fact]
		public void ATowerCanUpgradeOnceItHasTheNextLevelsXPButNotPastSpecialisedLevel3()
		{
			// An upgrade unlocks once the XP reaches the current level's end: 200 for IceBolt 1,
			// 900 for Lightning 3 (the step into a specialised tower) and 2000 for Rapid 2. Splash
			// 3 has no next level, so no amount of XP is enough.
			Assert.False(Utils.CanUpgrade(T.IceBolt, 1, 199));
			Assert.True(Utils.CanUpgrade(T.IceBolt, 1, 200));
			Assert.True(Utils.CanUpgrade(T.Lightning, 3, 900));
			Assert.False(Utils.CanUpgrade(T.Rapid, 2, 1999));
			Assert.True(Utils.CanUpgrade(T.Rapid, 2, 2000));
			Assert.False(Utils.CanUpgrade(T.Splash, 3, 99999));
		}
	}

	public class EnemyRules : Fresh
	{
		[Fact]
		public void SkullBonusesAddAQuarterOfHealthAndSpeedEach()
		{
			// These values are read before any skull bonus is set: 1100 health and 30 speed for a
			// level-2 Fire enemy.
			EnemyData plain = EnemyDefinitions.GetEnemyData(Utils.EnemyType.Fire, 2);
			Assert.Equal(new[] { 1100d, 1100d, 30d }, new[] { plain.MaxHealth, plain.Health, plain.Speed });

			Utils.gameState = LevelDefinitions.GetLevel(1);
			// Each skull point adds 25% of the base value: 1 HP point gives 1100 x 1.25 = 1375,
			// and 2 speed points give 30 x 1.5 = 45.
			Utils.gameState.skullEnemyHPBonus = 1;
			Utils.gameState.skullEnemySpeedBonus = 2;
			EnemyData boosted = EnemyDefinitions.GetEnemyData(Utils.EnemyType.Fire, 2);
			Assert.Equal(new[] { 1375d, 1375d, 45d }, new[] { boosted.MaxHealth, boosted.Health, boosted.Speed });
			// 900 is 30 x 30, so turning uses the unboosted speed of 30, not the boosted 45.
			Assert.Equal(900f, boosted.RotationSpeed); // turns at 30 x the table speed
			Assert.Equal(new[] { 45, 12 }, new[] { boosted.GoldValue, boosted.XPValue });
		}

		[Fact]
		public void WavesLeaveInGroundLevelOrderWithAQuarterMoreEnemiesASkull()
		{
			GameState state = Utils.gameState = LevelDefinitions.GetLevel(1); // waves: 1 W1 x3, 2 W1 x5, ...
			// Two skulls add 50%, and fractions are dropped: 3 x 1.5 = 4.5 becomes 4, and 5 x 1.5
			// = 7.5 becomes 7.
			state.skullEnemyCountBonus = 2;
			// A call returns false while EnemySpawnGroundLevel is below the next wave's ground
			// level, so the caller keeps asking until the ground level catches up.
			Assert.False(state.SetNextEnemyData(1f)); // ground level 0 has no wave
			state.EnemySpawnGroundLevel = 1;
			Assert.True(state.SetNextEnemyData(5f));
			Assert.Equal(3 + 1, state.CurrentEnemySpawnData.EnemyCount);
			Assert.Equal(3 + 1, state.CurrentEnemySpawnData.EnemiesRemaining);
			// The float argument is stored as the cooldown before the next spawn.
			Assert.Equal(5f, state.EnemySpawnCooldown);
			// Taking a wave records its enemy on the player as seen.
			Assert.True(Player.SeenWater1);
			Assert.False(state.SetNextEnemyData(1f)); // the next wave waits for ground level 2
			state.EnemySpawnGroundLevel = 2;
			Assert.True(state.SetNextEnemyData(1f));
			Assert.Equal(5 + 2, state.CurrentEnemySpawnData.EnemyCount);
		}
	}

	public class ResultRules : Fresh
	{
		// A finished level handed to the menu, which opens the result screen on its first frame.
		private void Finish(int level, GameState.EndGameState end, int skulls, int skullsMax, int stones, int stonesMax, int relics, bool killedAll)
		{
			// The helper loads the level into Utils.gameState, fills in its end tallies, and then
			// runs a single engine step so the result screen builds its labels. It fails the test
			// if the engine logged anything containing "error:".
			GameState state = Utils.gameState = LevelDefinitions.GetLevel(level);
			state.EndState = end;
			// A full kill is credited as the level's total possible XP; otherwise enemy XP is
			// zero.
			state.EnemiesKilledXP = killedAll ? state.LevelDefinition.GetTotalPossibleXP() : 0;
			state.Skulls = skulls;
			state.SkullsMax = skullsMax;
			state.SummoningStones = stones;
			state.SummoningStonesMax = stonesMax;
			state.Relics = relics;
			Game.Start();
			EngineHost.Step();
			Assert.DoesNotContain("error:", Output.ToString());
		}

		private static string Shown(string name)
		{
			// This reads the text the named tk2dTextMesh is showing after the step.
			return EngineHost.Peek<tk2dTextMesh>(EngineHost.FindObject(name)).ShownText;
		}

		[Fact]
		public void ResultXPAddsEnemySkullStoneAndRelicRows()
		{
			// The 10000 XP base makes the final check show that the result screen adds its total
			// onto existing XP.
			Player.AddXP(10000);
			Player.LightningRanks[8] = 5; // The Art of War +10%
			Finish(5, GameState.EndGameState.BossKilled, 3, 4, 4, 5, 2, true);
			Assert.Equal("330 XP", Shown("EnemiesKilledXP"));   // 60 x level 5 x 1.1
			Assert.Equal("38 XP", Shown("SkullsCollectedXP"));  // 3/4 of 10 x 5
			Assert.Equal("160 XP", Shown("StonesRemainingXP")); // 4/5 of 40 x 5
			// 528 is the sum of the three rows above: 330 + 38 + 160. Two relics at 10% give
			// 105.6, shown as 106, just as 37.5 shows as 38 above.
			Assert.Equal("106 XP", Shown("RelicsCollectedXP")); // 2 x 10% of 528
			// The total is 330 + 38 + 160 + 106.
			Assert.Equal("634 XP", Shown("TotalXP"));
			Assert.Equal(10000 + 634, Player.XP);
		}

		/// <summary>
		/// One star is given for killing the boss, one for collecting every skull and one for
		/// keeping every stone. Three stars read Brilliant!, two Excellent! and one Good! When both
		/// bonuses are missed, the stones hint is the one shown, as in the fourth row. Losing every
		/// stone gives no stars and the Level Failed! label.
		/// </summary>
		[Theory]
		[InlineData(GameState.EndGameState.BossKilled, 2, 5, 3, "Brilliant!", "")]
		[InlineData(GameState.EndGameState.BossKilled, 1, 5, 2, "Excellent!", "Collect all skulls for a bonus star")]
		[InlineData(GameState.EndGameState.BossKilled, 2, 4, 2, "Excellent!", "Save all stones for a bonus star")]
		[InlineData(GameState.EndGameState.BossKilled, 1, 4, 1, "Good!", "Save all stones for a bonus star")]
		[InlineData(GameState.EndGameState.StonesZero, 2, 3, 0, "Level Failed!", "")]
		public void StarsAreTheBossPlusAllSkullsPlusAllStones(GameState.EndGameState end, int skulls, int stones, int stars, string rating, string hint)
		{
			// Level 15 is run with 2 skulls and 5 stones possible, no relics and no enemy XP.
			Finish(15, end, skulls, 2, stones, 5, 0, false);
			Assert.Equal(rating, Shown("RatingLabel"));
			Assert.Equal(hint, Shown("RatingHint"));
			// The stars on screen are counted as the active children under RatingParent.
			Assert.Equal(stars, new[] { "Star1", "Star2", "Star3" }.Count(s => EngineHost.FindObject("RatingParent/" + s).activeSelf));
			// LevelStars is zero-based, so level 15 is stored at index 14. The level only counts
			// as finished with at least one star.
			Assert.Equal(stars, Player.LevelStars[14]);
			Assert.Equal(stars > 0, Player.FinishedLevel15);
			if (stars == 0)
			{
				Assert.Equal("0 XP", Shown("StonesRemainingXP")); // stones pay only on a win
			}
		}
	}

	public class PlayerRules : Fresh
	{
		[Fact]
		public void EachSkillBonusReadsAsItsRankText()
		{
			// The getters are listed in the same order as each tree's SkillDefinitions, eleven per
			// tree, so bonuses, skills and ranks all share the same [tree][i] index.
			Func<PlayerState, double>[][] bonuses = {
				new Func<PlayerState, double>[] { p => p.GetIceXPModifier(), p => p.GetTowerLevel(), p => p.GetIceCostModifier(),
					p => p.GetLongBoltRangeModifier(), p => p.GetFrostSlowPercentage(), p => p.GetExtraCrystalMined(), p => p.GetSupportDamageBonus(),
					p => p.GetFreezeMineDuration(), p => p.GetBonusStartingCrystal(), p => p.GetIceDamageModifier(), p => p.GetFreezeChance() },
				new Func<PlayerState, double>[] { p => p.GetFireXPModifier(), p => p.GetAdditionalSummoningStones(), p => p.GetFireCostModifier(),
					p => p.GetRapidFireModifier(), p => p.GetSplashRadiusModifier(), p => p.GetExtraGoldMined(), p => p.GetSupportXPBonus(),
					p => p.GetDamageMineDamage(), p => p.GetRelicHunterXP(), p => p.GetFireDamageModifier(), p => p.GetIgniteChance() },
				new Func<PlayerState, double>[] { p => p.GetLightningXPModifier(), p => p.GetBonusStartingGold(), p => p.GetLightningCostModifier(),
					p => p.GetBranchingRangeModifier(), p => p.GetMaxOvercharge(), p => p.GetEnemyGoldModifier(), p => p.GetSupportRangeBonus(),
					p => p.GetScavengerCrystal(), p => p.GetPlayerXPBonus(), p => p.GetLightningDamageModifier(), p => p.GetCriticalStrikeChance() } };
			SkillDefinition[][] skills = { Utils.IceSkillDefinitions, Utils.FireSkillDefinitions, Utils.LightningSkillDefinitions };
			int[][] ranks = { Player.IceRanks, Player.FireRanks, Player.LightningRanks };
			for (int tree = 0; tree < 3; tree++)
			{
				for (int i = 0; i < 11; i++)
				{
					for (int rank = 0; rank <= 5; rank++)
					{
						ranks[tree][i] = rank;
						string text = skills[tree][i].LevelText[rank];
						// The expected value is parsed from the rank text. The sign, "%", "XP" and
						// a trailing "s" are stripped, and percentages are divided by 100, so
						// "+20%" expects 0.2. Because the sign is dropped, a cost text such as
						// "-20%" expects a positive 0.2.
						double expected = double.Parse(text.TrimStart('+', '-').Replace("%", "").Replace("XP", "").TrimEnd('s'),
							System.Globalization.CultureInfo.InvariantCulture) / (text.EndsWith("%") ? 100 : 1);
						double actual = bonuses[tree][i](Player);
						Assert.True(Math.Abs(expected - actual) < 1e-6, skills[tree][i].SkillName + " rank " + rank + ": " + actual + ", text " + text);
					}
					// Setting the rank back to zero means every other skill is checked with all
					// remaining ranks at zero.
					ranks[tree][i] = 0;
				}
			}
		}

		[Fact]
		public void PlayerLevelsCostAHundredXPMoreEachUpToLevel56()
		{
			// Reaching level n takes 100 x (1 + ... + (n - 1)) XP, so 100 XP is level 2 and 300 XP
			// is level 3. The cap of 100 x 55 x 56 / 2 = 154000 is level 56.
			Assert.Equal(new[] { 1, 2, 2, 3 }, new[] { 99, 100, 299, 300 }.Select(Utils.GetPlayerLevel));
			Assert.Equal(100 * 55 * 56 / 2, Utils.GetMaximumAllowedXP());
			Assert.Equal(new[] { 55, 56, 56 }, new[] { 100 * 55 * 56 / 2 - 1, 100 * 55 * 56 / 2, 100000000 }.Select(Utils.GetPlayerLevel));
			int level;
			double xp, needed;
			// Level 3 runs from 300 to 600, so 350 XP is 50 of 300.
			Utils.GetPlayerXPValues(350, out level, out xp, out needed);
			Assert.Equal(new[] { 3d, 50d, 300d }, new[] { level, xp, needed });
			Utils.GetPlayerXPValues(100 * 55 * 56 / 2, out level, out xp, out needed);
			// At the top level there is no next level, so xp and needed come back as -1.
			Assert.Equal(new[] { 56d, -1d, -1d }, new[] { level, xp, needed });
		}

		[Fact]
		public void AddXPGivesAPointALevelAndStopsAtTheCap()
		{
			Assert.Equal(new[] { 0, 0, 0 }, new[] { Player.XP, Player.TotalSkillPoints, Player.AvailableSkillPoints });
			Player.AddXP(300);
			// Level 3 gives one point for each level above the first, so 2 points.
			Assert.Equal(new[] { 300, 2, 2 }, new[] { Player.XP, Player.TotalSkillPoints, Player.AvailableSkillPoints });
			Player.AddXP(1000000);
			// XP is clamped to the cap, which leaves 55 points.
			Assert.Equal(new[] { 100 * 55 * 56 / 2, 55, 55 }, new[] { Player.XP, Player.TotalSkillPoints, Player.AvailableSkillPoints });
		}

		[Fact]
		public void ARankRisesOnlyBelow5AndWithAPointFree()
		{
			// 2100 is 100 x (1 + ... + 6).
			Player.AddXP(2100); // level 7: 6 points
			int raised = 0;
			// The increment does not take the point itself; it only refuses at rank 5 or when no
			// point is free. The loop therefore stops after 5 raises with one point still left.
			while (Player.IncrementLightningByIndex(10)) // as the skill screen does it
			{
				Player.AvailableSkillPoints -= 1;
				raised++;
			}
			Assert.Equal(5, raised);
			Assert.True(Player.IncrementIceByIndex(4));
			Player.AvailableSkillPoints -= 1;
			// The ice raise used the last point, so this raise is refused.
			Assert.False(Player.IncrementFireByIndex(0));
			Assert.Equal(new[] { 5, 1, 0 }, new[] { Player.GetLightningByIndex(10), Player.GetIceByIndex(4), Player.GetFireByIndex(0) });
			Assert.Equal(new[] { 5, 1, 0 }, new[] { Player.GetTotalLightningPoints(), Player.GetTotalIcePoints(), Player.GetTotalFirePoints() });
		}

		[Fact]
		public void ValidateKeepsRanksThePointsCoverAndResetGivesThemAllBack()
		{
			Player.AddXP(600); // level 4: 3 points
			Player.IceRanks[0] = 1;
			Player.FireRanks[5] = 1;
			// Validation sets the free points to the total minus the ranks held: 3 - 2 = 1.
			Player.ValidateSkillPoints();
			Assert.Equal(new[] { 1, 1, 1 }, new[] { Player.GetIceByIndex(0), Player.GetFireByIndex(5), Player.AvailableSkillPoints });
			Player.LightningRanks[2] = 2; // more ranks than points, as from an old save
			// The 4 ranks now exceed the 3 points, so every rank is cleared and all 3 points come
			// back.
			Player.ValidateSkillPoints();
			Assert.Equal(new[] { 0, 0, 0, 3 }, new[] { Player.GetTotalIcePoints(), Player.GetTotalFirePoints(), Player.GetTotalLightningPoints(), Player.AvailableSkillPoints });
			Player.IceRanks[0] = 1;
			Player.FireRanks[5] = 1;
			Player.LightningRanks[2] = 1;
			Player.ResetSkillPoints();
			Assert.Equal(new[] { 0, 0, 0, 3, 3 }, new[] { Player.GetTotalIcePoints(), Player.GetTotalFirePoints(), Player.GetTotalLightningPoints(),
				Player.TotalSkillPoints, Player.AvailableSkillPoints });
		}

		[Fact]
		public void LevelStarsKeepTheBestResultUpTo3()
		{
			// A level keeps its best result: lower or negative results never reduce the 2. A 5 is
			// stored as 3, so the star total is 3 + 3 = 6.
			Player.UpdateLevelStars(7, 2);
			Player.UpdateLevelStars(7, 1);
			Player.UpdateLevelStars(7, -1);
			Player.UpdateLevelStars(7, -2);
			Assert.Equal(2, Player.LevelStars[6]);
			Player.UpdateLevelStars(7, 3);
			Player.UpdateLevelStars(60, 5);
			Assert.Equal(new[] { 3, 3, 6 }, new[] { Player.LevelStars[6], Player.LevelStars[59], Player.Stars });
		}

		[Fact]
		public void ASavedPlayerLoadsBackAtTheNextStartAndAMissingSaveIsANewPlayer()
		{
			// On a first start with no save the load count is 1, and these are the default
			// settings.
			Assert.Equal(new[] { 0, 0, 1 }, new[] { Player.XP, Player.Stars, Player.TimesLoaded });
			Assert.Equal(new[] { true, true, true, false }, new[] { Player.PlayMusic, Player.PlaySounds, Player.PlayVibrations, Player.ShowBuildMenuAtBottom });

			PlayerState before = Player;
			Player.AddXP(2100);
			Player.IncrementFireByIndex(7);
			Player.UpdateLevelStars(60, 3);
			Player.UpdateSeenEnemies(Utils.EnemyType.Earth, 2);
			Player.PlayMusic = false;
			Player.ShowBuildMenuAtBottom = true;
			Player.LastTipMessage = 4;
			Player.RatedVersion110 = true;
			Player.FinishedLevel30 = true;
			// After the save, Restart builds a new Player from it, as NotSame checks, and the load
			// count rises to 2.
			Utils.SavePlayerState();
			Restart();

			Assert.NotSame(before, Player);
			// 2100 XP gives 6 points, and one was spent on the fire rank, leaving 5.
			Assert.Equal(new[] { 2100, 1, 3, 6, 5, 4, 2 }, new[] { Player.XP, Player.GetFireByIndex(7), Player.LevelStars[59],
				Player.TotalSkillPoints, Player.AvailableSkillPoints, Player.LastTipMessage, Player.TimesLoaded });
			// Seeing an Earth enemy at level 2 sets only SeenEarth2, not SeenEarth1.
			Assert.Equal(new[] { true, false, false, true, true, true }, new[] { Player.SeenEarth2, Player.SeenEarth1, Player.PlayMusic,
				Player.ShowBuildMenuAtBottom, Player.RatedVersion110, Player.FinishedLevel30 });
		}
	}

	public class PurseRules : Fresh
	{
		[Fact]
		public void ALevelStartsWith200GoldAnd5StonesPlusTheSkillBonuses()
		{
			GameState plain = LevelDefinitions.GetLevel(1);
			Assert.Equal(new[] { 200, 0, 5, 5 }, new[] { plain.Gold, plain.Crystal, plain.SummoningStones, plain.SummoningStonesMax });
			// Treasury gives 40 gold a rank, Jeweller 20 crystal a rank and the stones skill 1
			// stone a rank. The stone maximum rises along with the starting stones.
			Player.LightningRanks[1] = 3; // Treasury +120
			Player.IceRanks[8] = 2;       // Jeweller +40
			Player.FireRanks[1] = 4;      // Summoning Stones +4
			GameState bonus = LevelDefinitions.GetLevel(1);
			Assert.Equal(new[] { 320, 40, 9, 9 }, new[] { bonus.Gold, bonus.Crystal, bonus.SummoningStones, bonus.SummoningStonesMax });
		}

		[Fact]
		public void GoldAndCrystalStopAt9999()
		{
			GameState state = LevelDefinitions.GetLevel(1);
			// The Gold setter clamps the sum: 9990 + 20 = 10010 is stored as 9999.
			state.Gold = 9990;
			state.Gold += 20;
			Assert.Equal(9999, state.Gold);
			// The sale refunds gold, yet the total stays at 9999, as Crystal does after its own
			// overflow.
			state.SellTower(T.IceBolt, 50);
			state.Crystal += 10000;
			state.SellSupportTower(Utils.SupportType.Damage, 50);
			Assert.Equal(new[] { 9999, 9999 }, new[] { state.Gold, state.Crystal });
		}

		[Fact]
		public void BuyingAndSpendingRefuseWhatWouldGoBelowZero()
		{
			GameState state = LevelDefinitions.GetLevel(1); // 200 gold
			// A refused buy leaves both the gold and the built count untouched.
			Assert.False(state.BuyTower(T.IceBolt, 201));
			Assert.Equal(new[] { 200, 0 }, new[] { state.Gold, state.iceBuilt });
			Assert.True(state.BuyTower(T.IceBolt, 200));
			Assert.Equal(new[] { 0, 1 }, new[] { state.Gold, state.iceBuilt });
			Assert.False(state.SpendGold(1));
			// Selling an upgraded tower counts it against its base tree, so iceBuilt drops back to
			// 0 and the 300 refund is paid in gold.
			state.SellTower(T.LongBolt, 300); // an upgraded ice tower
			Assert.Equal(new[] { 300, 0 }, new[] { state.Gold, state.iceBuilt });
			Assert.True(state.SpendGold(300));

			state.Crystal = 100;
			Assert.False(state.BuySupport(Utils.SupportType.Range, 101));
			Assert.Equal(new[] { 100, 0 }, new[] { state.Crystal, state.rangeBuilt });
			Assert.True(state.BuySupport(Utils.SupportType.Range, 100));
			Assert.Equal(new[] { 0, 1 }, new[] { state.Crystal, state.rangeBuilt });
			Assert.False(state.SpendCrystal(1));
			// A support tower refunds crystal, not gold, and lowers its own built count.
			state.SellSupportTower(Utils.SupportType.Range, 50);
			Assert.Equal(new[] { 50, 0, 0 }, new[] { state.Crystal, state.rangeBuilt, state.Gold });
		}
	}
}
