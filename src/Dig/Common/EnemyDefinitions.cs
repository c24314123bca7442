/*
 * Looks up each enemy's health, speed, gold and XP from its type and level, scales speed and
 * health by the current match's skull bonuses, and parses the letter codes that describe a level's
 * spawn waves. GetEnemyData builds an EnemyData, SetupEnemy fills its base stats, and the shared
 * Utils.gameState then adjusts them if a match is running. EnemySpawnData turns one wave entry
 * (ground level, type letter, enemy level, count, spawn speed) into typed values, and GameState
 * later takes these entries in list order.
 */
using System;

using UnityEngine;

using Utils = Dig.Common.Utils;

namespace Dig.Common
{
    /// <summary>
    /// Returns the enemy data that corresponds to the type and level of the enemy being created
    /// </summary>
    public static class EnemyDefinitions
    {
        public static EnemyData GetEnemyData(Utils.EnemyType type, int level)
        {
            // Uses zero vectors and path index 0, so this overload only serves stat lookups (such
            // as total XP) and not placing an enemy in the world.
            return GetEnemyData(type, level, Vector3.zero, Vector3.zero, 0);
        }

        /// <summary>
        /// Only levels 1, 2 and 3 get stats from the table below; any other level leaves the stat
        /// fields at whatever EnemyData starts with.
        /// </summary>
        public static EnemyData GetEnemyData(Utils.EnemyType type, int level, Vector3 currentLocation, Vector3 currentDestination, int pathIndex)
        {
            var data = new EnemyData {
                Type = type,
                Level = level,
                PathIndex = pathIndex,
                CurrentLocation = currentLocation,
                CurrentDestination = currentDestination,
            };

            // Each case calls SetupEnemy with (max health, speed, gold, XP); for example Fire
            // level 2 gives 1100 health, speed 30, 45 gold and 12 XP.
            switch (type)
            {
                case Utils.EnemyType.Water:
                {
                    if (level == 1)
                    {
                        SetupEnemy(data, 100, 18, 10, 4);
                    }
                    else if (level == 2)
                    {
                        SetupEnemy(data, 550, 22, 30, 8);
                    }
                    else if (level == 3)
                    {
                        SetupEnemy(data, 1900, 32, 74, 16);
                    }
                }
                    break;
                case Utils.EnemyType.Lightning:
                {
                    if (level == 1)
                    {
                        SetupEnemy(data, 145, 50, 13, 5);
                    }
                    else if (level == 2)
                    {
                        SetupEnemy(data, 650, 52, 40, 10);
                    }
                    else if (level == 3)
                    {
                        SetupEnemy(data, 1900, 53, 82, 20);
                    }
                }
                    break;
                case Utils.EnemyType.Grass:
                {
                    if (level == 1)
                    {
                        SetupEnemy(data, 200, 25, 13, 5);
                    }
                    else if (level == 2)
                    {
                        SetupEnemy(data, 800, 30, 40, 10);
                    }
                    else if (level == 3)
                    {
                        SetupEnemy(data, 2600, 35, 82, 20);
                    }
                }
                    break;
                case Utils.EnemyType.Fire:
                {
                    if (level == 1)
                    {
                        SetupEnemy(data, 250, 25, 16, 6);
                    }
                    else if (level == 2)
                    {
                        SetupEnemy(data, 1100, 30, 45, 12);
                    }
                    else if (level == 3)
                    {
                        SetupEnemy(data, 3750, 40, 96, 24);
                    }
                }
                    break;
                case Utils.EnemyType.Earth:
                {
                    if (level == 1)
                    {
                        SetupEnemy(data, 600, 15, 29, 8);
                    }
                    else if (level == 2)
                    {
                        SetupEnemy(data, 2000, 22, 64, 16);
                    }
                    else if (level == 3)
                    {
                        SetupEnemy(data, 6000, 32, 128, 32);
                    }
                }
                    break;
                case Utils.EnemyType.Ultimate:
                {
                    if (level == 1)
                    {
                        SetupEnemy(data, 3500, 24, 85, 20);
                    }
                    else if (level == 2)
                    {
                        SetupEnemy(data, 17500, 20, 200, 50);
                    }
                    else if (level == 3)
                    {
                        SetupEnemy(data, 40000, 14, 300, 75);
                    }
                }
                    break;
            }

            // Skull bonuses exist only while a match is running; without a GameState the base
            // table values are returned unchanged.
            if (Utils.gameState != null)
            {
                // Each skull point adds 25% to the base value: with skullEnemySpeedBonus 2, Fire
                // level 2 speed 30 becomes 30 × 1.5 = 45, and with skullEnemyHPBonus 1, Earth
                // level 3 health 6000 becomes 7500.
                data.Speed = data.Speed * (1f + (0.25 * Utils.gameState.skullEnemySpeedBonus));
                data.MaxHealth = data.MaxHealth * (1f + (0.25 * Utils.gameState.skullEnemyHPBonus));
            }

            // Health is set only after the bonus, so every new enemy starts at its full scaled
            // health.
            data.Health = data.MaxHealth;
            return data;
        }

        /// <summary>
        /// Must run before the skull scaling in GetEnemyData, because RotationSpeed is derived here
        /// from the unscaled speed and keeps that value.
        /// </summary>
        private static void SetupEnemy(EnemyData ed, double maxHealth, double speed, int goldValue, int xpValue)
        {
            ed.MaxHealth = maxHealth;
            ed.Speed = speed;
            // Rotation is thirty times the base speed, for example speed 25 gives 750.
            ed.RotationSpeed = (float)speed * 30;
            ed.GoldValue = goldValue;
            ed.XPValue = xpValue;
        }

        /// <summary>
        /// Each bound is inclusive and the checks run from slowest up, so 22 reads "Slow" while
        /// 22.5 reads "Average"; a skull-boosted speed can land in a faster band than the base
        /// table value.
        /// </summary>
        public static string GetSpeedDescription(double speed)
        {
            if (speed <= 17)
            {
                return "Very Slow";
            }
            if (speed <= 22)
            {
                return "Slow";
            }
            if (speed <= 32)
            {
                return "Average";
            }
            if (speed <= 45)
            {
                return "Fast";
            }
            return "Very Fast";
        }
    }

    public class EnemyEscapedEventArgs : EventArgs
    {
        public EnemyEscapedEventArgs()
        {
        }
    }

    /// <summary>
    /// Carries the rewards of one killed enemy to whoever handles the kill event.
    /// </summary>
    public class EnemyKilledEventArgs : EventArgs
    {
        public int XPValue = 0;
        public int GoldValue = 0;

        public EnemyKilledEventArgs(int xpValue, int goldValue)
        {
            XPValue = xpValue;
            GoldValue = goldValue;
        }
    }

    /// <summary>
    /// Defines the spawning of a single enemy type on a level.  Several can be used on a single level
    /// noting that the same instance cannot be used twice.  If it is it should be flagged as used=true
    /// </summary>
    public class EnemySpawnData
    {
        public EnemySpawnData(int groundLevel, string enemyType, int enemyLevel, int enemyCount, float enemySpawnSpeed)
        {
            // The letter match ignores case ("f" and "F" both give Fire); a letter outside W, F,
            // E, L, G and U leaves EnemyType at the enum's default value.
            switch (enemyType.ToUpper())
            {
                case "W":
                    EnemyType = Utils.EnemyType.Water;
                    break;
                case "F":
                    EnemyType = Utils.EnemyType.Fire;
                    break;
                case "E":
                    EnemyType = Utils.EnemyType.Earth;
                    break;
                case "L":
                    EnemyType = Utils.EnemyType.Lightning;
                    break;
                case "G":
                    EnemyType = Utils.EnemyType.Grass;
                    break;
				case "U":
                    EnemyType = Utils.EnemyType.Ultimate;
                    break;
            }
            GroundLevel = groundLevel;
            EnemyLevel = enemyLevel;
            EnemyCount = enemyCount;
            // Remaining starts equal to the full count, and GameState resets both after applying
            // the skull count bonus.
            EnemiesRemaining = enemyCount;
            EnemySpawnSpeed = enemySpawnSpeed;
            Used = false;
        }

        public Utils.EnemyType EnemyType { get; set; }
        public int GroundLevel { get; set; }
        public int EnemyLevel { get; set; }
        public int EnemyCount { get; set; }
        public int EnemiesRemaining { get; set; }
        public float EnemySpawnSpeed { get; set; }
        public bool Used { get; set; }
    }
}
