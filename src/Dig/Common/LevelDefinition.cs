/*
 * Describes one level: its map as up to 21 rows of string cells and its ordered list of enemy
 * spawn entries. It can tell whether a row is diggable ground and sum the XP of every spawn,
 * pricing each entry through EnemyDefinitions.
 */
using UnityEngine;

using System.Collections.Generic;
using Utils = Dig.Common.Utils;

namespace Dig.Common
{
    /// <summary>
    /// Defines a single level map
    /// </summary>
    public class LevelDefinition
    {
        public int LevelNumber;
        /// <summary>
        /// Fixed at 21 rows; rows left null count as non-ground.
        /// </summary>
        public string[][] Rows = new string[21][];
        public List<EnemySpawnData> EnemySpawns = new List<EnemySpawnData>();

        public LevelDefinition(int levelNumber)
        {
            this.LevelNumber = levelNumber;
        }

        public bool IsGroundRow(int row)
        {
            // A negative row index throws rather than returning false.
            if (row < this.Rows.Length && this.Rows[row] != null && this.Rows[row][0] != "B")
            {
                return true;
            }

            return false;
        }

        public int GetTotalPossibleXP()
        {
            var totalXP = 0;

            foreach (var enemySpawn in this.EnemySpawns)
            {
                var ed = EnemyDefinitions.GetEnemyData(enemySpawn.EnemyType, enemySpawn.EnemyLevel);
                // Uses the unscaled XP table, but EnemyCount may already include the skull count
                // bonus applied by GameState.
                totalXP += ed.XPValue * enemySpawn.EnemyCount;
            }

            return totalXP;
        }
    }
}
