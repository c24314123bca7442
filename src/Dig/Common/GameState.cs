/*
 * Holds all mutable state of one match: gold and crystal purses capped at 9999, summoning stones,
 * tower counts, kill totals, skull difficulty bonuses, pause and speed flags, and tutorial
 * switches. It is built from a LevelDefinition plus starting bonuses read from Utils.playerState.
 * SetNextEnemyData steps through the level's spawn entries in order, handing out only those whose
 * ground level matches EnemySpawnGroundLevel, and applies the skull count bonus to them as it
 * goes. Buy and spend methods only charge when the balance stays at zero or above, while the sell
 * methods refund and decrement the matching counter.
 */
using UnityEngine;

using System;
using System.Collections.Generic;
using System.IO;

using Utils = Dig.Common.Utils;

namespace Dig.Common
{
    public class GameState
    {
        /// <summary>
        /// Determines end game state, setting the reason the game has ended.
        /// </summary>
        public enum EndGameState
        {
            None,
            BossKilled,
            StonesZero,
            DeadEnd
        }
		
        public List<EnemyScript> ActivateEnemies = new List<EnemyScript>();

        public int _gold;
        /// <summary>
        /// The player's gold total
        /// </summary>
        public int Gold
        {
            get
            {
                return this._gold;
            }
            set
            {
                // Only the upper end is capped, so any amount past 9999, such as a sale refund at
                // a full purse, is lost; writing _gold directly skips the cap.
                this._gold = value > 9999 ? 9999 : value;
            }
        }

        public int _crystal;
        /// <summary>
        /// The player's crystal total
        /// </summary>
        public int Crystal
        {
            get
            {
                return this._crystal;
            }
            set
            {
                // Same 9999 cap as Gold, and writing _crystal directly skips it too.
                this._crystal = value > 9999 ? 9999 : value;
            }
        }

        public int Relics;
        public int Skulls;
        public int SkullsMax;
        
		/// <summary>
        /// Gets the speed modifier
        /// </summary>
        public float SpeedModifier
        {
            get
            {
                // Speed mode runs the game at three times normal pace; otherwise the multiplier is
                // 1.
                return this.speedMode ? 3f : 1f;
            }
        }

        /// <summary>
        /// The player's remaining Summoning Stones
        /// </summary>
        public int SummoningStones;
        public int SummoningStonesMax;
        public LevelDefinition LevelDefinition;

        /// <summary>
        /// Stores the number of towers the player has built by tower type
        /// </summary>
        public int iceBuilt = 0;
        public int fireBuilt = 0;
        public int lightningBuilt = 0;

        /// <summary>
        /// Stores the number of support towers the player has built by tower type
        /// </summary>
        public int damageBuilt = 0;
        public int XPBuilt = 0;
        public int rangeBuilt = 0;

        public int EnemiesKilled = 0;
        public int EnemiesKilledXP = 0;
        public int EnemySpawnGroundLevel = 0;
        public float EnemySpawnCooldown = 0;
        public EnemySpawnData CurrentEnemySpawnData = null;
        
        private float _enemyZIndex;
        
        private int enemySpawnIndex;
        public bool EndGame;
        public bool speedMode;
        public bool endGameMode;
        public bool Paused;
        public GameState.EndGameState EndState;
        public System.Random random = new System.Random();
        /// <summary>
        /// Ground tiles making up the path that enemies follow.
        /// </summary>
        public List<GroundTileScript> Path = new List<GroundTileScript>();
		
		/// <summary>
		/// Stores what position the game was at when the player paused it
		/// </summary>
		public Vector3 UnpausePosition = Vector3.zero;

        public int skullEnemyCountBonus = 0;
        public int skullEnemySpeedBonus = 0;
        public int skullEnemyHPBonus = 0;

        public GameState(LevelDefinition definition)
        {
			// Base starting gold of 200 plus the player's bonus, still subject to the 9999 cap.
			this.Gold = Utils.playerState.GetBonusStartingGold() + 200;
			this.Crystal = Utils.playerState.GetBonusStartingCrystal();
			this.LevelDefinition = definition;
			// Five stones plus any extra; the max records the starting total so the remaining
			// count can be compared against it.
			this.SummoningStones = 5 + Utils.playerState.GetAdditionalSummoningStones();
			this.SummoningStonesMax = this.SummoningStones;
			this.enemySpawnIndex = 0;
			// Only the master tutorial switch is turned on here; the individual tutorial flags
			// start false.
			this.tutorial_ShowTutorials = true;
        }

        /// <summary>
        /// Sets the next enemy data in the level spawn data. If not left, returns false to indicate theres no more enemies in the level
        /// </summary>
        /// <param name="cooldown">Each level defines a spawn cooldown. This is stored to support firing enemies in the correct order</param>
        /// <returns>True = left, false = done</returns>
        public bool SetNextEnemyData(float cooldown)
        {
            // Entries are taken strictly in list order, and an entry whose ground level differs
            // from EnemySpawnGroundLevel stops the walk until that level matches, so waves must be
            // listed in ground-level order.
            if (this.enemySpawnIndex < this.LevelDefinition.EnemySpawns.Count && this.LevelDefinition.EnemySpawns[this.enemySpawnIndex].GroundLevel == this.EnemySpawnGroundLevel)
            {
                // Each skull point adds 25% of the count, truncated: 10 enemies with bonus 1
                // become 10 + (int)2.5 = 12, and with bonus 3 become 10 + (int)7.5 = 17. The
                // scaled count is written into the level's own entry, so GetTotalPossibleXP
                // afterwards reflects it.
                this.LevelDefinition.EnemySpawns[this.enemySpawnIndex].EnemyCount += (int)(this.LevelDefinition.EnemySpawns[this.enemySpawnIndex].EnemyCount * (this.skullEnemyCountBonus * 0.25));
                this.LevelDefinition.EnemySpawns[this.enemySpawnIndex].EnemiesRemaining = this.LevelDefinition.EnemySpawns[this.enemySpawnIndex].EnemyCount;
                
                this.CurrentEnemySpawnData = this.LevelDefinition.EnemySpawns[this.enemySpawnIndex];
                this.EnemySpawnCooldown = cooldown;
                // Advancing the index ensures each entry is scaled and handed out only once per
                // GameState.
                this.enemySpawnIndex++;
                
                // record that player has seen these enemies
                Utils.playerState.UpdateSeenEnemies(this.CurrentEnemySpawnData.EnemyType, this.CurrentEnemySpawnData.EnemyLevel);
                
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Keeps the kill count and the XP earned from kills in step.
        /// </summary>
        public void IncrementEnemyKillCount(int XP)
        {
            this.EnemiesKilled++;
            this.EnemiesKilledXP += XP;
        }

        /// <summary>
        /// Tallys the tower for the player
        /// </summary>
        /// <param name="type"></param>
        /// <param name="cost"></param>
        /// <returns></returns>
        public bool BuyTower(Utils.TowerType type, int cost)
        {
            // The purchase is refused, leaving gold and counts untouched, if it would leave gold
            // below zero; spending exactly all gold is allowed.
            if (this.Gold - cost < 0)
            {
                return false;
            }
            else
            {
                this.Gold -= cost;

                // Only the three base tower types are counted here, while SellTower also
                // decrements for their upgraded forms, so a counter stays balanced when a tower is
                // upgraded and then sold.
                switch (type)
                {
                    case Utils.TowerType.IceBolt:
                        this.iceBuilt++;
                        break;
                    case Utils.TowerType.Fire:
                        this.fireBuilt++;
                        break;
                    case Utils.TowerType.Lightning:
                        this.lightningBuilt++;
                        break;
                }

                return true;
            }
        }

        /// <summary>
        /// Tallys the support tower for the player
        /// </summary>
        /// <param name="type"></param>
        /// <param name="cost"></param>
        /// <returns></returns>
        public bool BuySupport(Utils.SupportType type, int cost)
        {
            // Support towers are paid in crystal rather than gold, with the same zero-floor rule
            // as BuyTower.
            if (this.Crystal - cost < 0)
            {
                return false;
            }
            else
            {
                this.Crystal -= cost;

                switch (type)
                {
                    case Utils.SupportType.Damage:
                        this.damageBuilt++;
                        break;
                    case Utils.SupportType.XP:
                        this.XPBuilt++;
                        break;
                    case Utils.SupportType.Range:
                        this.rangeBuilt++;
                        break;
                }

                return true;
            }
        }

        /// <summary>
        /// Adds the tower sell price to the player and updates the count of built towers
        /// </summary>
        /// <param name="type"></param>
        /// <param name="sellPrice"></param>
        public void SellTower(Utils.TowerType type, int sellPrice)
        {
            this.Gold = this.Gold + sellPrice;
            
            // Upgraded towers are grouped under their base family: LongBolt and FrostBolt count as
            // ice, Rapid and Splash as fire, and Branching and Charging as lightning.
            if (type == Utils.TowerType.IceBolt || type == Utils.TowerType.LongBolt || type == Utils.TowerType.FrostBolt)
                this.iceBuilt--;
            else if (type == Utils.TowerType.Fire || type == Utils.TowerType.Rapid || type == Utils.TowerType.Splash)
                this.fireBuilt--;
            else if (type == Utils.TowerType.Lightning || type == Utils.TowerType.Branching || type == Utils.TowerType.Charging)
                this.lightningBuilt--;
        }

        /// <summary>
        /// Adds the support tower sell price to the player and updates the count of built support towers
        /// </summary>
        /// <param name="type"></param>
        /// <param name="sellPrice"></param>
        public void SellSupportTower(Utils.SupportType type, int sellPrice)
        {
            // Refunds go through the Crystal setter, so a refund past 9999 is partly lost.
            this.Crystal = this.Crystal + sellPrice;

            switch (type)
            {
                case Utils.SupportType.Damage:
                    this.damageBuilt--;
                    break;
                case Utils.SupportType.Range:
                    this.rangeBuilt--;
                    break;
                case Utils.SupportType.XP:
                    this.XPBuilt--;
                    break;
            }
        }

        /// <summary>
        /// Gets the z index to place an enemy at
        /// </summary>
        /// <returns></returns>
        public float GetEnemyZIndex()
        {
            // Each call hands out a depth 0.001 lower than the last, starting from 0 (first
            // -0.001, then -0.002), so enemies spawned one after another never share a depth.
            this._enemyZIndex = this._enemyZIndex - 0.001f;
            return this._enemyZIndex;
        }

        /// <summary>
        /// Spends gold if possible and returns true, or returns false
        /// </summary>
        /// <param name="cost"></param>
        /// <returns></returns>
        public bool SpendGold(int cost)
        {
            // Allows spending down to exactly zero; on failure gold is left unchanged.
            if (this.Gold - cost >= 0)
            {
                this.Gold -= cost;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Spends crystal if possible and returns true, or returns false
        /// </summary>
        /// <param name="cost"></param>
        /// <returns></returns>
        public bool SpendCrystal(int cost)
        {
            // Same rule as SpendGold, applied to crystal.
            if (this.Crystal - cost >= 0)
            {
                this.Crystal -= cost;
                return true;
            }
            else
            {
                return false;
            }
        }
		
		public bool tutorial_ShowWelcome;
        
		public bool tutorial_ShowTowerArrows;
        
		public bool tutorial_ShowDigHelp;
        
		public bool tutorial_ShowGoldHelp;
        
		public bool tutorial_SkipHelp;

        public bool tutorial_ShowSpecialHelp;
        
		public bool tutorial_ShowCrystalHelp;
        
		public bool tutorial_ShowSupportHelp;
        
		public bool tutorial_ShowUpgradeHelp;
        
		public bool tutorial_ShowMinesHelp;

        public bool tutorial_ShowMinesReminderHelp1 = false;
        
		public bool tutorial_ShowMinesReminderHelp2 = false;
        
		public bool tutorial_ShowTutorials;
    }
}
