/*
 * The saved player, written as XML into PlayerPrefs by Utils.SavePlayerState and read back by
 * Utils.LoadPlayerState. It holds the XP, the stars of each of the 60 levels, the rank (0 to 5) of
 * the 11 ice, 11 fire and 11 lightning skills, the skill points (one per player level above 1),
 * the enemies met so far, the options and a few counters. Each Get... bonus reads its skill's rank
 * the way that skill's rank texts in Utils say: percentages come back as fractions (5% is 0.05),
 * durations in seconds, amounts as plain numbers.
 */
using System;

namespace Dig.Common
{
	public class PlayerState
	{
		#region Saved values

		public int XP;
		public int TotalSkillPoints;
		public int AvailableSkillPoints;

		// index 0 is level 1
		public int[] LevelStars = new int[60];

		// skill ranks in the order of Utils.IceSkillDefinitions, FireSkillDefinitions, LightningSkillDefinitions
		public int[] IceRanks = new int[11];
		public int[] FireRanks = new int[11];
		public int[] LightningRanks = new int[11];

		public bool SeenWater1;
		public bool SeenWater2;
		public bool SeenWater3;
		public bool SeenFire1;
		public bool SeenFire2;
		public bool SeenFire3;
		public bool SeenEarth1;
		public bool SeenEarth2;
		public bool SeenEarth3;
		public bool SeenGrass1;
		public bool SeenGrass2;
		public bool SeenGrass3;
		public bool SeenLightning1;
		public bool SeenLightning2;
		public bool SeenLightning3;
		public bool SeenUltimate1;
		public bool SeenUltimate2;
		public bool SeenUltimate3;

		public bool PlayMusic = true;
		public bool PlaySounds = true;
		public bool PlayVibrations = true;
		public bool ShowBuildMenuAtBottom = false;

		public int TimesLoaded;
		public int LastTipMessage;
		public int RequestReview;
		public bool RatedVersion110;

		public bool FinishedLevel15;
		public bool FinishedLevel30;
		public bool FinishedLevel45;
		public bool FinishedLevel60;

		#endregion

		public PlayerState()
		{
		}

		#region XP and skill points

		public void AddXP(int xp)
		{
			XP += xp;

			if (XP > Utils.GetMaximumAllowedXP())
				XP = Utils.GetMaximumAllowedXP();

			ValidateSkillPoints();
		}

		public void ValidateSkillPoints()
		{
			TotalSkillPoints = Utils.GetPlayerLevel(XP) - 1;

			int spent = GetTotalIcePoints() + GetTotalFirePoints() + GetTotalLightningPoints();

			if (spent > TotalSkillPoints)
			{
				Array.Clear(IceRanks, 0, IceRanks.Length);
				Array.Clear(FireRanks, 0, FireRanks.Length);
				Array.Clear(LightningRanks, 0, LightningRanks.Length);
				spent = 0;
			}

			AvailableSkillPoints = TotalSkillPoints - spent;
		}

		public void ResetSkillPoints()
		{
			Array.Clear(IceRanks, 0, IceRanks.Length);
			Array.Clear(FireRanks, 0, FireRanks.Length);
			Array.Clear(LightningRanks, 0, LightningRanks.Length);

			ValidateSkillPoints();
		}

		#endregion

		#region Skill ranks

		public int GetIceByIndex(int index)
		{
			return IceRanks[index];
		}

		public int GetFireByIndex(int index)
		{
			return FireRanks[index];
		}

		public int GetLightningByIndex(int index)
		{
			return LightningRanks[index];
		}

		// Raises a rank by one when it is below 5 and a point is free; the caller takes the point.
		public bool IncrementIceByIndex(int index)
		{
			return Increment(IceRanks, index);
		}

		public bool IncrementFireByIndex(int index)
		{
			return Increment(FireRanks, index);
		}

		public bool IncrementLightningByIndex(int index)
		{
			return Increment(LightningRanks, index);
		}

		private bool Increment(int[] ranks, int index)
		{
			if (ranks[index] >= 5 || AvailableSkillPoints <= 0)
				return false;

			ranks[index]++;
			return true;
		}

		public int GetTotalIcePoints()
		{
			return Sum(IceRanks);
		}

		public int GetTotalFirePoints()
		{
			return Sum(FireRanks);
		}

		public int GetTotalLightningPoints()
		{
			return Sum(LightningRanks);
		}

		private static int Sum(int[] values)
		{
			int total = 0;
			foreach (int value in values)
				total += value;
			return total;
		}

		#endregion

		#region Ice skill bonuses

		// Ice 0, Ice Expertise: +5% tower XP a rank
		public double GetIceXPModifier()
		{
			return IceRanks[0] * 5 / 100d;
		}

		// Ice 1, Towering Above: castle height +1 a rank
		public int TowerLevel
		{
			get { return IceRanks[1]; }
		}

		public int GetTowerLevel()
		{
			return TowerLevel;
		}

		// Ice 2, Ice Cost: -5% upgrade cost a rank
		public double GetIceCostModifier()
		{
			return IceRanks[2] * 5 / 100d;
		}

		// Ice 3, Long Range: +10% long bolt range a rank
		public float GetLongBoltRangeModifier()
		{
			return IceRanks[3] * 10 / 100f;
		}

		// Ice 4, Slow Down: frost bolt slows by 35%, +5% a rank
		public double GetFrostSlowPercentage()
		{
			return (35 + IceRanks[4] * 5) / 100d;
		}

		// Ice 5, Crystal Miner: +10 crystal from a crystal deposit a rank
		public int GetExtraCrystalMined()
		{
			return IceRanks[5] * 10;
		}

		// Ice 6, Damage Support: 25% damage bonus, +5% a rank
		public double GetSupportDamageBonus()
		{
			return (25 + IceRanks[6] * 5) / 100d;
		}

		// Ice 7, Big Freeze: freeze mine holds 5 s, +1 s a rank
		public float GetFreezeMineDuration()
		{
			return 5 + IceRanks[7];
		}

		// Ice 8, Jeweller: +20 starting crystal a rank
		public int GetBonusStartingCrystal()
		{
			return IceRanks[8] * 20;
		}

		// Ice 9, Ice Power: +4% ice tower damage a rank
		public double GetIceDamageModifier()
		{
			return IceRanks[9] * 4 / 100d;
		}

		// Ice 10, Deep Freeze: 2% freeze chance a rank
		public int IceFreezeLevel
		{
			get { return IceRanks[10]; }
		}

		public double GetFreezeChance()
		{
			return IceFreezeLevel * 2 / 100d;
		}

		#endregion

		#region Fire skill bonuses

		// Fire 0, Fire Expertise: +5% tower XP a rank
		public double GetFireXPModifier()
		{
			return FireRanks[0] * 5 / 100d;
		}

		// Fire 1, Summoning Stones: +1 stone a rank
		public int GetAdditionalSummoningStones()
		{
			return FireRanks[1];
		}

		// Fire 2, Fire Cost: -5% upgrade cost a rank
		public double GetFireCostModifier()
		{
			return FireRanks[2] * 5 / 100d;
		}

		// Fire 3, Rapid Fire: +3% stinger fire rate a rank (taken off the cooldown)
		public float GetRapidFireModifier()
		{
			return FireRanks[3] * 3 / 100f;
		}

		// Fire 4, Big Splash: +10% fire bomb radius a rank
		public float GetSplashRadiusModifier()
		{
			return FireRanks[4] * 10 / 100f;
		}

		// Fire 5, Gold Miner: +10 gold from a gold deposit a rank
		public int GetExtraGoldMined()
		{
			return FireRanks[5] * 10;
		}

		// Fire 6, XP Support: 25% XP bonus, +5% a rank
		public double GetSupportXPBonus()
		{
			return (25 + FireRanks[6] * 5) / 100d;
		}

		// Fire 7, Big Boom: land mine does 500 damage, +200 a rank
		public int GetDamageMineDamage()
		{
			return 500 + FireRanks[7] * 200;
		}

		// Fire 8, Relic Hunter: 20 XP to every active tower per relic a rank
		public int GetRelicHunterXP()
		{
			return FireRanks[8] * 20;
		}

		// Fire 9, Fire Power: +4% fire tower damage a rank
		public double GetFireDamageModifier()
		{
			return FireRanks[9] * 4 / 100d;
		}

		// Fire 10, Ignite: 2% ignite chance a rank
		public int IgniteLevel
		{
			get { return FireRanks[10]; }
		}

		public double GetIgniteChance()
		{
			return IgniteLevel * 2 / 100d;
		}

		#endregion

		#region Lightning skill bonuses

		// Lightning 0, Lightning Expertise: +5% tower XP a rank
		public double GetLightningXPModifier()
		{
			return LightningRanks[0] * 5 / 100d;
		}

		// Lightning 1, Treasury: +40 starting gold a rank
		public int GetBonusStartingGold()
		{
			return LightningRanks[1] * 40;
		}

		// Lightning 2, Lightning Cost: -5% upgrade cost a rank
		public double GetLightningCostModifier()
		{
			return LightningRanks[2] * 5 / 100d;
		}

		// Lightning 3, Branching Out: +6% branch range a rank
		public float GetBranchingRangeModifier()
		{
			return LightningRanks[3] * 6 / 100f;
		}

		// Lightning 4, Overload: full charge adds 250% damage, +30% a rank
		public double GetMaxOvercharge()
		{
			return (250 + LightningRanks[4] * 30) / 100d;
		}

		// Lightning 5, Thief: +2% kill gold a rank
		public double GetEnemyGoldModifier()
		{
			return LightningRanks[5] * 2 / 100d;
		}

		// Lightning 6, Range Support: 25% range bonus, +5% a rank
		public double GetSupportRangeBonus()
		{
			return (25 + LightningRanks[6] * 5) / 100d;
		}

		// Lightning 7, Crystal Scavenger: +2 crystal from a gold deposit a rank
		public int GetScavengerCrystal()
		{
			return LightningRanks[7] * 2;
		}

		// Lightning 8, The Art of War: +2% end-of-level enemy XP a rank
		public double GetPlayerXPBonus()
		{
			return LightningRanks[8] * 2 / 100d;
		}

		// Lightning 9, Lightning Power: +4% lightning tower damage a rank
		public double GetLightningDamageModifier()
		{
			return LightningRanks[9] * 4 / 100d;
		}

		// Lightning 10, Critical Strike: 2% critical chance a rank
		public int CriticalStrikeLevel
		{
			get { return LightningRanks[10]; }
		}

		public double GetCriticalStrikeChance()
		{
			return CriticalStrikeLevel * 2 / 100d;
		}

		#endregion

		#region Stars

		public int Stars
		{
			get { return Sum(LevelStars); }
		}

		// level is 1-based; keeps the best result of 0 to 3 stars (the pause menu's -1 and -2 never lower it)
		public void UpdateLevelStars(int level, int stars)
		{
			if (stars > 3)
				stars = 3;

			if (stars > LevelStars[level - 1])
				LevelStars[level - 1] = stars;
		}

		#endregion

		#region Seen enemies

		public void UpdateSeenEnemies(Utils.EnemyType type, int level)
		{
			switch (type)
			{
				case Utils.EnemyType.Water:
					SeenWater1 |= level == 1;
					SeenWater2 |= level == 2;
					SeenWater3 |= level == 3;
					break;
				case Utils.EnemyType.Fire:
					SeenFire1 |= level == 1;
					SeenFire2 |= level == 2;
					SeenFire3 |= level == 3;
					break;
				case Utils.EnemyType.Earth:
					SeenEarth1 |= level == 1;
					SeenEarth2 |= level == 2;
					SeenEarth3 |= level == 3;
					break;
				case Utils.EnemyType.Grass:
					SeenGrass1 |= level == 1;
					SeenGrass2 |= level == 2;
					SeenGrass3 |= level == 3;
					break;
				case Utils.EnemyType.Lightning:
					SeenLightning1 |= level == 1;
					SeenLightning2 |= level == 2;
					SeenLightning3 |= level == 3;
					break;
				case Utils.EnemyType.Ultimate:
					SeenUltimate1 |= level == 1;
					SeenUltimate2 |= level == 2;
					SeenUltimate3 |= level == 3;
					break;
			}
		}

		#endregion
	}
}
