/*
 * Builds each stage by hand inside one switch. The matching case creates a LevelDefinition for the
 * requested number and fills its Rows slots from index 0 downward, one five-string array per row.
 * It then appends EnemySpawnData entries to EnemySpawns in ascending order of their first
 * argument, and breaks so the shared tail can wrap the definition in a new GameState. Entries with
 * the same first argument belong to one wave and are added in the order written. Nothing is
 * cached, so every call allocates fresh row arrays and spawn entries, and every stage ends its
 * grid with two rows of five B strings.
 */
namespace Dig.Common
{
    using UnityEngine;

    /// <summary>
    /// Provides the built-in level definitions.
    /// </summary>
    public static class LevelDefinitions
    {
        /// <summary>
        /// Get a GameState object for the requested level, if available.
        /// </summary>
        public static GameState GetLevel(int levelNumber)
        {
            // Starts as null so the variable is definitely assigned on every path, which C#
            // requires before it is used at the end of the method. A level number that matches no
            // case reaches the GameState constructor with this null still in place.
            LevelDefinition level = null;
            // There is no default branch, so 0, negative numbers and anything above 60 skip every
            // case. Each case ends in break, which the language requires, so no stage's setup runs
            // on into the next one.
            switch (levelNumber)
            {
                case 1:
                    // Passes levelNumber rather than a literal; inside this case the two are
                    // equal, so the definition records the number the caller asked for. Level 1
                    // writes Rows[0] through Rows[6], seven rows, the fewest of any stage.
                    level = new LevelDefinition(levelNumber);
                    
                    // Rows are assigned top to bottom by explicit index, so adding or removing a
                    // row means renumbering every index after it. Each array holds exactly five
                    // strings, matching the other rows in the stage.
                    level.Rows[0] = new string[]
                    {"X", "D", "D", "D", "X"};
                    level.Rows[1] = new string[]
                    {"G", "D", "D", "D", "G"};
                    // Row 2 has X in its three middle cells and G at both ends, the only row in
                    // this stage with more than one X except row 0, which has X at both corners.
                    level.Rows[2] = new string[]
                    {"G", "X", "X", "X", "G"};
                    level.Rows[3] = new string[]
                    {"D", "R", "G", "R", "D"};
                    level.Rows[4] = new string[]
                    {"S", "G", "D", "D", "S"};
                    // Rows[5] and Rows[6] form the closing pair of all-B rows that every stage
                    // ends with, so the playable part of level 1 is rows 0 to 4, five rows. A new
                    // row must go above this pair, and the indices below it must move down by one
                    // so that none is skipped or written twice.
                    level.Rows[5] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[6] = new string[]
                    {"B", "B", "B", "B", "B"};
                    
                    // Five waves with one entry each, totalling 3+5+7+11+5 = 31 enemies. Across
                    // the W waves the count rises 3, 5, 7, 11 while the interval falls 5000, 3500,
                    // 3000, 2750.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "W", 1, 3, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "W", 1, 5, 3500));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "W", 1, 7, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "W", 1, 11, 2750));
                    // Wave 5 switches to F, the first kind other than W in the list, with 5
                    // enemies at 3000.
                    level.EnemySpawns.Add(new EnemySpawnData(5, "F", 1, 5, 3000));
                    break;

                case 2:
                    // Level 2 has eight rows, Rows[0] to Rows[7], six of them above the B pair. It
                    // is the first stage to use C tiles, with six of them spread across rows 1,
                    // 2, 3 and 5.
                    level = new LevelDefinition(levelNumber);
                    
                    level.Rows[0] = new string[]
                    {"D", "X", "D", "X", "D"};
                    level.Rows[1] = new string[]
                    {"X", "C", "G", "C", "X"};
                    level.Rows[2] = new string[]
                    {"C", "R", "X", "G", "C"};
                    level.Rows[3] = new string[]
                    {"G", "D", "C", "D", "S"};
                    level.Rows[4] = new string[]
                    {"D", "G", "R", "D", "D"};
                    level.Rows[5] = new string[]
                    {"C", "D", "X", "D", "S"};
                    // Rows[6] and Rows[7] are the closing B pair. Every index from 0 to 7 is
                    // assigned once, so the row count is set by the highest index written here.
                    level.Rows[6] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[7] = new string[]
                    {"B", "B", "B", "B", "B"};
                    
                    // Six single-entry waves totalling 4+2+3+10+13+4 = 36 enemies. Wave 5's 13 W
                    // at 2400 has both the largest count and the shortest interval in this stage.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "W", 1, 4, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "F", 1, 2, 6000));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "F", 1, 3, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "W", 1, 10, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "W", 1, 13, 2400));
                    // Wave 6 brings E into the list for the first time, 4 of them at 5000.
                    level.EnemySpawns.Add(new EnemySpawnData(6, "E", 1, 4, 5000));
                    break;

                case 3:
                    // Level 3 also has eight rows. Row 2 holds the first L tile in the list, in
                    // column 2, and row 5 puts X in columns 1 and 3 around an S.
                    level = new LevelDefinition(levelNumber);
                    
                    level.Rows[0] = new string[]
                    {"D", "C", "D", "D", "D"};
                    level.Rows[1] = new string[]
                    {"D", "D", "D", "G", "D"};
                    level.Rows[2] = new string[]
                    {"C", "D", "L", "D", "G"};
                    level.Rows[3] = new string[]
                    {"S", "G", "X", "D", "D"};
                    level.Rows[4] = new string[]
                    {"D", "R", "D", "G", "D"};
                    level.Rows[5] = new string[]
                    {"G", "X", "S", "X", "D"};
                    level.Rows[6] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[7] = new string[]
                    {"B", "B", "B", "B", "B"};
                    
                    // Six single-entry waves totalling 5+8+2+6+15+6 = 42. E returns at wave 3 with
                    // only 2 enemies at 3000.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "W", 1, 5, 2750));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "W", 1, 8, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "E", 1, 2, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "F", 1, 6, 4000));
                    // Wave 5 sends 15 W at 2000, the largest count in any entry up to this stage,
                    // and the shortest interval in level 3.
                    level.EnemySpawns.Add(new EnemySpawnData(5, "W", 1, 15, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "E", 1, 6, 4000));
                    break;

                case 4:
                    // Level 4 writes Rows[0] to Rows[8], nine rows, seven above the B pair. Row 0
                    // has X in columns 1 and 3, and further X cells sit in rows 4 and 5.
                    level = new LevelDefinition(levelNumber);
                    
                    level.Rows[0] = new string[]
                    {"D", "X", "D", "X", "D"};
                    level.Rows[1] = new string[]
                    {"G", "D", "D", "D", "D"};
                    level.Rows[2] = new string[]
                    {"D", "R", "L", "G", "S"};
                    level.Rows[3] = new string[]
                    {"D", "C", "D", "D", "D"};
                    level.Rows[4] = new string[]
                    {"D", "X", "C", "G", "X"};
                    level.Rows[5] = new string[]
                    {"D", "S", "X", "D", "G"};
                    level.Rows[6] = new string[]
                    {"G", "D", "R", "D", "D"};
                    level.Rows[7] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[8] = new string[]
                    {"B", "B", "B", "B", "B"};
                    
                    // Seven single-entry waves totalling 5+7+2+12+7+8+10 = 51. Intervals for W
                    // fall from 2500 to 1800 over waves 1, 2 and 4.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "W", 1, 5, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "W", 1, 7, 2150));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "E", 1, 2, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "W", 1, 12, 1800));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "F", 1, 7, 3500));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "F", 1, 8, 3750));
                    // First use of L as an enemy kind: 10 of them at 1500, the shortest interval
                    // in this stage. The same letter also appears as a tile in the rows above;
                    // tile strings and spawn kinds are separate values held in separate
                    // collections.
                    level.EnemySpawns.Add(new EnemySpawnData(7, "L", 1, 10, 1500));
                    break;

                case 5:
                    // Level 5 has ten rows, eight above the B pair. Row 1 holds X in columns 1 to
                    // 3, row 4 in columns 1 and 3, and row 6 in every column except 2.
                    level = new LevelDefinition(levelNumber);
                    
                    level.Rows[0] = new string[]
                    {"C", "D", "D", "G", "D"};
                    level.Rows[1] = new string[]
                    {"S", "X", "X", "X", "D"};
                    level.Rows[2] = new string[]
                    {"D", "C", "G", "D", "D"};
                    level.Rows[3] = new string[]
                    {"D", "G", "X", "G", "D"};
                    level.Rows[4] = new string[]
                    {"R", "X", "L", "X", "S"};
                    level.Rows[5] = new string[]
                    {"G", "D", "C", "D", "G"};
                    level.Rows[6] = new string[]
                    {"X", "X", "G", "X", "X"};
                    level.Rows[7] = new string[]
                    {"G", "D", "D", "R", "D"};
                    level.Rows[8] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[9] = new string[]
                    {"B", "B", "B", "B", "B"};
                    
                    // Nine entries across eight wave numbers; the counts sum to
                    // 3+6+10+8+5+8+10+6+10 = 66. The lowest interval is 1500, for the L batch in
                    // wave 4.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "F", 1, 3, 6500));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "W", 1, 6, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "W", 1, 10, 1750));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "L", 1, 8, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "E", 1, 5, 2750));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "F", 1, 8, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "F", 1, 10, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "E", 1, 6, 4000));
                    // Second entry with wave number 8, so that wave carries both 6 E at 4000 and
                    // 10 L at 2000. Entries sharing a number are still separate Add calls,
                    // appended in the order written.
                    level.EnemySpawns.Add(new EnemySpawnData(8, "L", 1, 10, 2000));
                    break;

                case 6:
                    // Level 6 has ten rows. C appears five times in the grid, two of them side by
                    // side at the end of row 2, next to S and L in the same row.
                    level = new LevelDefinition(levelNumber);
                    
                    level.Rows[0] = new string[]
                    {"D", "C", "D", "D", "D"};
                    level.Rows[1] = new string[]
                    {"G", "X", "G", "D", "D"};
                    level.Rows[2] = new string[]
                    {"S", "L", "D", "C", "C"};
                    level.Rows[3] = new string[]
                    {"G", "R", "X", "G", "D"};
                    level.Rows[4] = new string[]
                    {"D", "D", "G", "D", "D"};
                    level.Rows[5] = new string[]
                    {"G", "X", "D", "D", "R"};
                    level.Rows[6] = new string[]
                    {"C", "D", "X", "G", "D"};
                    level.Rows[7] = new string[]
                    {"D", "G", "C", "D", "S"};
                    level.Rows[8] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[9] = new string[]
                    {"B", "B", "B", "B", "B"};
                    
                    // Opens with a single E, count 1 at 5000, before any W. Nine entries over
                    // eight waves total 1+7+11+8+10+5+12+11+10 = 75, and the 1400 interval on wave
                    // 7's twelve L is the shortest here.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "E", 1, 1, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "W", 1, 7, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "W", 1, 11, 1650));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "F", 1, 8, 2200));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "F", 1, 10, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "E", 1, 5, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "L", 1, 12, 1400));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "F", 1, 11, 1800));
                    // Wave 8 is defined twice, as 11 F at 1800 and 10 L at 2000, the same
                    // two-entry closing shape as level 5.
                    level.EnemySpawns.Add(new EnemySpawnData(8, "L", 1, 10, 2000));
                    break;

                case 7:
                    // Level 7 has ten rows and starts with L in both corners of row 0. Columns 1
                    // and 3 carry X on rows 2 and 7, column 2 has X on rows 1 and 3, and row 6 has
                    // X at both edges.
                    level = new LevelDefinition(levelNumber);
                    
                    level.Rows[0] = new string[]
                    {"L", "D", "D", "D", "L"};
                    level.Rows[1] = new string[]
                    {"R", "G", "X", "G", "D"};
                    level.Rows[2] = new string[]
                    {"C", "X", "D", "X", "C"};
                    level.Rows[3] = new string[]
                    {"C", "S", "X", "G", "D"};
                    level.Rows[4] = new string[]
                    {"G", "D", "G", "D", "D"};
                    level.Rows[5] = new string[]
                    {"S", "D", "D", "D", "R"};
                    level.Rows[6] = new string[]
                    {"X", "G", "D", "C", "X"};
                    level.Rows[7] = new string[]
                    {"D", "X", "G", "X", "D"};
                    level.Rows[8] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[9] = new string[]
                    {"B", "B", "B", "B", "B"};
                    
                    // Eight single-entry waves totalling 3+10+5+4+5+10+10+13 = 60. Waves 4 and 5
                    // both send E at 3500, differing only in count, 4 then 5.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "F", 1, 3, 5500));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "W", 1, 10, 1600));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "L", 1, 5, 3500));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "E", 1, 4, 3500));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "E", 1, 5, 3500));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "F", 1, 10, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "L", 1, 10, 1300));
                    // The final wave is the first use of G as an enemy kind, 13 of them at 1250,
                    // which is both the largest count and the shortest interval in this stage.
                    level.EnemySpawns.Add(new EnemySpawnData(8, "G", 1, 13, 1250));
                    break;

                case 8:
                    // Level 8 spans eleven rows, nine above the B pair. Odd rows 1, 3, 5 and 7 all
                    // have X in columns 1 and 3, with R, G, R and C between them in column 2.
                    level = new LevelDefinition(levelNumber);
                    
                    level.Rows[0] = new string[]
                    {"D", "D", "D", "D", "D"};
                    level.Rows[1] = new string[]
                    {"G", "X", "R", "X", "G"};
                    level.Rows[2] = new string[]
                    {"D", "C", "D", "D", "D"};
                    level.Rows[3] = new string[]
                    {"S", "X", "G", "X", "C"};
                    level.Rows[4] = new string[]
                    {"D", "G", "D", "G", "D"};
                    level.Rows[5] = new string[]
                    {"C", "X", "R", "X", "G"};
                    level.Rows[6] = new string[]
                    {"D", "D", "D", "C", "D"};
                    level.Rows[7] = new string[]
                    {"G", "X", "C", "X", "S"};
                    level.Rows[8] = new string[]
                    {"D", "D", "G", "D", "D"};
                    level.Rows[9] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[10] = new string[]
                    {"B", "B", "B", "B", "B"};
                    
                    // Eleven entries over nine waves, totalling 81. Wave 5 pairs 10 W with 5 G and
                    // wave 9 pairs 10 G with 8 F, each pair sharing an interval of 1500; in those
                    // pairs only kind and count tell the entries apart.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "W", 1, 6, 2250));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "F", 1, 3, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "L", 1, 5, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "F", 1, 5, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "W", 1, 10, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "G", 1, 5, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "E", 1, 7, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "L", 1, 12, 1100));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "F", 1, 10, 1350));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "G", 1, 10, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "F", 1, 8, 1500));
                    break;

                case 9:
                    // Level 9 has eleven rows. Only rows 1, 4 and 7 contain X, one cell each, so
                    // the other rows hold only D, C, G, S and R.
                    level = new LevelDefinition(levelNumber);
                    
                    level.Rows[0] = new string[]
                    {"D", "C", "D", "C", "D"};
                    level.Rows[1] = new string[]
                    {"C", "X", "D", "G", "D"};
                    level.Rows[2] = new string[]
                    {"D", "G", "D", "D", "S"};
                    level.Rows[3] = new string[]
                    {"D", "R", "G", "D", "C"};
                    level.Rows[4] = new string[]
                    {"D", "D", "G", "X", "C"};
                    level.Rows[5] = new string[]
                    {"D", "G", "D", "D", "D"};
                    level.Rows[6] = new string[]
                    {"D", "D", "D", "C", "D"};
                    level.Rows[7] = new string[]
                    {"S", "X", "G", "D", "D"};
                    level.Rows[8] = new string[]
                    {"D", "D", "R", "D", "D"};
                    level.Rows[9] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[10] = new string[]
                    {"B", "B", "B", "B", "B"};
                    
                    // Ten entries over nine waves, totalling 2+8+5+8+7+6+8+10+8+10 = 72. Wave 1 is
                    // 2 E at 7500, a longer opening interval than any earlier stage, and wave 8's
                    // 10 L at 1000 is the shortest.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "E", 1, 2, 7500));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "W", 1, 8, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "G", 1, 5, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "L", 1, 8, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "F", 1, 7, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "E", 1, 6, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "G", 1, 8, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "L", 1, 10, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "F", 1, 8, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "L", 1, 10, 1250));
                    break;

                case 10:
                    // Level 10 writes twelve rows, ten above the B pair. Rows 3 and 7 share the
                    // form X X ? X X, with C in column 2 of row 3 and G in column 2 of row 7.
                    level = new LevelDefinition(levelNumber);
                    
                    level.Rows[0] = new string[]
                    {"G", "D", "D", "G", "D"};
                    // Column 1 holds a lowercase r. Utils.GetTileType upper-cases each code, so
                    // it is a relic exactly as R is.
                    level.Rows[1] = new string[]
                    {"D", "r", "L", "D", "C"};
                    level.Rows[2] = new string[]
                    {"D", "G", "D", "G", "D"};
                    level.Rows[3] = new string[]
                    {"X", "X", "C", "X", "X"};
                    level.Rows[4] = new string[]
                    {"D", "D", "G", "D", "D"};
                    level.Rows[5] = new string[]
                    {"C", "S", "L", "G", "D"};
                    level.Rows[6] = new string[]
                    {"G", "D", "C", "R", "D"};
                    level.Rows[7] = new string[]
                    {"X", "X", "G", "X", "X"};
                    level.Rows[8] = new string[]
                    {"D", "G", "D", "C", "D"};
                    level.Rows[9] = new string[]
                    {"G", "D", "L", "S", "G"};
                    level.Rows[10] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[11] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Twelve entries over ten waves total 3+6+3+7+7+10+8+5+8+10+12+9 = 88. Waves 3
                    // and 7 each hold two entries, and the 900 interval on waves 8 and 9 is the
                    // shortest so far.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "L", 1, 3, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "W", 1, 6, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "E", 1, 3, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "W", 1, 7, 1600));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "F", 1, 7, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "G", 1, 10, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "F", 1, 8, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "E", 1, 5, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "G", 1, 8, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "L", 1, 10, 900));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "L", 1, 12, 900));
                    // First entry in the list to use group 2, nine L at 3000. Every earlier entry
                    // passes 1 as the third argument.
                    level.EnemySpawns.Add(new EnemySpawnData(10, "L", 2, 9, 3000));
                    break;

                case 11:
                    // Level 11 has thirteen rows, eleven above the B pair. Rows 1, 4, 6 and 9 each
                    // have X in columns 1 to 3, and rows 2, 3, 7 and 8 add single X cells in
                    // column 3 or 1.
                    level = new LevelDefinition(levelNumber);
                    
                    level.Rows[0] = new string[]
                    {"D", "C", "D", "D", "G"};
                    level.Rows[1] = new string[]
                    {"G", "X", "X", "X", "C"};
                    level.Rows[2] = new string[]
                    {"D", "G", "S", "X", "G"};
                    level.Rows[3] = new string[]
                    {"C", "D", "R", "X", "C"};
                    level.Rows[4] = new string[]
                    {"D", "X", "X", "X", "G"};
                    level.Rows[5] = new string[]
                    {"G", "D", "C", "D", "D"};
                    level.Rows[6] = new string[]
                    {"D", "X", "X", "X", "G"};
                    level.Rows[7] = new string[]
                    {"G", "X", "D", "R", "D"};
                    level.Rows[8] = new string[]
                    {"G", "X", "S", "G", "D"};
                    level.Rows[9] = new string[]
                    {"C", "X", "X", "X", "C"};
                    level.Rows[10] = new string[]
                    {"D", "D", "D", "G", "D"};
                    level.Rows[11] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[12] = new string[]
                    {"B", "B", "B", "B", "B"};
                    
                    // Thirteen entries across eleven waves, totalling
                    // 2+10+6+8+5+9+10+10+15+12+8+8+8 = 111. Wave 5 pairs 5 E with 9 G, and wave
                    // 8's 15 G at 1250 is the largest batch.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "E", 1, 2, 7000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "W", 1, 10, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "G", 1, 6, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "F", 1, 8, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "E", 1, 5, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "G", 1, 9, 1750));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "L", 1, 10, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "E", 1, 10, 1750));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "G", 1, 15, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "F", 1, 12, 1400));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "L", 2, 8, 2250));
                    // Wave 11's two entries share group 2, count 8 and interval 2650, differing
                    // only in kind, W and L.
                    level.EnemySpawns.Add(new EnemySpawnData(11, "W", 2, 8, 2650));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "L", 2, 8, 2650));
                    break;

                case 12:
                    // Level 12 uses thirteen rows and contains no X at all; instead L appears six
                    // times, in rows 1, 2, 4, 5, 7 and 9.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"G", "D", "D", "D", "D"};
                    level.Rows[1] = new string[]
                    {"C", "L", "G", "C", "D"};
                    level.Rows[2] = new string[]
                    {"D", "R", "D", "D", "L"};
                    level.Rows[3] = new string[]
                    {"D", "D", "G", "D", "D"};
                    level.Rows[4] = new string[]
                    {"C", "D", "L", "S", "D"};
                    level.Rows[5] = new string[]
                    {"L", "G", "D", "D", "D"};
                    level.Rows[6] = new string[]
                    {"D", "D", "D", "G", "D"};
                    level.Rows[7] = new string[]
                    {"D", "R", "C", "L", "G"};
                    level.Rows[8] = new string[]
                    {"D", "G", "D", "D", "D"};
                    level.Rows[9] = new string[]
                    {"C", "L", "S", "C", "D"};
                    level.Rows[10] = new string[]
                    {"D", "D", "D", "G", "D"};
                    level.Rows[11] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[12] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Eleven single-entry waves totalling 8+5+7+10+6+10+8+6+10+8+15 = 93. The last
                    // wave sends the most, 15 G at 1750.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "W", 1, 8, 2250));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "G", 1, 5, 1600));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "F", 1, 7, 1900));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "L", 1, 10, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "E", 1, 6, 1750));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "F", 1, 10, 2000));
                    // Waves 1 to 6 use group 1; from this entry on, waves 7 to 11 all use group 2.
                    level.EnemySpawns.Add(new EnemySpawnData(7, "W", 2, 8, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "L", 2, 6, 2750));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "W", 2, 10, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "L", 2, 8, 2250));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "G", 2, 15, 1750));
                    break;

                case 13:
                    // Level 13 spans thirteen rows. Row 0 is all D and no row holds more than one
                    // X; rows 4 and 8 hold none.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "D", "D", "D", "D"};
                    level.Rows[1] = new string[]
                    {"X", "G", "C", "D", "D"};
                    level.Rows[2] = new string[]
                    {"D", "X", "D", "R", "D"};
                    level.Rows[3] = new string[]
                    {"D", "D", "X", "C", "G"};
                    level.Rows[4] = new string[]
                    {"S", "G", "D", "D", "D"};
                    level.Rows[5] = new string[]
                    {"D", "D", "G", "D", "X"};
                    level.Rows[6] = new string[]
                    {"C", "D", "C", "X", "D"};
                    level.Rows[7] = new string[]
                    {"D", "R", "X", "D", "D"};
                    level.Rows[8] = new string[]
                    {"D", "G", "D", "C", "D"};
                    level.Rows[9] = new string[]
                    {"X", "D", "G", "S", "G"};
                    level.Rows[10] = new string[]
                    {"D", "X", "D", "G", "D"};
                    level.Rows[11] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[12] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Eighteen entries over eleven waves, totalling 132. From wave 5 on each wave
                    // is a pair of the same kind in group 1 and group 2; for example wave 8 sends
                    // 8 G at 1750 in group 1 and 8 G at 2000 in group 2.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "E", 1, 2, 7000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "G", 1, 6, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "F", 1, 8, 1800));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "F", 1, 10, 1700));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "W", 1, 5, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "W", 2, 5, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "L", 1, 7, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "L", 2, 4, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "W", 1, 6, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "W", 2, 8, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "G", 1, 8, 1750));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "G", 2, 8, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "L", 1, 10, 1750));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "L", 2, 10, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "G", 1, 10, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "G", 2, 10, 1750));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "F", 1, 5, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "F", 2, 10, 2000));
                    break;

                case 14:
                    // Level 14 has fourteen rows, twelve above the B pair. X forms alternating
                    // three-row bands: columns 1 and 3 on rows 0 to 2 and 6 to 8, columns 0 and 4
                    // on rows 3 to 5 and 9 to 11.
                    level = new LevelDefinition(levelNumber);
                    level.Rows[0] = new string[]
                    {"D", "X", "D", "X", "D"};
                    level.Rows[1] = new string[]
                    {"D", "X", "G", "X", "D"};
                    level.Rows[2] = new string[]
                    {"D", "X", "G", "X", "D"};
                    level.Rows[3] = new string[]
                    {"X", "C", "D", "R", "X"};
                    level.Rows[4] = new string[]
                    {"X", "G", "X", "G", "X"};
                    level.Rows[5] = new string[]
                    {"X", "C", "D", "C", "X"};
                    level.Rows[6] = new string[]
                    {"D", "X", "G", "X", "D"};
                    level.Rows[7] = new string[]
                    {"D", "X", "G", "X", "D"};
                    level.Rows[8] = new string[]
                    {"D", "X", "C", "X", "D"};
                    level.Rows[9] = new string[]
                    {"X", "R", "D", "C", "X"};
                    level.Rows[10] = new string[]
                    {"X", "S", "X", "G", "X"};
                    level.Rows[11] = new string[]
                    {"X", "G", "S", "D", "X"};
                    level.Rows[12] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[13] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Twelve single-entry waves totalling 6+5+8+5+7+5+7+6+8+5+7+8 = 77. Only waves
                    // 1 to 3 use group 1.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "W", 1, 6, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "F", 1, 5, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "F", 1, 8, 2500));
                    // Group 2 begins here at wave 4 and holds through wave 12, which ends the
                    // stage with 8 E at 4500.
                    level.EnemySpawns.Add(new EnemySpawnData(4, "W", 2, 5, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "W", 2, 7, 2250));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "G", 2, 5, 2750));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "G", 2, 7, 2750));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "L", 2, 6, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "L", 2, 8, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "F", 2, 5, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "F", 2, 7, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "E", 2, 8, 4500));
                    break;

                case 15:
                    // Level 15 is short again, nine rows with seven above the B pair. Its only X
                    // cells are in row 6, every column except 2.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "D", "D", "D", "S"};
                    level.Rows[1] = new string[]
                    {"D", "G", "G", "D", "D"};
                    level.Rows[2] = new string[]
                    {"D", "C", "D", "D", "D"};
                    level.Rows[3] = new string[]
                    {"D", "G", "R", "C", "D"};
                    level.Rows[4] = new string[]
                    {"D", "D", "D", "D", "G"};
                    level.Rows[5] = new string[]
                    {"S", "D", "C", "G", "D"};
                    level.Rows[6] = new string[]
                    {"X", "X", "G", "X", "X"};
                    level.Rows[7] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[8] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Waves 1 to 6 each send a single W at 1000. They are written as six entries
                    // with count 1 rather than one entry with count 6, so each lone enemy gets its
                    // own wave number.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "W", 1, 1, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "W", 1, 1, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "W", 1, 1, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "W", 1, 1, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "W", 1, 1, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "W", 1, 1, 1000));
                    // Wave 7 holds eleven entries: W, G, L, F and E once in group 1 and once in
                    // group 2, each count 10, followed by U. The stage total is 6 + 100 + 5 = 111.
                    level.EnemySpawns.Add(new EnemySpawnData(7, "W", 1, 10, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "G", 1, 10, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "L", 1, 10, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "F", 1, 10, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "E", 1, 10, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "W", 2, 10, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "G", 2, 10, 3500));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "L", 2, 10, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "F", 2, 10, 3500));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "E", 2, 10, 5000));
                    // First appearance of U as an enemy kind anywhere in the list: 5 of them at
                    // 6000 in group 1.
                    level.EnemySpawns.Add(new EnemySpawnData(7, "U", 1, 5, 6000));
                    break;

                case 16:
                    // Level 16 has thirteen rows. Rows 3 and 7 each carry X in columns 1 to 3, and
                    // those six cells are the only X in the grid.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "S", "D", "C", "D"};
                    level.Rows[1] = new string[]
                    {"D", "G", "D", "D", "D"};
                    level.Rows[2] = new string[]
                    {"C", "D", "D", "D", "C"};
                    level.Rows[3] = new string[]
                    {"G", "X", "X", "X", "R"};
                    level.Rows[4] = new string[]
                    {"D", "C", "D", "S", "D"};
                    level.Rows[5] = new string[]
                    {"D", "D", "G", "D", "D"};
                    level.Rows[6] = new string[]
                    {"D", "R", "D", "D", "D"};
                    level.Rows[7] = new string[]
                    {"G", "X", "X", "X", "C"};
                    level.Rows[8] = new string[]
                    {"D", "S", "C", "D", "D"};
                    level.Rows[9] = new string[]
                    {"D", "D", "D", "D", "G"};
                    level.Rows[10] = new string[]
                    {"D", "G", "D", "D", "D"};
                    level.Rows[11] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[12] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Eleven single-entry waves totalling 4+3+7+10+1+8+9+10+8+10+8 = 78. Wave 5 is
                    // one E at 5000, a one-enemy wave between the larger group 1 batches and the
                    // group 2 waves from 6 onward.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "G", 1, 4, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "E", 1, 3, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "F", 1, 7, 1750));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "L", 1, 10, 1400));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "E", 1, 1, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "W", 2, 8, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "G", 2, 9, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "L", 2, 10, 2250));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "F", 2, 8, 2250));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "F", 2, 10, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "E", 2, 8, 3000));
                    break;

                case 17:
                    // Level 17 has thirteen rows. Column 2 is X on every row from 1 to 10, so row
                    // 0 is the only playable row whose middle cell is not X.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "G", "D", "G", "D"};
                    level.Rows[1] = new string[]
                    {"C", "D", "X", "D", "S"};
                    level.Rows[2] = new string[]
                    {"D", "G", "X", "C", "G"};
                    level.Rows[3] = new string[]
                    {"G", "D", "X", "G", "L"};
                    level.Rows[4] = new string[]
                    {"D", "C", "X", "D", "R"};
                    level.Rows[5] = new string[]
                    {"L", "G", "X", "C", "D"};
                    level.Rows[6] = new string[]
                    {"C", "D", "X", "S", "G"};
                    level.Rows[7] = new string[]
                    {"D", "G", "X", "L", "D"};
                    level.Rows[8] = new string[]
                    {"C", "D", "X", "R", "C"};
                    level.Rows[9] = new string[]
                    {"D", "L", "X", "D", "G"};
                    level.Rows[10] = new string[]
                    {"G", "D", "X", "C", "S"};
                    level.Rows[11] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[12] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Twelve entries over eleven waves, totalling 3+8+8+8+6+8+9+10+12+10+7+7 = 96.
                    // Waves 1 to 5 are group 1 and waves 6 to 11 group 2; wave 11 pairs 7 F at
                    // 2750 with 7 L at 2500.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "L", 1, 3, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "W", 1, 8, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "G", 1, 8, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "F", 1, 8, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "E", 1, 6, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "W", 2, 8, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "G", 2, 9, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "W", 2, 10, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "G", 2, 12, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "L", 2, 10, 1600));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "F", 2, 7, 2750));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "L", 2, 7, 2500));
                    break;

                case 18:
                    // Level 18 spans fourteen rows, and every playable row from 0 to 11 holds at
                    // least one X, with two X on rows 3, 4, 6, 7, 9 and 10.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"X", "D", "D", "D", "S"};
                    level.Rows[1] = new string[]
                    {"D", "X", "C", "D", "D"};
                    level.Rows[2] = new string[]
                    {"D", "D", "X", "G", "D"};
                    level.Rows[3] = new string[]
                    {"D", "X", "D", "C", "X"};
                    level.Rows[4] = new string[]
                    {"X", "R", "G", "X", "D"};
                    level.Rows[5] = new string[]
                    {"D", "C", "X", "D", "D"};
                    level.Rows[6] = new string[]
                    {"X", "G", "D", "X", "D"};
                    level.Rows[7] = new string[]
                    {"D", "X", "C", "D", "X"};
                    level.Rows[8] = new string[]
                    {"D", "D", "X", "G", "D"};
                    level.Rows[9] = new string[]
                    {"D", "X", "C", "R", "X"};
                    level.Rows[10] = new string[]
                    {"X", "G", "D", "X", "D"};
                    level.Rows[11] = new string[]
                    {"S", "D", "X", "D", "D"};
                    level.Rows[12] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[13] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Every wave has exactly two entries and the second is always L, giving 24
                    // entries over twelve waves and 129 enemies. Waves 1 to 6 are group 1 and 7 to
                    // 12 group 2, and in each half the L counts climb 3, 4, 5, 6, 7, 8.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "W", 1, 5, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(1, "L", 1, 3, 3500));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "F", 1, 3, 3500));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "L", 1, 4, 2750));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "G", 1, 5, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "L", 1, 5, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "F", 1, 5, 2250));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "L", 1, 6, 2250));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "E", 1, 4, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "L", 1, 7, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "F", 1, 8, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "L", 1, 8, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "W", 2, 5, 2750));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "L", 2, 3, 3500));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "W", 2, 5, 2250));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "L", 2, 4, 3500));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "G", 2, 5, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "L", 2, 5, 3500));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "G", 2, 6, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "L", 2, 6, 3500));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "F", 2, 5, 2750));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "L", 2, 7, 3500));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "E", 2, 7, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "L", 2, 8, 3500));
                    break;

                case 19:
                    // Level 19 has fourteen rows. Row 3 is X everywhere except R in column 2, and
                    // row 4 ends in two X, so these two rows have four non-X cells between them.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "G", "D", "D", "D"};
                    level.Rows[1] = new string[]
                    {"D", "D", "D", "C", "D"};
                    level.Rows[2] = new string[]
                    {"X", "X", "G", "D", "S"};
                    level.Rows[3] = new string[]
                    {"X", "X", "R", "X", "X"};
                    level.Rows[4] = new string[]
                    {"D", "D", "C", "X", "X"};
                    level.Rows[5] = new string[]
                    {"D", "G", "D", "D", "D"};
                    level.Rows[6] = new string[]
                    {"C", "X", "X", "D", "G"};
                    level.Rows[7] = new string[]
                    {"G", "X", "X", "C", "X"};
                    level.Rows[8] = new string[]
                    {"D", "D", "R", "D", "X"};
                    level.Rows[9] = new string[]
                    {"X", "D", "G", "G", "D"};
                    level.Rows[10] = new string[]
                    {"X", "C", "X", "X", "D"};
                    level.Rows[11] = new string[]
                    {"S", "D", "X", "X", "C"};
                    level.Rows[12] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[13] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Every entry is G: sixteen entries over twelve waves, totalling 108. Group 1
                    // counts rise 3, 5, 6, 10, 14, 18 as the interval falls 3000, 2500, 2000,
                    // 1500, 1300, 1100; group 2 then restarts small at 3 with 4000.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "G", 1, 3, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "G", 1, 5, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "G", 1, 6, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "G", 1, 10, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "G", 1, 14, 1300));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "G", 1, 18, 1100));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "G", 2, 3, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "G", 2, 4, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "G", 2, 6, 3500));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "G", 2, 8, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "G", 2, 10, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "G", 2, 6, 1250));
                    // Wave 12 alternates short and long intervals: 6 at 1250 and 1 at 8500, the
                    // same two entries again, then 7 at 1250. The repeated pair consists of
                    // separate Add calls with equal arguments, so deleting one copy changes the
                    // wave.
                    level.EnemySpawns.Add(new EnemySpawnData(12, "G", 2, 1, 8500));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "G", 2, 6, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "G", 2, 1, 8500));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "G", 2, 7, 1250));
                    break;

                case 20:
                    // Level 20 has thirteen rows and no X cells. C appears eleven times, more than
                    // any letter other than D, including three in a row across row 1.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "D", "D", "D", "D"};
                    level.Rows[1] = new string[]
                    {"D", "C", "C", "C", "D"};
                    level.Rows[2] = new string[]
                    {"G", "L", "D", "D", "S"};
                    level.Rows[3] = new string[]
                    {"D", "D", "D", "C", "D"};
                    level.Rows[4] = new string[]
                    {"R", "D", "C", "D", "D"};
                    level.Rows[5] = new string[]
                    {"D", "D", "D", "L", "G"};
                    level.Rows[6] = new string[]
                    {"C", "S", "D", "D", "D"};
                    level.Rows[7] = new string[]
                    {"D", "D", "C", "D", "D"};
                    level.Rows[8] = new string[]
                    {"G", "L", "D", "D", "C"};
                    level.Rows[9] = new string[]
                    {"D", "D", "R", "C", "D"};
                    level.Rows[10] = new string[]
                    {"C", "D", "C", "D", "S"};
                    level.Rows[11] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[12] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Eleven single-entry waves totalling 51, drawing only on E, W and U. E comes
                    // in counts of 1 to 4 while W comes in 12s and 8s.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "E", 1, 1, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "E", 1, 2, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "E", 1, 3, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "W", 1, 12, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "E", 2, 1, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "E", 2, 2, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "W", 2, 8, 2750));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "E", 2, 3, 1750));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "E", 2, 4, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "W", 2, 12, 2000));
                    // The stage closes with 3 U at 5000 in wave 11, the second stage to use U
                    // after level 15.
                    level.EnemySpawns.Add(new EnemySpawnData(11, "U", 1, 3, 5000));
                    break;

                case 21:
                    // Level 21 has fourteen rows. The upper five rows use uppercase X, while rows
                    // 5 to 11 use lowercase x instead.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "D", "D", "G", "C"};
                    level.Rows[1] = new string[]
                    {"D", "D", "X", "D", "C"};
                    level.Rows[2] = new string[]
                    {"S", "R", "D", "G", "D"};
                    level.Rows[3] = new string[]
                    {"D", "C", "X", "D", "D"};
                    level.Rows[4] = new string[]
                    {"S", "D", "G", "D", "D"};
                    // These are lowercase x, which Utils.GetTileType upper-cases, so they are rock
                    // as X is. Row 5 holds x in every column except 2, where C sits.
                    level.Rows[5] = new string[]
                    {"x", "x", "C", "x", "x"};
                    // Rows 6 to 11 keep x in columns 1 and 3, leaving columns 0, 2 and 4 as three
                    // separate vertical runs of D, G and C down to the B pair.
                    level.Rows[6] = new string[]
                    {"D", "x", "D", "x", "D"};
                    level.Rows[7] = new string[]
                    {"D", "x", "G", "x", "D"};
                    level.Rows[8] = new string[]
                    {"D", "x", "C", "x", "D"};
                    level.Rows[9] = new string[]
                    {"D", "x", "D", "x", "D"};
                    level.Rows[10] = new string[]
                    {"D", "x", "G", "x", "D"};
                    level.Rows[11] = new string[]
                    {"D", "x", "D", "x", "D"};
                    level.Rows[12] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[13] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Twelve single-entry waves totalling 4+5+3+7+10+7+10+8+10+15+12+12 = 103.
                    // Group 2 begins at wave 5 and the counts peak at 15 L with 1750 in wave 10.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "L", 1, 4, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "G", 1, 5, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "E", 1, 3, 3500));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "F", 1, 7, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "W", 2, 10, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "G", 2, 7, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "L", 2, 10, 2750));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "F", 2, 8, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "G", 2, 10, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "L", 2, 15, 1750));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "F", 2, 12, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "E", 2, 12, 1750));
                    break;

                case 22:
                    // Level 22 spans fourteen rows and holds only four X cells, one each in rows
                    // 2, 6, 8 and 11.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "D", "D", "D", "D"};
                    level.Rows[1] = new string[]
                    {"D", "D", "C", "D", "G"};
                    level.Rows[2] = new string[]
                    {"G", "X", "D", "G", "D"};
                    level.Rows[3] = new string[]
                    {"R", "D", "S", "D", "D"};
                    level.Rows[4] = new string[]
                    {"L", "D", "D", "G", "D"};
                    level.Rows[5] = new string[]
                    {"D", "D", "C", "D", "D"};
                    level.Rows[6] = new string[]
                    {"D", "C", "D", "X", "S"};
                    level.Rows[7] = new string[]
                    {"D", "D", "D", "G", "D"};
                    level.Rows[8] = new string[]
                    {"X", "D", "D", "D", "L"};
                    level.Rows[9] = new string[]
                    {"S", "D", "G", "D", "D"};
                    level.Rows[10] = new string[]
                    {"D", "D", "C", "D", "R"};
                    level.Rows[11] = new string[]
                    {"D", "G", "X", "G", "D"};
                    level.Rows[12] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[13] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Nineteen entries over twelve waves, totalling 138, using only W and G. Waves
                    // 3, 6 and 9 each pair the two kinds.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "W", 1, 6, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "W", 1, 10, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "W", 1, 8, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "G", 1, 5, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "G", 1, 8, 1600));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "G", 1, 10, 1400));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "G", 1, 6, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "W", 2, 5, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "W", 2, 8, 1800));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "W", 2, 10, 1800));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "W", 2, 7, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "G", 2, 5, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "G", 2, 10, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "G", 2, 12, 1200));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "W", 1, 10, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "W", 1, 1, 7500));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "W", 2, 10, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "W", 2, 1, 7500));
                    // First use of group 3 in the list. Wave 12 sends W across all three groups in
                    // five entries, with a single W at 7500 placed after each of the group 1 and
                    // group 2 batches.
                    level.EnemySpawns.Add(new EnemySpawnData(12, "W", 3, 6, 2000));
                    break;

                case 23:
                    // Level 23 has fifteen rows, thirteen above the B pair. Rows 1 and 5 carry X
                    // in columns 1 to 3, and rows 3 and 7 in every column except 2.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "G", "D", "D", "C"};
                    level.Rows[1] = new string[]
                    {"C", "X", "X", "X", "G"};
                    level.Rows[2] = new string[]
                    {"D", "C", "G", "C", "D"};
                    level.Rows[3] = new string[]
                    {"X", "X", "D", "X", "X"};
                    level.Rows[4] = new string[]
                    {"G", "D", "G", "D", "C"};
                    level.Rows[5] = new string[]
                    {"R", "X", "X", "X", "S"};
                    level.Rows[6] = new string[]
                    {"D", "C", "G", "D", "G"};
                    level.Rows[7] = new string[]
                    {"X", "X", "C", "X", "X"};
                    level.Rows[8] = new string[]
                    {"X", "D", "G", "D", "X"};
                    level.Rows[9] = new string[]
                    {"X", "D", "X", "D", "X"};
                    level.Rows[10] = new string[]
                    {"D", "C", "D", "C", "D"};
                    level.Rows[11] = new string[]
                    {"G", "X", "G", "X", "G"};
                    level.Rows[12] = new string[]
                    {"G", "X", "R", "X", "S"};
                    level.Rows[13] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[14] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Fourteen entries over thirteen waves, totalling
                    // 5+7+4+10+8+8+10+9+8+10+5+7+9+9 = 109. Group 2 starts at wave 5.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "F", 1, 5, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "G", 1, 7, 2250));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "E", 1, 4, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "L", 1, 10, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "W", 2, 8, 1750));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "G", 2, 8, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "L", 2, 10, 1600));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "F", 2, 9, 2250));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "E", 2, 8, 1750));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "E", 2, 10, 1750));
                    // Group 3 W arrives in waves 11, 12 and 13 with counts 5, 7 and 9, all at
                    // 2500; wave 13 also adds 9 L from group 2 at the same interval.
                    level.EnemySpawns.Add(new EnemySpawnData(11, "W", 3, 5, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "W", 3, 7, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "W", 3, 9, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "L", 2, 9, 2500));
                    break;

                case 24:
                    // Level 24 also has fifteen rows. Rows 3, 5, 6, 8, 10 and 12 each hold one
                    // pair of adjacent X cells, at varying positions.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "G", "D", "G", "D"};
                    level.Rows[1] = new string[]
                    {"D", "D", "D", "C", "D"};
                    level.Rows[2] = new string[]
                    {"D", "D", "R", "D", "D"};
                    level.Rows[3] = new string[]
                    {"C", "X", "X", "D", "D"};
                    level.Rows[4] = new string[]
                    {"D", "D", "G", "D", "D"};
                    level.Rows[5] = new string[]
                    {"X", "X", "D", "D", "G"};
                    level.Rows[6] = new string[]
                    {"S", "D", "C", "X", "X"};
                    level.Rows[7] = new string[]
                    {"G", "D", "D", "G", "D"};
                    level.Rows[8] = new string[]
                    {"D", "C", "X", "X", "R"};
                    level.Rows[9] = new string[]
                    {"D", "D", "D", "G", "D"};
                    level.Rows[10] = new string[]
                    {"X", "X", "G", "D", "D"};
                    level.Rows[11] = new string[]
                    {"D", "C", "D", "S", "G"};
                    level.Rows[12] = new string[]
                    {"D", "D", "C", "X", "X"};
                    level.Rows[13] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[14] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Thirteen single-entry waves totalling 5+7+8+5+6+10+6+10+10+10+12+9+10 = 108.
                    // Groups run 1 for waves 1 to 4, 2 for waves 5 to 11 and 3 for waves 12 and
                    // 13; the opening 5 W at 1250 has a shorter interval than the later group 1
                    // entries.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "W", 1, 5, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "G", 1, 7, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "F", 1, 8, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "E", 1, 5, 1750));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "G", 2, 6, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "W", 2, 10, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "E", 2, 6, 1750));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "G", 2, 10, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "F", 2, 10, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "E", 2, 10, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "L", 2, 12, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "W", 3, 9, 2250));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "L", 3, 10, 4000));
                    break;

                case 25:
                    // Level 25 writes seventeen rows, fifteen above the B pair. Column 1 is X from
                    // row 0 to row 8 and column 3 is X on every playable row except 4 and 6.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "X", "D", "X", "D"};
                    level.Rows[1] = new string[]
                    {"D", "X", "G", "X", "D"};
                    level.Rows[2] = new string[]
                    {"D", "X", "C", "X", "D"};
                    level.Rows[3] = new string[]
                    {"L", "X", "G", "X", "X"};
                    level.Rows[4] = new string[]
                    {"D", "X", "C", "D", "R"};
                    level.Rows[5] = new string[]
                    {"D", "X", "S", "X", "G"};
                    level.Rows[6] = new string[]
                    {"D", "X", "G", "D", "C"};
                    level.Rows[7] = new string[]
                    {"D", "X", "C", "X", "X"};
                    level.Rows[8] = new string[]
                    {"X", "X", "G", "X", "D"};
                    level.Rows[9] = new string[]
                    {"D", "G", "D", "X", "D"};
                    level.Rows[10] = new string[]
                    {"S", "X", "G", "X", "D"};
                    level.Rows[11] = new string[]
                    {"G", "D", "C", "X", "L"};
                    level.Rows[12] = new string[]
                    {"X", "X", "R", "X", "D"};
                    level.Rows[13] = new string[]
                    {"D", "X", "G", "X", "D"};
                    level.Rows[14] = new string[]
                    {"D", "X", "D", "X", "D"};
                    // Rows[15] and Rows[16] close the grid; the B pair always takes the two
                    // highest indices written in a case, here 15 and 16.
                    level.Rows[15] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[16] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Sixteen entries over fifteen waves, totalling 110. The stage opens with 3 E
                    // at 8000, longer than any earlier stage's first interval, and group 2 begins
                    // as early as wave 3.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "E", 1, 3, 8000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "W", 1, 8, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "G", 2, 3, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "G", 2, 5, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "L", 2, 6, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "L", 2, 7, 3500));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "F", 2, 6, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "F", 2, 8, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "E", 2, 6, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "E", 2, 8, 1750));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "W", 3, 6, 2250));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "W", 3, 8, 2250));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "L", 3, 8, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "L", 3, 10, 4000));
                    // Wave 15 combines 12 U at 5000 with 6 group 3 L at 4000; 12 is the largest U
                    // count up to this stage.
                    level.EnemySpawns.Add(new EnemySpawnData(15, "U", 1, 12, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(15, "L", 3, 6, 4000));
                    break;

                case 26:
                    // Level 26 has sixteen rows. Rows 3 to 5 carry X on the left, rows 8 to 10
                    // carry X in columns 2 to 4, and row 9 is X in every column but 0.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "D", "D", "D", "X"};
                    level.Rows[1] = new string[]
                    {"D", "G", "D", "D", "D"};
                    level.Rows[2] = new string[]
                    {"D", "D", "C", "D", "D"};
                    level.Rows[3] = new string[]
                    {"X", "X", "D", "D", "G"};
                    level.Rows[4] = new string[]
                    {"X", "X", "X", "D", "D"};
                    level.Rows[5] = new string[]
                    {"X", "X", "G", "C", "D"};
                    level.Rows[6] = new string[]
                    {"R", "D", "D", "S", "G"};
                    level.Rows[7] = new string[]
                    {"D", "D", "C", "D", "D"};
                    level.Rows[8] = new string[]
                    {"D", "G", "X", "X", "X"};
                    level.Rows[9] = new string[]
                    {"C", "X", "X", "X", "X"};
                    level.Rows[10] = new string[]
                    {"D", "G", "X", "X", "X"};
                    level.Rows[11] = new string[]
                    {"D", "C", "D", "D", "R"};
                    level.Rows[12] = new string[]
                    {"D", "D", "G", "S", "G"};
                    // Column 1 is lowercase x beside an uppercase X in column 0; Utils.GetTileType
                    // upper-cases both, so both are rock.
                    level.Rows[13] = new string[]
                    {"X", "x", "D", "D", "D"};
                    level.Rows[14] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[15] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Fourteen single-entry waves totalling 124. Group 3 first appears at wave 11
                    // with 6 W, waves 12 and 13 go back to group 2, and wave 14 ends with 10 G in
                    // group 3.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "W", 1, 7, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "F", 1, 5, 2750));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "G", 1, 8, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "E", 1, 5, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "L", 1, 12, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "G", 2, 10, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "W", 2, 10, 1300));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "E", 2, 8, 2750));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "F", 2, 8, 1800));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "L", 2, 10, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "W", 3, 6, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "F", 2, 10, 1300));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "G", 2, 15, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "G", 3, 10, 3500));
                    break;

                case 27:
                    // Level 27 has fifteen rows with a four-row pattern: columns 1 and 3 are X on
                    // rows 1 to 3, 5 to 7 and 9 to 11, rows 4 and 8 put G there, and rows 0 and 12
                    // are all D.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "D", "D", "D", "D"};
                    level.Rows[1] = new string[]
                    {"G", "X", "G", "X", "G"};
                    level.Rows[2] = new string[]
                    {"S", "X", "G", "X", "R"};
                    level.Rows[3] = new string[]
                    {"C", "X", "C", "X", "C"};
                    level.Rows[4] = new string[]
                    {"D", "G", "D", "G", "D"};
                    level.Rows[5] = new string[]
                    {"G", "X", "G", "X", "G"};
                    level.Rows[6] = new string[]
                    {"R", "X", "S", "X", "G"};
                    level.Rows[7] = new string[]
                    {"C", "X", "C", "X", "C"};
                    level.Rows[8] = new string[]
                    {"D", "G", "D", "G", "D"};
                    level.Rows[9] = new string[]
                    {"G", "X", "G", "X", "G"};
                    level.Rows[10] = new string[]
                    {"G", "X", "R", "X", "S"};
                    level.Rows[11] = new string[]
                    {"C", "X", "C", "X", "C"};
                    level.Rows[12] = new string[]
                    {"D", "D", "D", "D", "D"};
                    level.Rows[13] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[14] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Fourteen entries over thirteen waves, totalling 81, the smallest stage total
                    // since level 20. Wave 13 sends 5 G and 5 L from group 3, both at 5000.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "G", 1, 3, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "E", 1, 2, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "F", 1, 7, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "L", 1, 7, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "W", 2, 8, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "E", 2, 2, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "F", 2, 6, 3500));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "G", 2, 9, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "L", 2, 9, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "W", 3, 6, 3500));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "G", 3, 5, 3500));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "L", 3, 7, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "G", 3, 5, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "L", 3, 5, 5000));
                    break;

                case 28:
                    // Level 28 has fifteen rows. L fills columns 1 and 3 of rows 0 and 1 and the
                    // outer columns of row 2, and the only X cells are in rows 3 to 5.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "L", "D", "L", "D"};
                    level.Rows[1] = new string[]
                    {"D", "L", "G", "L", "D"};
                    level.Rows[2] = new string[]
                    {"L", "D", "G", "D", "L"};
                    level.Rows[3] = new string[]
                    {"D", "G", "X", "G", "D"};
                    level.Rows[4] = new string[]
                    {"C", "X", "D", "X", "C"};
                    level.Rows[5] = new string[]
                    {"D", "G", "X", "G", "D"};
                    level.Rows[6] = new string[]
                    {"D", "D", "G", "D", "D"};
                    level.Rows[7] = new string[]
                    {"D", "S", "D", "D", "C"};
                    level.Rows[8] = new string[]
                    {"D", "D", "D", "R", "D"};
                    level.Rows[9] = new string[]
                    {"C", "D", "G", "D", "D"};
                    level.Rows[10] = new string[]
                    {"R", "D", "D", "D", "D"};
                    level.Rows[11] = new string[]
                    {"D", "G", "D", "S", "D"};
                    level.Rows[12] = new string[]
                    {"D", "D", "C", "D", "D"};
                    level.Rows[13] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[14] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Thirteen single-entry waves totalling 5+5+8+6+7+9+10+7+8+7+10+10+10 = 102.
                    // The group steps from 1 to 2 at wave 5 and to 3 at wave 10, and the last
                    // three intervals are 3500, 2500 and 4000.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "W", 1, 5, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "G", 1, 5, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "F", 1, 8, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "E", 1, 6, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "W", 2, 7, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "G", 2, 9, 3500));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "L", 2, 10, 1800));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "F", 2, 7, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "E", 2, 8, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "W", 3, 7, 3500));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "L", 3, 10, 3500));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "G", 3, 10, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "F", 3, 10, 4000));
                    break;

                case 29:
                    // Level 29 has fifteen rows. Every odd row from 1 to 11 has X in columns 1 and
                    // 3, and L sits in rows 4, 5, 7, 9 and 11.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "D", "D", "C", "D"};
                    level.Rows[1] = new string[]
                    {"R", "X", "G", "X", "C"};
                    level.Rows[2] = new string[]
                    {"D", "D", "D", "G", "D"};
                    level.Rows[3] = new string[]
                    {"C", "X", "C", "X", "G"};
                    level.Rows[4] = new string[]
                    {"D", "L", "D", "C", "D"};
                    level.Rows[5] = new string[]
                    {"G", "X", "L", "X", "D"};
                    level.Rows[6] = new string[]
                    {"D", "C", "D", "G", "D"};
                    level.Rows[7] = new string[]
                    {"G", "X", "S", "X", "L"};
                    level.Rows[8] = new string[]
                    {"D", "C", "D", "C", "D"};
                    level.Rows[9] = new string[]
                    {"L", "X", "G", "X", "S"};
                    level.Rows[10] = new string[]
                    {"D", "C", "D", "G", "D"};
                    level.Rows[11] = new string[]
                    {"R", "X", "G", "X", "L"};
                    level.Rows[12] = new string[]
                    {"D", "G", "D", "S", "D"};
                    level.Rows[13] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[14] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Thirteen single-entry waves totalling 101. Wave 5 is 3 group 2 E at 5000,
                    // and the final wave sends 9 group 3 F at 4500.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "F", 1, 4, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "G", 1, 6, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "L", 1, 9, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "E", 1, 8, 2250));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "E", 2, 3, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "W", 2, 10, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "G", 2, 6, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "L", 2, 8, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "E", 2, 10, 2750));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "W", 3, 8, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "L", 3, 10, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "G", 3, 10, 2250));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "F", 3, 9, 4500));
                    break;

                case 30:
                    // Level 30 writes eighteen rows, sixteen above the B pair. Row 9 has X in
                    // columns 1 to 3 between R and S.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"X", "D", "D", "D", "X"};
                    level.Rows[1] = new string[]
                    {"D", "D", "G", "D", "D"};
                    level.Rows[2] = new string[]
                    {"G", "C", "X", "D", "C"};
                    level.Rows[3] = new string[]
                    {"S", "X", "D", "X", "G"};
                    level.Rows[4] = new string[]
                    {"G", "D", "X", "R", "G"};
                    level.Rows[5] = new string[]
                    {"X", "D", "G", "D", "X"};
                    level.Rows[6] = new string[]
                    {"D", "X", "C", "X", "D"};
                    level.Rows[7] = new string[]
                    {"X", "D", "G", "D", "X"};
                    level.Rows[8] = new string[]
                    {"G", "C", "D", "D", "G"};
                    level.Rows[9] = new string[]
                    {"R", "X", "X", "X", "S"};
                    level.Rows[10] = new string[]
                    {"D", "C", "G", "D", "D"};
                    level.Rows[11] = new string[]
                    {"X", "S", "D", "G", "X"};
                    level.Rows[12] = new string[]
                    {"D", "D", "X", "D", "C"};
                    level.Rows[13] = new string[]
                    {"G", "X", "D", "X", "C"};
                    level.Rows[14] = new string[]
                    {"D", "G", "X", "G", "D"};
                    level.Rows[15] = new string[]
                    {"S", "D", "C", "D", "R"};
                    // Rows[16] and Rows[17] are the B pair; every index up to 17 must be written
                    // for the grid to run without a gap.
                    level.Rows[16] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[17] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Nineteen entries over sixteen waves, totalling 150. Wave 8 sends 15 G at
                    // 1500, the largest single batch in this stage.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "E", 1, 3, 6000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "W", 1, 8, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "G", 1, 8, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "F", 1, 10, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "W", 2, 8, 1800));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "L", 2, 9, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "F", 2, 7, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "G", 2, 15, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "E", 2, 8, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "W", 3, 10, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "L", 3, 8, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "F", 3, 6, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "G", 3, 10, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "L", 3, 10, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(15, "F", 3, 10, 3000));
                    // Wave 16 holds four group 3 entries of count 5, alternating E and L; the E
                    // intervals are 7500 then 6000 and the L intervals 3000 then 2500.
                    level.EnemySpawns.Add(new EnemySpawnData(16, "E", 3, 5, 7500));
                    level.EnemySpawns.Add(new EnemySpawnData(16, "L", 3, 5, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(16, "E", 3, 5, 6000));
                    level.EnemySpawns.Add(new EnemySpawnData(16, "L", 3, 5, 2500));
                    break;

                case 31:
                    // Level 31 is a short stage of nine rows. Row 3 is S, then X in columns 1 to
                    // 3, then R, and rows 5 and 6 are X in columns 0, 2 and 4.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "X", "D", "X", "D"};
                    level.Rows[1] = new string[]
                    {"C", "G", "C", "G", "D"};
                    level.Rows[2] = new string[]
                    {"G", "S", "X", "G", "C"};
                    level.Rows[3] = new string[]
                    {"S", "X", "X", "X", "R"};
                    level.Rows[4] = new string[]
                    {"G", "C", "G", "C", "G"};
                    level.Rows[5] = new string[]
                    {"X", "G", "X", "G", "X"};
                    level.Rows[6] = new string[]
                    {"X", "C", "X", "C", "X"};
                    level.Rows[7] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[8] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Waves 1 to 6 are E only: counts 2, 3 and 6 in group 1 at 8000, 5000 and
                    // 3000, then 2, 3 and 5 in group 2 at 6000, 4000 and 2500.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "E", 1, 2, 8000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "E", 1, 3, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "E", 1, 6, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "E", 2, 2, 6000));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "E", 2, 3, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "E", 2, 5, 2500));
                    // Wave 7 holds nine group 3 entries, with E in counts 2 to 6 alternating with
                    // W, G, L and F. Its 13000 interval exceeds every earlier interval in the
                    // list. The stage totals 61 enemies.
                    level.EnemySpawns.Add(new EnemySpawnData(7, "E", 3, 2, 13000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "W", 3, 5, 9000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "E", 3, 3, 9000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "G", 3, 5, 7000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "E", 3, 4, 8000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "L", 3, 5, 6000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "E", 3, 5, 6500));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "F", 3, 5, 4500));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "E", 3, 6, 4000));
                    break;

                case 32:
                    // Level 32 has sixteen rows. Every fourth row, rows 1, 5, 9 and 13, has X in
                    // columns 1 to 3, and column 1 is also X on rows 6, 7, 8 and 11.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "D", "D", "D", "D"};
                    level.Rows[1] = new string[]
                    {"G", "X", "X", "X", "G"};
                    level.Rows[2] = new string[]
                    {"C", "S", "X", "G", "C"};
                    level.Rows[3] = new string[]
                    {"X", "C", "X", "C", "X"};
                    level.Rows[4] = new string[]
                    {"G", "D", "X", "D", "R"};
                    level.Rows[5] = new string[]
                    {"D", "X", "X", "X", "G"};
                    level.Rows[6] = new string[]
                    {"G", "X", "G", "D", "D"};
                    level.Rows[7] = new string[]
                    {"S", "X", "C", "X", "X"};
                    level.Rows[8] = new string[]
                    {"C", "X", "D", "G", "R"};
                    level.Rows[9] = new string[]
                    {"D", "X", "X", "X", "C"};
                    level.Rows[10] = new string[]
                    {"G", "C", "S", "X", "D"};
                    level.Rows[11] = new string[]
                    {"X", "X", "D", "X", "G"};
                    level.Rows[12] = new string[]
                    {"C", "G", "D", "X", "C"};
                    level.Rows[13] = new string[]
                    {"D", "X", "X", "X", "D"};
                    level.Rows[14] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[15] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Fourteen single-entry waves totalling 108. Group 3 starts at wave 10, and
                    // the last wave sends 13 L at 1650.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "F", 1, 5, 2750));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "G", 1, 8, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "E", 1, 5, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "L", 1, 12, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "W", 2, 8, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "G", 2, 7, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "L", 2, 10, 1750));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "F", 2, 7, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "E", 2, 10, 2750));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "W", 3, 6, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "F", 3, 5, 6000));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "E", 3, 4, 5500));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "G", 3, 8, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "L", 3, 13, 1650));
                    break;

                case 33:
                    // Level 33 has sixteen rows. Rows 0 and 1 are entirely D, and each row that
                    // holds X holds exactly one, in rows 2, 5, 8, 10 and 13.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "D", "D", "D", "D"};
                    level.Rows[1] = new string[]
                    {"D", "D", "D", "D", "D"};
                    level.Rows[2] = new string[]
                    {"D", "G", "D", "X", "G"};
                    level.Rows[3] = new string[]
                    {"C", "L", "D", "C", "D"};
                    level.Rows[4] = new string[]
                    {"R", "D", "D", "S", "D"};
                    level.Rows[5] = new string[]
                    {"X", "D", "G", "D", "D"};
                    level.Rows[6] = new string[]
                    {"C", "D", "D", "C", "L"};
                    level.Rows[7] = new string[]
                    {"D", "D", "G", "D", "R"};
                    level.Rows[8] = new string[]
                    {"S", "G", "X", "G", "D"};
                    level.Rows[9] = new string[]
                    {"D", "D", "C", "D", "D"};
                    level.Rows[10] = new string[]
                    {"D", "D", "D", "X", "D"};
                    level.Rows[11] = new string[]
                    {"G", "L", "G", "D", "D"};
                    level.Rows[12] = new string[]
                    {"D", "D", "C", "S", "D"};
                    level.Rows[13] = new string[]
                    {"X", "D", "D", "D", "D"};
                    level.Rows[14] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[15] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Fifteen entries over fourteen waves, totalling 121, with kinds limited to G,
                    // F and E. Wave 8's 10 G at 900 has the shortest interval.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "G", 1, 6, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "G", 1, 10, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "F", 1, 8, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "F", 1, 10, 1200));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "E", 1, 8, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "E", 2, 5, 6000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "G", 2, 10, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "G", 2, 10, 900));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "F", 2, 8, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "F", 2, 10, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "E", 2, 12, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "E", 3, 5, 6000));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "G", 3, 9, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "E", 3, 5, 6000));
                    // Wave 14 is the second of two entries sharing that number: 5 F beside 5 E,
                    // both group 3 at 6000.
                    level.EnemySpawns.Add(new EnemySpawnData(14, "F", 3, 5, 6000));
                    break;

                case 34:
                    // Level 34 has sixteen rows. Rows 5 to 8 keep X in columns 1 and 3, and rows 5
                    // and 8 are X in every column but 2.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "D", "D", "C", "D"};
                    level.Rows[1] = new string[]
                    {"D", "G", "D", "D", "D"};
                    level.Rows[2] = new string[]
                    {"G", "L", "D", "G", "D"};
                    level.Rows[3] = new string[]
                    {"D", "D", "C", "D", "D"};
                    level.Rows[4] = new string[]
                    {"D", "R", "D", "S", "D"};
                    level.Rows[5] = new string[]
                    {"X", "X", "G", "X", "X"};
                    level.Rows[6] = new string[]
                    {"D", "X", "D", "X", "D"};
                    level.Rows[7] = new string[]
                    {"D", "X", "C", "X", "D"};
                    level.Rows[8] = new string[]
                    {"X", "X", "G", "X", "X"};
                    level.Rows[9] = new string[]
                    {"G", "D", "D", "G", "D"};
                    level.Rows[10] = new string[]
                    {"D", "S", "C", "D", "D"};
                    level.Rows[11] = new string[]
                    {"D", "C", "D", "L", "C"};
                    level.Rows[12] = new string[]
                    {"D", "G", "D", "D", "R"};
                    level.Rows[13] = new string[]
                    {"S", "D", "D", "G", "D"};
                    level.Rows[14] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[15] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Fifteen entries over fourteen waves, totalling 121, the same total as level
                    // 33. Wave 5's 10 F at 900 has the shortest interval in the stage.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "W", 1, 7, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "G", 1, 8, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "L", 1, 8, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "E", 1, 7, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "F", 1, 10, 900));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "F", 2, 5, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "L", 2, 8, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "L", 2, 10, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "G", 2, 12, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "E", 2, 10, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "W", 3, 7, 3500));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "G", 3, 9, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "F", 3, 6, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "E", 3, 7, 7000));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "L", 3, 7, 7000));
                    break;

                case 35:
                    // Level 35 has seventeen rows in a checker of X: column 3 is X on every even
                    // row from 0 to 14, and column 1 on every odd row from 1 to 13.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "D", "D", "X", "D"};
                    level.Rows[1] = new string[]
                    {"G", "X", "G", "D", "C"};
                    level.Rows[2] = new string[]
                    {"C", "D", "D", "X", "R"};
                    level.Rows[3] = new string[]
                    {"C", "X", "G", "D", "D"};
                    level.Rows[4] = new string[]
                    {"D", "G", "D", "X", "C"};
                    level.Rows[5] = new string[]
                    {"D", "X", "D", "C", "D"};
                    level.Rows[6] = new string[]
                    {"G", "D", "G", "X", "D"};
                    level.Rows[7] = new string[]
                    {"S", "X", "D", "D", "C"};
                    level.Rows[8] = new string[]
                    {"D", "D", "C", "X", "D"};
                    level.Rows[9] = new string[]
                    {"G", "X", "G", "D", "D"};
                    level.Rows[10] = new string[]
                    {"D", "R", "D", "X", "S"};
                    level.Rows[11] = new string[]
                    {"C", "X", "D", "C", "D"};
                    level.Rows[12] = new string[]
                    {"D", "D", "G", "X", "D"};
                    level.Rows[13] = new string[]
                    {"D", "X", "D", "D", "G"};
                    level.Rows[14] = new string[]
                    {"G", "D", "D", "X", "D"};
                    level.Rows[15] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[16] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Seventeen entries over fifteen waves, totalling 114. Group 2 begins at wave
                    // 4 and group 3 at wave 10.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "G", 1, 7, 2750));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "F", 1, 6, 2250));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "E", 1, 5, 1400));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "W", 2, 7, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "E", 2, 5, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "G", 2, 8, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "L", 2, 10, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "E", 2, 9, 3500));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "F", 2, 10, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "W", 3, 7, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "E", 3, 4, 8000));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "L", 3, 8, 1750));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "G", 3, 8, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "F", 3, 8, 4000));
                    // Wave 15 is three U entries: 9 at 1500 and 1 at 10000 in group 1, then 2 at
                    // 9000 in group 2.
                    level.EnemySpawns.Add(new EnemySpawnData(15, "U", 1, 9, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(15, "U", 1, 1, 10000));
                    level.EnemySpawns.Add(new EnemySpawnData(15, "U", 2, 2, 9000));
                    break;

                case 36:
                    // Level 36 has seventeen rows. Rows 7 and 11 carry X in columns 1 to 4 and row
                    // 3 in columns 2 to 4, so each of those rows leaves only one or two other
                    // cells.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "X", "D", "C", "D"};
                    level.Rows[1] = new string[]
                    {"D", "X", "X", "G", "D"};
                    level.Rows[2] = new string[]
                    {"D", "D", "G", "D", "D"};
                    level.Rows[3] = new string[]
                    {"D", "D", "X", "X", "X"};
                    level.Rows[4] = new string[]
                    {"S", "C", "D", "D", "G"};
                    level.Rows[5] = new string[]
                    {"X", "X", "D", "R", "G"};
                    level.Rows[6] = new string[]
                    {"D", "C", "D", "D", "G"};
                    level.Rows[7] = new string[]
                    {"D", "X", "X", "X", "X"};
                    level.Rows[8] = new string[]
                    {"C", "D", "D", "G", "D"};
                    level.Rows[9] = new string[]
                    {"X", "D", "R", "D", "S"};
                    level.Rows[10] = new string[]
                    {"C", "D", "G", "D", "D"};
                    level.Rows[11] = new string[]
                    {"G", "X", "X", "X", "X"};
                    level.Rows[12] = new string[]
                    {"D", "D", "C", "D", "D"};
                    level.Rows[13] = new string[]
                    {"X", "X", "X", "G", "D"};
                    level.Rows[14] = new string[]
                    {"S", "D", "D", "D", "D"};
                    level.Rows[15] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[16] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Seventeen entries over fifteen waves, totalling 143. Groups move to 2 at
                    // wave 5 and to 3 at wave 10.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "L", 1, 5, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "W", 1, 10, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "F", 1, 8, 1200));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "E", 1, 10, 1200));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "W", 2, 12, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "G", 2, 6, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "F", 2, 6, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "L", 2, 10, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "E", 2, 6, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "W", 3, 10, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "G", 3, 6, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "G", 3, 8, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "E", 3, 6, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "F", 3, 10, 6000));
                    // Wave 15 repeats 10 group 3 L three times at intervals 1750, 1250 and 750.
                    // These entries differ only in interval, so nothing but the order of the Add
                    // calls separates them.
                    level.EnemySpawns.Add(new EnemySpawnData(15, "L", 3, 10, 1750));
                    level.EnemySpawns.Add(new EnemySpawnData(15, "L", 3, 10, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(15, "L", 3, 10, 750));
                    break;

                case 37:
                    // Level 37 has seventeen rows, and rows 9 to 13 repeat rows 2 to 6 cell for
                    // cell. Each row is its own array, so a change to one copy leaves the other as
                    // written.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "D", "D", "D", "D"};
                    level.Rows[1] = new string[]
                    {"C", "X", "D", "G", "D"};
                    level.Rows[2] = new string[]
                    {"D", "X", "C", "X", "D"};
                    level.Rows[3] = new string[]
                    {"R", "G", "D", "X", "C"};
                    level.Rows[4] = new string[]
                    {"X", "D", "D", "G", "D"};
                    level.Rows[5] = new string[]
                    {"X", "C", "X", "D", "S"};
                    level.Rows[6] = new string[]
                    {"G", "D", "X", "C", "X"};
                    level.Rows[7] = new string[]
                    {"D", "D", "G", "D", "X"};
                    level.Rows[8] = new string[]
                    {"C", "X", "D", "D", "G"};
                    level.Rows[9] = new string[]
                    {"D", "X", "C", "X", "D"};
                    level.Rows[10] = new string[]
                    {"R", "G", "D", "X", "C"};
                    level.Rows[11] = new string[]
                    {"X", "D", "D", "G", "D"};
                    level.Rows[12] = new string[]
                    {"X", "C", "X", "D", "S"};
                    level.Rows[13] = new string[]
                    {"G", "D", "X", "C", "X"};
                    level.Rows[14] = new string[]
                    {"S", "D", "G", "D", "X"};
                    level.Rows[15] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[16] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Every one of the fifteen waves includes at least one E entry; 25 entries
                    // total 127 enemies. Wave 4 has two E entries, 7 at 2000 in group 1 and 1 at
                    // 6000 in group 2.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "E", 1, 2, 6000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "E", 1, 4, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "E", 1, 6, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "E", 1, 7, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "E", 2, 1, 6000));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "E", 2, 2, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "E", 2, 3, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "W", 2, 8, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "E", 2, 4, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "L", 2, 8, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "E", 2, 4, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "G", 2, 8, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "E", 2, 5, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "F", 2, 5, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "E", 2, 7, 3000));
                    // Wave 10 pairs 7 group 2 E with a single group 3 E at 1000, the first group 3
                    // entry in this stage.
                    level.EnemySpawns.Add(new EnemySpawnData(10, "E", 3, 1, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "E", 3, 4, 6000));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "E", 3, 4, 6000));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "W", 3, 8, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "E", 3, 4, 6000));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "L", 3, 8, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "E", 3, 4, 6000));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "F", 3, 4, 6000));
                    level.EnemySpawns.Add(new EnemySpawnData(15, "E", 3, 7, 6000));
                    level.EnemySpawns.Add(new EnemySpawnData(15, "G", 3, 9, 1500));
                    break;

                case 38:
                    // Level 38 has seventeen rows, and X appears on fourteen of the fifteen
                    // playable rows; row 4 is the exception.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "G", "D", "X", "D"};
                    level.Rows[1] = new string[]
                    {"G", "D", "X", "X", "X"};
                    level.Rows[2] = new string[]
                    {"C", "D", "C", "D", "X"};
                    level.Rows[3] = new string[]
                    {"C", "X", "X", "G", "X"};
                    level.Rows[4] = new string[]
                    {"G", "D", "D", "D", "D"};
                    level.Rows[5] = new string[]
                    {"X", "X", "D", "S", "G"};
                    level.Rows[6] = new string[]
                    {"C", "D", "G", "X", "C"};
                    level.Rows[7] = new string[]
                    {"D", "X", "X", "R", "D"};
                    level.Rows[8] = new string[]
                    {"G", "X", "D", "G", "D"};
                    level.Rows[9] = new string[]
                    {"D", "C", "D", "X", "C"};
                    level.Rows[10] = new string[]
                    {"X", "X", "G", "X", "G"};
                    level.Rows[11] = new string[]
                    {"X", "X", "D", "D", "D"};
                    level.Rows[12] = new string[]
                    {"G", "D", "C", "X", "X"};
                    level.Rows[13] = new string[]
                    {"R", "X", "D", "G", "D"};
                    level.Rows[14] = new string[]
                    {"G", "X", "S", "X", "G"};
                    level.Rows[15] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[16] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Fifteen single-entry waves totalling 137. Group 1 covers waves 1 to 3, group
                    // 2 waves 4 to 8 and group 3 waves 9 to 15.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "F", 1, 5, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "G", 1, 10, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "E", 1, 7, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "W", 2, 10, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "L", 2, 7, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "W", 2, 12, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "L", 2, 10, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "G", 2, 12, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "G", 3, 5, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "W", 3, 10, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "L", 3, 10, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "W", 3, 12, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "L", 3, 12, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "E", 3, 5, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(15, "F", 3, 10, 4000));
                    break;

                case 39:
                    // Level 39 writes eighteen rows. Rows 4, 9 and 14 each hold four X, with the
                    // remaining cell in column 3, 1 and 2 respectively.
                    level = new LevelDefinition(levelNumber);
                    level.Rows[0] = new string[]
                    {"D", "D", "D", "D", "D"};
                    level.Rows[1] = new string[]
                    {"D", "G", "D", "G", "D"};
                    level.Rows[2] = new string[]
                    {"C", "D", "L", "C", "D"};
                    level.Rows[3] = new string[]
                    {"D", "G", "D", "G", "D"};
                    level.Rows[4] = new string[]
                    {"X", "X", "X", "G", "X"};
                    level.Rows[5] = new string[]
                    {"D", "C", "D", "D", "C"};
                    level.Rows[6] = new string[]
                    {"G", "L", "G", "S", "G"};
                    level.Rows[7] = new string[]
                    {"D", "D", "C", "D", "D"};
                    level.Rows[8] = new string[]
                    {"R", "G", "D", "D", "D"};
                    level.Rows[9] = new string[]
                    {"X", "G", "X", "X", "X"};
                    level.Rows[10] = new string[]
                    {"C", "D", "D", "C", "D"};
                    level.Rows[11] = new string[]
                    {"D", "D", "G", "R", "D"};
                    level.Rows[12] = new string[]
                    {"G", "S", "L", "G", "D"};
                    level.Rows[13] = new string[]
                    {"D", "D", "D", "D", "D"};
                    level.Rows[14] = new string[]
                    {"X", "X", "C", "X", "X"};
                    level.Rows[15] = new string[]
                    {"C", "D", "D", "G", "S"};
                    level.Rows[16] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[17] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Eighteen entries over sixteen waves, totalling 118. Group 2 begins at wave 6
                    // and group 3 at wave 10.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "W", 1, 6, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "G", 1, 6, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "L", 1, 7, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "E", 1, 5, 1750));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "F", 1, 8, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "F", 2, 5, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "L", 2, 7, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "G", 2, 8, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "E", 2, 6, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "W", 3, 6, 1300));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "E", 3, 2, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "G", 3, 7, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "L", 3, 8, 900));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "E", 3, 4, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(15, "F", 3, 6, 2000));
                    // Wave 16 sends 9 each of U, G and L, all at 3000, but in groups 1, 3 and 1.
                    // Groups belong to individual entries, not to waves.
                    level.EnemySpawns.Add(new EnemySpawnData(16, "U", 1, 9, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(16, "G", 3, 9, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(16, "L", 1, 9, 3000));
                    break;

                case 40:
                    // Level 40 has eighteen rows. Rows 4 to 6 and 9 to 11 are the same three rows,
                    // X D C D X, D X G X D, X D C D X, and rows 14 and 15 repeat the first two of
                    // them.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "X", "D", "X", "D"};
                    level.Rows[1] = new string[]
                    {"X", "D", "C", "D", "X"};
                    level.Rows[2] = new string[]
                    {"G", "D", "D", "D", "S"};
                    level.Rows[3] = new string[]
                    {"R", "D", "G", "D", "G"};
                    level.Rows[4] = new string[]
                    {"X", "D", "C", "D", "X"};
                    level.Rows[5] = new string[]
                    {"D", "X", "G", "X", "D"};
                    level.Rows[6] = new string[]
                    {"X", "D", "C", "D", "X"};
                    level.Rows[7] = new string[]
                    {"G", "D", "D", "D", "G"};
                    level.Rows[8] = new string[]
                    {"G", "D", "D", "D", "S"};
                    level.Rows[9] = new string[]
                    {"X", "D", "C", "D", "X"};
                    level.Rows[10] = new string[]
                    {"D", "X", "G", "X", "D"};
                    level.Rows[11] = new string[]
                    {"X", "D", "C", "D", "X"};
                    level.Rows[12] = new string[]
                    {"G", "D", "D", "D", "R"};
                    level.Rows[13] = new string[]
                    {"S", "D", "D", "D", "G"};
                    level.Rows[14] = new string[]
                    {"X", "D", "C", "D", "X"};
                    level.Rows[15] = new string[]
                    {"D", "X", "G", "X", "D"};
                    level.Rows[16] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[17] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Sixteen single-entry waves totalling 83. Waves 1 and 5 each send a single
                    // enemy at 1000, first an E and then a U.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "E", 1, 1, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "L", 1, 5, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "G", 1, 8, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "F", 1, 8, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "U", 1, 1, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "G", 2, 5, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "L", 2, 6, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "F", 2, 6, 1750));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "E", 2, 5, 2750));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "U", 1, 4, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "G", 3, 6, 2250));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "L", 3, 5, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "F", 3, 5, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "E", 3, 6, 5500));
                    level.EnemySpawns.Add(new EnemySpawnData(15, "U", 1, 9, 1500));
                    // The last wave sends 3 group 2 U at interval 9999. U appears in waves 5, 10,
                    // 15 and 16 of this stage.
                    level.EnemySpawns.Add(new EnemySpawnData(16, "U", 2, 3, 9999));
                    break;

                case 41:
                    // Level 41 writes nineteen rows, seventeen above the B pair. Rows 0 and 13 are
                    // all D.
                    level = new LevelDefinition(levelNumber);
                    level.Rows[0] = new string[]
                    {"D", "D", "D", "D", "D"};
                    level.Rows[1] = new string[]
                    {"G", "X", "D", "G", "D"};
                    level.Rows[2] = new string[]
                    {"D", "C", "D", "D", "C"};
                    level.Rows[3] = new string[]
                    {"D", "G", "X", "G", "D"};
                    level.Rows[4] = new string[]
                    {"G", "D", "S", "D", "G"};
                    level.Rows[5] = new string[]
                    {"D", "C", "D", "D", "X"};
                    level.Rows[6] = new string[]
                    {"G", "X", "D", "C", "D"};
                    level.Rows[7] = new string[]
                    {"D", "D", "G", "X", "R"};
                    level.Rows[8] = new string[]
                    {"D", "S", "D", "C", "D"};
                    level.Rows[9] = new string[]
                    {"G", "D", "D", "D", "D"};
                    level.Rows[10] = new string[]
                    {"X", "C", "D", "D", "D"};
                    level.Rows[11] = new string[]
                    {"R", "D", "D", "X", "C"};
                    level.Rows[12] = new string[]
                    {"G", "X", "D", "G", "D"};
                    level.Rows[13] = new string[]
                    {"D", "D", "D", "D", "D"};
                    level.Rows[14] = new string[]
                    {"C", "D", "X", "C", "X"};
                    level.Rows[15] = new string[]
                    {"D", "D", "D", "D", "S"};
                    level.Rows[16] = new string[]
                    {"D", "X", "D", "D", "D"};
                    level.Rows[17] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[18] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Eighteen entries over seventeen waves, totalling 131. Waves 4 and 5 run at
                    // 750, among the shortest group 1 intervals in the list.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "W", 1, 8, 1150));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "E", 1, 3, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "G", 1, 9, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "L", 1, 8, 750));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "F", 1, 7, 750));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "W", 2, 8, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "G", 2, 6, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "E", 2, 6, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "L", 2, 12, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "F", 2, 10, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "E", 3, 2, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "W", 3, 7, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "L", 3, 8, 800));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "G", 3, 8, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(15, "F", 3, 7, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(16, "E", 3, 5, 3500));
                    // Wave 17 closes with 7 E and 10 L from group 3, both at 5000.
                    level.EnemySpawns.Add(new EnemySpawnData(17, "E", 3, 7, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(17, "L", 3, 10, 5000));
                    break;

                case 42:
                    // Level 42 has nineteen rows. Column 1 is X on rows 1 to 8 and 15, and column 3
                    // on rows 1 and 8 to 15, so rows 1, 8 and 15 have X in both.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "D", "D", "D", "D"};
                    level.Rows[1] = new string[]
                    {"G", "X", "X", "X", "C"};
                    level.Rows[2] = new string[]
                    {"R", "X", "S", "D", "G"};
                    level.Rows[3] = new string[]
                    {"G", "X", "D", "D", "D"};
                    level.Rows[4] = new string[]
                    {"C", "X", "D", "G", "C"};
                    level.Rows[5] = new string[]
                    {"G", "X", "D", "D", "D"};
                    level.Rows[6] = new string[]
                    {"C", "X", "C", "D", "D"};
                    level.Rows[7] = new string[]
                    {"G", "X", "G", "D", "D"};
                    level.Rows[8] = new string[]
                    {"D", "X", "S", "X", "G"};
                    level.Rows[9] = new string[]
                    {"D", "D", "G", "X", "C"};
                    level.Rows[10] = new string[]
                    {"G", "C", "D", "X", "G"};
                    level.Rows[11] = new string[]
                    {"D", "D", "D", "X", "G"};
                    level.Rows[12] = new string[]
                    {"D", "D", "C", "X", "C"};
                    level.Rows[13] = new string[]
                    {"G", "D", "D", "X", "G"};
                    level.Rows[14] = new string[]
                    {"D", "D", "R", "X", "C"};
                    level.Rows[15] = new string[]
                    {"C", "X", "X", "X", "G"};
                    level.Rows[16] = new string[]
                    {"D", "S", "G", "D", "D"};
                    level.Rows[17] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[18] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Twenty entries over seventeen waves using only F and G, totalling 118. When
                    // the group moves to 2 at wave 5, the count drops from 12 to 2 and the
                    // interval jumps from 700 to 4000.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "F", 1, 6, 1750));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "F", 1, 7, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "G", 1, 9, 850));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "G", 1, 12, 700));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "F", 2, 2, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "F", 2, 3, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "G", 2, 4, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "G", 2, 6, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "F", 2, 7, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "F", 2, 8, 1900));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "G", 3, 5, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "G", 3, 6, 1800));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "F", 3, 6, 3750));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "F", 3, 7, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(15, "G", 3, 7, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(16, "G", 3, 8, 1000));
                    // Wave 17 holds four group 3 entries; the single G at 8000 sits between 5 G at
                    // 1500 and 5 F at 3000.
                    level.EnemySpawns.Add(new EnemySpawnData(17, "F", 3, 4, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(17, "G", 3, 5, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(17, "G", 3, 1, 8000));
                    level.EnemySpawns.Add(new EnemySpawnData(17, "F", 3, 5, 3000));
                    break;

                case 43:
                    // Level 43 spans twenty rows, Rows[0] to Rows[19]. Rows 10 to 14 repeat rows 2
                    // to 6 exactly, as separate arrays.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "D", "D", "D", "D"};
                    level.Rows[1] = new string[]
                    {"D", "D", "D", "G", "D"};
                    level.Rows[2] = new string[]
                    {"X", "X", "X", "C", "D"};
                    level.Rows[3] = new string[]
                    {"X", "X", "R", "D", "G"};
                    level.Rows[4] = new string[]
                    {"X", "D", "C", "D", "D"};
                    level.Rows[5] = new string[]
                    {"D", "G", "D", "D", "S"};
                    level.Rows[6] = new string[]
                    {"D", "C", "X", "X", "X"};
                    level.Rows[7] = new string[]
                    {"D", "D", "D", "X", "X"};
                    level.Rows[8] = new string[]
                    {"D", "G", "D", "D", "X"};
                    level.Rows[9] = new string[]
                    {"S", "D", "D", "G", "D"};
                    level.Rows[10] = new string[]
                    {"X", "X", "X", "C", "D"};
                    level.Rows[11] = new string[]
                    {"X", "X", "R", "D", "G"};
                    level.Rows[12] = new string[]
                    {"X", "D", "C", "D", "D"};
                    level.Rows[13] = new string[]
                    {"D", "G", "D", "D", "S"};
                    level.Rows[14] = new string[]
                    {"D", "C", "X", "X", "X"};
                    level.Rows[15] = new string[]
                    {"G", "D", "D", "X", "X"};
                    level.Rows[16] = new string[]
                    {"D", "D", "D", "D", "X"};
                    level.Rows[17] = new string[]
                    {"S", "D", "D", "D", "D"};
                    level.Rows[18] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[19] = new string[]
                    {"B", "B", "B", "B", "B"};


                    // Nineteen entries over eighteen waves, totalling 133. Group 2 starts at wave
                    // 6 and group 3 at wave 11.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "W", 1, 7, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "L", 1, 5, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "E", 1, 3, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "G", 1, 8, 750));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "F", 1, 9, 750));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "W", 2, 8, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "G", 2, 7, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "L", 2, 8, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "F", 2, 8, 750));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "E", 2, 8, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "E", 3, 4, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "W", 3, 7, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "L", 3, 5, 750));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "G", 3, 9, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(15, "L", 3, 8, 750));
                    level.EnemySpawns.Add(new EnemySpawnData(16, "F", 3, 6, 1800));
                    level.EnemySpawns.Add(new EnemySpawnData(17, "E", 3, 5, 2750));
                    level.EnemySpawns.Add(new EnemySpawnData(18, "L", 3, 9, 1000));
                    // Wave 18 repeats 9 group 3 L, first at 1000 and then at 500. 500 is the
                    // smallest interval in the list, shared only with level 58.
                    level.EnemySpawns.Add(new EnemySpawnData(18, "L", 3, 9, 500));
                    break;

                case 44:
                    // Level 44 has nineteen rows. Rows 5 and 11 are X X C X X, and every row
                    // between them has X in both edge columns.
                    level = new LevelDefinition(levelNumber);
                    level.Rows[0] = new string[]
                    {"S", "D", "D", "D", "D"};
                    level.Rows[1] = new string[]
                    {"D", "R", "D", "D", "D"};
                    level.Rows[2] = new string[]
                    {"D", "D", "C", "D", "D"};
                    level.Rows[3] = new string[]
                    {"D", "D", "D", "G", "D"};
                    level.Rows[4] = new string[]
                    {"D", "D", "D", "D", "S"};
                    level.Rows[5] = new string[]
                    {"X", "X", "C", "X", "X"};
                    level.Rows[6] = new string[]
                    {"X", "D", "D", "D", "X"};
                    level.Rows[7] = new string[]
                    {"X", "G", "X", "C", "X"};
                    level.Rows[8] = new string[]
                    {"X", "D", "D", "D", "X"};
                    level.Rows[9] = new string[]
                    {"X", "C", "X", "G", "X"};
                    level.Rows[10] = new string[]
                    {"X", "D", "D", "D", "X"};
                    level.Rows[11] = new string[]
                    {"X", "X", "C", "X", "X"};
                    // Rows 12 and 16 match rows 0 and 4 exactly, S D D D D and D D D D S.
                    level.Rows[12] = new string[]
                    {"S", "D", "D", "D", "D"};
                    level.Rows[13] = new string[]
                    {"D", "G", "D", "D", "D"};
                    level.Rows[14] = new string[]
                    {"D", "D", "C", "D", "D"};
                    level.Rows[15] = new string[]
                    {"D", "D", "D", "R", "D"};
                    level.Rows[16] = new string[]
                    {"D", "D", "D", "D", "S"};
                    level.Rows[17] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[18] = new string[]
                    {"B", "B", "B", "B", "B"};


                    // Eighteen entries over seventeen waves, totalling 110. Waves 1 to 5 use group
                    // 1, 6 to 11 group 2 and 12 to 17 group 3.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "G", 1, 4, 1750));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "F", 1, 6, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "E", 1, 3, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "L", 1, 6, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "E", 1, 6, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "W", 2, 6, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "L", 2, 6, 1750));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "W", 2, 8, 900));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "G", 2, 7, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "F", 2, 5, 750));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "E", 2, 7, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "W", 3, 6, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "G", 3, 7, 1300));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "L", 3, 7, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(15, "E", 3, 4, 3500));
                    level.EnemySpawns.Add(new EnemySpawnData(16, "F", 3, 5, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(17, "E", 3, 7, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(17, "L", 3, 10, 4000));
                    break;

                case 45:
                    // Level 45 writes twenty-one rows, the most of any stage along with levels 50
                    // and 60. From row 2 it repeats a four-row pattern: X in columns 1 to 3, a row
                    // of D, X in columns 0, 2 and 4, then a mixed row.
                    level = new LevelDefinition(levelNumber);
                    
                    level.Rows[0] = new string[]
                    {"X", "G", "D", "C", "X"};
                    level.Rows[1] = new string[]
                    {"C", "D", "X", "C", "D"};
                    level.Rows[2] = new string[]
                    {"G", "X", "X", "X", "G"};
                    level.Rows[3] = new string[]
                    {"D", "D", "D", "D", "D"};
                    level.Rows[4] = new string[]
                    {"X", "S", "X", "C", "X"};
                    level.Rows[5] = new string[]
                    {"C", "G", "X", "D", "G"};
                    level.Rows[6] = new string[]
                    {"C", "X", "X", "X", "G"};
                    level.Rows[7] = new string[]
                    {"D", "D", "D", "D", "D"};
                    level.Rows[8] = new string[]
                    {"X", "R", "X", "S", "X"};
                    level.Rows[9] = new string[]
                    {"D", "G", "X", "G", "C"};
                    level.Rows[10] = new string[]
                    {"C", "X", "X", "X", "D"};
                    level.Rows[11] = new string[]
                    {"D", "D", "D", "D", "D"};
                    level.Rows[12] = new string[]
                    {"X", "S", "X", "R", "X"};
                    level.Rows[13] = new string[]
                    {"C", "D", "X", "G", "D"};
                    level.Rows[14] = new string[]
                    {"G", "X", "X", "X", "C"};
                    level.Rows[15] = new string[]
                    {"D", "D", "D", "D", "D"};
                    level.Rows[16] = new string[]
                    {"X", "R", "X", "S", "X"};
                    level.Rows[17] = new string[]
                    {"C", "D", "X", "D", "C"};
                    level.Rows[18] = new string[]
                    {"G", "X", "X", "X", "G"};
                    // Rows[19] and Rows[20] are the B pair, the highest indices used in any stage
                    // along with levels 50 and 60.
                    level.Rows[19] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[20] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Nineteen single-entry waves totalling 128. Waves 16 and 17 hold 10 each, the
                    // largest counts in this stage.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "E", 1, 4, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "G", 1, 8, 1400));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "F", 1, 8, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "W", 2, 6, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "G", 2, 7, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "F", 2, 5, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "L", 2, 8, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "E", 2, 7, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "W", 3, 6, 1800));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "G", 3, 6, 3250));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "E", 3, 3, 3250));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "F", 3, 5, 2750));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "E", 3, 4, 3500));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "W", 3, 9, 1200));
                    level.EnemySpawns.Add(new EnemySpawnData(15, "L", 3, 9, 1200));
                    level.EnemySpawns.Add(new EnemySpawnData(16, "G", 3, 10, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(17, "L", 3, 10, 900));
                    level.EnemySpawns.Add(new EnemySpawnData(18, "F", 3, 8, 1600));
                    // The stage closes with 5 group 2 U at 7500, after the group 3 waves that
                    // begin at wave 9.
                    level.EnemySpawns.Add(new EnemySpawnData(19, "U", 2, 5, 7500));
                    break;

                case 46:
                    // Level 46 has sixteen rows, with X on most of them and rows 7, 8 and 11 each
                    // holding two.
                    level = new LevelDefinition(levelNumber);
                    level.Rows[0] = new string[]
                    {"D", "D", "D", "D", "D"};
                    level.Rows[1] = new string[]
                    {"X", "G", "X", "X", "X"};
                    level.Rows[2] = new string[]
                    {"C", "D", "C", "X", "D"};
                    level.Rows[3] = new string[]
                    {"G", "X", "D", "G", "D"};
                    level.Rows[4] = new string[]
                    {"D", "G", "C", "X", "C"};
                    level.Rows[5] = new string[]
                    {"X", "D", "X", "G", "D"};
                    level.Rows[6] = new string[]
                    {"D", "G", "R", "G", "X"};
                    level.Rows[7] = new string[]
                    {"S", "X", "X", "D", "C"};
                    level.Rows[8] = new string[]
                    {"G", "C", "X", "X", "G"};
                    level.Rows[9] = new string[]
                    {"X", "G", "D", "G", "D"};
                    level.Rows[10] = new string[]
                    {"D", "D", "X", "C", "X"};
                    level.Rows[11] = new string[]
                    {"C", "X", "X", "D", "S"};
                    level.Rows[12] = new string[]
                    {"G", "D", "C", "D", "G"};
                    // Row 13 mixes lowercase x in column 1 with uppercase X in columns 2 and 3;
                    // Utils.GetTileType upper-cases each, so all three are rock.
                    level.Rows[13] = new string[]
                    {"S", "x", "X", "X", "R"};
                    level.Rows[14] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[15] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Fourteen single-entry waves totalling 8+7+8+7+6+2+10+7+12+10+4+3+7+9 = 100.
                    // Group 2 starts at wave 6 and group 3 at wave 11.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "W", 1, 8, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "G", 1, 7, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "L", 1, 8, 750));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "F", 1, 7, 900));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "E", 1, 6, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "E", 2, 2, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "W", 2, 10, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "G", 2, 7, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "L", 2, 12, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "F", 2, 10, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "G", 3, 4, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "E", 3, 3, 7500));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "L", 3, 7, 1750));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "F", 3, 9, 4500));
                    break;

                case 47:
                    // Level 47 has seventeen rows. Row 3 has X in columns 1 to 3, and rows 7, 9
                    // and 12 each hold a pair of adjacent X.
                    level = new LevelDefinition(levelNumber);
                    level.Rows[0] = new string[]
                    {"D", "D", "D", "D", "D"};
                    level.Rows[1] = new string[]
                    {"D", "G", "D", "C", "D"};
                    level.Rows[2] = new string[]
                    {"D", "C", "X", "D", "G"};
                    level.Rows[3] = new string[]
                    {"C", "X", "X", "X", "C"};
                    level.Rows[4] = new string[]
                    {"D", "R", "D", "G", "D"};
                    level.Rows[5] = new string[]
                    {"G", "S", "C", "D", "D"};
                    level.Rows[6] = new string[]
                    {"D", "D", "D", "D", "X"};
                    level.Rows[7] = new string[]
                    {"D", "D", "G", "X", "X"};
                    level.Rows[8] = new string[]
                    {"X", "C", "D", "D", "D"};
                    level.Rows[9] = new string[]
                    {"X", "X", "G", "S", "C"};
                    level.Rows[10] = new string[]
                    {"D", "R", "D", "D", "D"};
                    level.Rows[11] = new string[]
                    {"C", "D", "D", "X", "D"};
                    level.Rows[12] = new string[]
                    {"D", "G", "X", "X", "G"};
                    level.Rows[13] = new string[]
                    {"D", "D", "D", "D", "D"};
                    level.Rows[14] = new string[]
                    {"D", "S", "C", "D", "D"};
                    level.Rows[15] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[16] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Sixteen entries over fifteen waves, totalling 119. Group 2 starts at wave 5
                    // and group 3 at wave 10.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "G", 1, 5, 1750));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "L", 1, 7, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "F", 1, 8, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "E", 1, 5, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "L", 2, 9, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "W", 2, 8, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "G", 2, 8, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "F", 2, 8, 1100));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "E", 2, 8, 3500));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "E", 3, 3, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "W", 3, 10, 800));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "G", 3, 8, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "L", 3, 9, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "F", 3, 10, 3500));
                    // Wave 15 has two U entries, 12 in group 1 at 1500 and 1 in group 2 at 5000.
                    level.EnemySpawns.Add(new EnemySpawnData(15, "U", 1, 12, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(15, "U", 2, 1, 5000));
                    break;

                case 48:
                    // Level 48 has eighteen rows, and columns 0 and 4 are X on every playable row,
                    // so each of rows 0 to 15 has at most three non-X cells.
                    level = new LevelDefinition(levelNumber);
                    level.Rows[0] = new string[]
                    {"X", "D", "D", "D", "X"};
                    level.Rows[1] = new string[]
                    {"X", "G", "D", "D", "X"};
                    level.Rows[2] = new string[]
                    {"X", "C", "D", "G", "X"};
                    level.Rows[3] = new string[]
                    {"X", "D", "C", "D", "X"};
                    level.Rows[4] = new string[]
                    {"X", "R", "D", "X", "X"};
                    level.Rows[5] = new string[]
                    {"X", "G", "S", "X", "X"};
                    level.Rows[6] = new string[]
                    {"X", "D", "G", "X", "X"};
                    // Rows 7 to 9 narrow to a single non-X cell in column 2, holding C, G and C.
                    level.Rows[7] = new string[]
                    {"X", "X", "C", "X", "X"};
                    level.Rows[8] = new string[]
                    {"X", "X", "G", "X", "X"};
                    level.Rows[9] = new string[]
                    {"X", "X", "C", "X", "X"};
                    level.Rows[10] = new string[]
                    {"X", "X", "D", "G", "X"};
                    level.Rows[11] = new string[]
                    {"X", "X", "S", "D", "X"};
                    level.Rows[12] = new string[]
                    {"X", "X", "G", "D", "X"};
                    level.Rows[13] = new string[]
                    {"X", "C", "R", "D", "X"};
                    level.Rows[14] = new string[]
                    {"X", "D", "G", "D", "X"};
                    level.Rows[15] = new string[]
                    {"X", "S", "D", "D", "X"};
                    level.Rows[16] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[17] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Seventeen entries over sixteen waves, totalling 91, with group 2 from wave 5
                    // and group 3 from wave 10.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "F", 1, 4, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "G", 1, 6, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "E", 1, 3, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "L", 1, 6, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "W", 2, 7, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "G", 2, 6, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "F", 2, 6, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "L", 2, 7, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "E", 2, 5, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "F", 3, 3, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "G", 3, 4, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "L", 3, 5, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "E", 3, 4, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "F", 3, 5, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(15, "G", 3, 7, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(16, "L", 3, 8, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(16, "F", 3, 5, 2500));
                    break;

                case 49:
                    // Level 49 has nineteen rows and several identical neighbours: rows 2 and 3,
                    // rows 5 and 6, rows 8 and 9, and rows 13 and 14 are equal pairs.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "D", "D", "D", "D"};
                    level.Rows[1] = new string[]
                    {"X", "D", "C", "D", "X"};
                    level.Rows[2] = new string[]
                    {"G", "D", "X", "D", "G"};
                    level.Rows[3] = new string[]
                    {"G", "D", "X", "D", "G"};
                    level.Rows[4] = new string[]
                    {"X", "D", "D", "D", "X"};
                    level.Rows[5] = new string[]
                    {"R", "D", "X", "D", "C"};
                    level.Rows[6] = new string[]
                    {"R", "D", "X", "D", "C"};
                    level.Rows[7] = new string[]
                    {"X", "D", "D", "D", "X"};
                    level.Rows[8] = new string[]
                    {"S", "D", "X", "D", "G"};
                    level.Rows[9] = new string[]
                    {"S", "D", "X", "D", "G"};
                    level.Rows[10] = new string[]
                    {"X", "D", "G", "D", "X"};
                    level.Rows[11] = new string[]
                    {"X", "X", "C", "X", "X"};
                    level.Rows[12] = new string[]
                    {"X", "D", "G", "D", "X"};
                    level.Rows[13] = new string[]
                    {"X", "G", "X", "C", "X"};
                    level.Rows[14] = new string[]
                    {"X", "G", "X", "C", "X"};
                    level.Rows[15] = new string[]
                    {"D", "D", "D", "D", "D"};
                    level.Rows[16] = new string[]
                    {"D", "X", "X", "X", "S"};
                    level.Rows[17] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[18] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Seventeen single-entry waves totalling 78. Several entries send only 1 or 2
                    // enemies from group 2 or 3 with long intervals, for example wave 3's single E
                    // at 5000.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "E", 1, 2, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "E", 1, 4, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "E", 2, 1, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "L", 1, 5, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "L", 1, 10, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "L", 2, 5, 2750));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "G", 2, 6, 1100));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "G", 2, 9, 1100));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "G", 3, 2, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "F", 2, 6, 1750));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "F", 3, 2, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "F", 3, 3, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "E", 3, 2, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "L", 3, 5, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(15, "G", 3, 5, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(16, "F", 3, 4, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(17, "G", 3, 7, 2000));
                    break;

                case 50:
                    // Level 50 has twenty-one rows. The non-X cells shift from the left side to
                    // the right and back down the grid: row 0 is open on the left, row 2 on the
                    // right, row 6 on the left again.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "D", "D", "X", "X"};
                    level.Rows[1] = new string[]
                    {"X", "D", "D", "G", "X"};
                    level.Rows[2] = new string[]
                    {"X", "X", "C", "D", "D"};
                    level.Rows[3] = new string[]
                    {"X", "X", "X", "G", "D"};
                    level.Rows[4] = new string[]
                    {"X", "X", "D", "C", "D"};
                    level.Rows[5] = new string[]
                    {"X", "C", "D", "R", "X"};
                    level.Rows[6] = new string[]
                    {"S", "D", "D", "X", "X"};
                    level.Rows[7] = new string[]
                    {"D", "G", "X", "X", "X"};
                    level.Rows[8] = new string[]
                    {"C", "D", "D", "X", "X"};
                    level.Rows[9] = new string[]
                    {"X", "D", "G", "D", "X"};
                    level.Rows[10] = new string[]
                    {"X", "X", "D", "C", "D"};
                    level.Rows[11] = new string[]
                    {"X", "X", "X", "D", "D"};
                    level.Rows[12] = new string[]
                    {"X", "X", "D", "G", "S"};
                    level.Rows[13] = new string[]
                    {"X", "D", "D", "D", "X"};
                    level.Rows[14] = new string[]
                    {"S", "D", "R", "X", "X"};
                    level.Rows[15] = new string[]
                    {"C", "G", "X", "X", "X"};
                    level.Rows[16] = new string[]
                    {"D", "G", "D", "X", "X"};
                    level.Rows[17] = new string[]
                    {"X", "D", "G", "D", "X"};
                    level.Rows[18] = new string[]
                    {"X", "X", "C", "G", "S"};
                    level.Rows[19] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[20] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Nineteen single-entry waves totalling 105. The early intervals are short,
                    // 800 on waves 1 and 2 and 750 on waves 4 to 6.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "W", 1, 5, 800));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "W", 1, 7, 800));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "G", 1, 8, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "L", 1, 7, 750));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "F", 1, 5, 750));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "E", 1, 4, 750));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "E", 2, 3, 3250));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "W", 2, 9, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "G", 2, 7, 900));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "L", 2, 8, 900));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "F", 2, 7, 900));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "E", 3, 2, 8000));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "W", 3, 5, 850));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "G", 3, 5, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(15, "L", 3, 5, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(16, "F", 3, 4, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(17, "E", 3, 4, 6000));
                    level.EnemySpawns.Add(new EnemySpawnData(18, "U", 1, 7, 1000));
                    // Wave 19 sends 3 group 2 U at 13000, equal to the longest interval used in
                    // level 31.
                    level.EnemySpawns.Add(new EnemySpawnData(19, "U", 2, 3, 13000));
                    break;

                case 51:
                    // Level 51 has sixteen rows. Rows 5 to 9 hold L in columns 1 and 3, and rows
                    // 12 and 13 end in S S, a two-by-two block of S at the bottom right.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "X", "D", "X", "D"};
                    level.Rows[1] = new string[]
                    {"X", "C", "D", "G", "X"};
                    level.Rows[2] = new string[]
                    {"X", "R", "X", "C", "X"};
                    level.Rows[3] = new string[]
                    {"X", "G", "C", "G", "X"};
                    level.Rows[4] = new string[]
                    {"D", "X", "G", "X", "D"};
                    level.Rows[5] = new string[]
                    {"D", "L", "G", "L", "D"};
                    level.Rows[6] = new string[]
                    {"D", "L", "C", "L", "D"};
                    level.Rows[7] = new string[]
                    {"D", "L", "G", "L", "D"};
                    level.Rows[8] = new string[]
                    {"D", "L", "C", "L", "D"};
                    level.Rows[9] = new string[]
                    {"D", "L", "D", "L", "D"};
                    level.Rows[10] = new string[]
                    {"X", "X", "G", "X", "X"};
                    level.Rows[11] = new string[]
                    {"D", "G", "C", "G", "C"};
                    level.Rows[12] = new string[]
                    {"C", "D", "X", "S", "S"};
                    level.Rows[13] = new string[]
                    {"D", "R", "X", "S", "S"};
                    level.Rows[14] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[15] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Seventeen entries over fourteen waves, totalling 92. Wave 9 uses group 3
                    // while wave 10 goes back to group 2, so group numbers do not rise steadily
                    // through this stage.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "E", 1, 2, 5500));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "G", 1, 6, 1200));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "L", 1, 8, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "E", 1, 6, 1400));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "W", 2, 6, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "F", 2, 6, 2750));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "G", 2, 7, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "L", 2, 7, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "W", 3, 7, 2100));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "E", 2, 8, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "U", 1, 5, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "E", 3, 4, 5000));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "F", 3, 8, 4500));
                    // Wave 14 is the pair of 1 group 2 U and 5 group 3 L, both at 3000, written
                    // twice as four separate entries.
                    level.EnemySpawns.Add(new EnemySpawnData(14, "U", 2, 1, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "L", 3, 5, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "U", 2, 1, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "L", 3, 5, 3000));
                    break;

                case 52:
                    // Level 52 has eighteen rows. Rows 3, 7, 11 and 15 each hold four X, with the
                    // open cell alternating between the right and left end, and column 2 holds L
                    // on rows 1, 5, 9 and 13.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"X", "D", "D", "G", "D"};
                    level.Rows[1] = new string[]
                    {"X", "G", "L", "C", "C"};
                    level.Rows[2] = new string[]
                    {"X", "D", "C", "D", "D"};
                    level.Rows[3] = new string[]
                    {"X", "X", "X", "X", "G"};
                    level.Rows[4] = new string[]
                    {"D", "D", "G", "D", "C"};
                    level.Rows[5] = new string[]
                    {"S", "G", "L", "R", "D"};
                    level.Rows[6] = new string[]
                    {"C", "D", "D", "G", "D"};
                    level.Rows[7] = new string[]
                    {"G", "X", "X", "X", "X"};
                    level.Rows[8] = new string[]
                    {"D", "C", "D", "D", "R"};
                    level.Rows[9] = new string[]
                    {"G", "S", "L", "D", "G"};
                    level.Rows[10] = new string[]
                    {"D", "D", "C", "D", "D"};
                    level.Rows[11] = new string[]
                    {"X", "X", "X", "X", "G"};
                    level.Rows[12] = new string[]
                    {"D", "G", "D", "C", "D"};
                    level.Rows[13] = new string[]
                    {"C", "S", "L", "D", "G"};
                    level.Rows[14] = new string[]
                    {"D", "D", "D", "C", "D"};
                    level.Rows[15] = new string[]
                    {"G", "X", "X", "X", "X"};
                    level.Rows[16] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[17] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Sixteen single-entry waves totalling 118. The last sends 15 U at 1500, the
                    // largest U count in the list.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "F", 1, 4, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "G", 1, 6, 1100));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "L", 1, 7, 850));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "E", 1, 5, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "W", 2, 8, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "G", 2, 7, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "L", 2, 6, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "F", 2, 8, 2250));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "E", 2, 7, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "L", 2, 10, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "W", 3, 7, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "G", 3, 5, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "E", 3, 5, 7500));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "F", 3, 8, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(15, "L", 3, 10, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(16, "U", 1, 15, 1500));
                    break;

                case 53:
                    // Level 53 has fifteen rows. Rows 2, 5, 8 and 11 have X in columns 1 to 3.
                    level = new LevelDefinition(levelNumber);
                    level.Rows[0] = new string[]
                    {"D", "D", "D", "D", "D"};
                    level.Rows[1] = new string[]
                    {"D", "C", "D", "R", "D"};
                    level.Rows[2] = new string[]
                    {"G", "X", "X", "X", "G"};
                    level.Rows[3] = new string[]
                    {"D", "S", "D", "X", "G"};
                    level.Rows[4] = new string[]
                    {"C", "X", "G", "D", "C"};
                    level.Rows[5] = new string[]
                    {"D", "X", "X", "X", "D"};
                    level.Rows[6] = new string[]
                    {"G", "X", "C", "S", "D"};
                    level.Rows[7] = new string[]
                    {"D", "G", "D", "X", "C"};
                    level.Rows[8] = new string[]
                    {"R", "X", "X", "X", "G"};
                    level.Rows[9] = new string[]
                    {"G", "S", "G", "X", "D"};
                    level.Rows[10] = new string[]
                    {"C", "X", "D", "D", "C"};
                    level.Rows[11] = new string[]
                    {"G", "X", "X", "X", "G"};
                    level.Rows[12] = new string[]
                    {"D", "D", "D", "C", "D"};
                    level.Rows[13] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[14] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Waves 1 to 4 send ten each of W, G, L and F, all at 1000. The stage totals
                    // 107 enemies over 20 entries and 13 waves.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "W", 1, 10, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "G", 1, 10, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "L", 1, 10, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "F", 1, 10, 1000));
                    // Waves 5 to 10 each pair a single enemy in a higher group with a batch in a
                    // lower one: wave 5 pairs 1 group 2 E with 10 group 1 E, and later waves pair
                    // 1 from group 3 with 5 or 7 from group 2.
                    level.EnemySpawns.Add(new EnemySpawnData(5, "E", 2, 1, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "E", 1, 10, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "W", 3, 1, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "W", 2, 5, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "G", 3, 1, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "G", 2, 5, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "L", 3, 1, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "L", 2, 5, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "F", 3, 1, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "F", 2, 7, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "E", 3, 1, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "E", 2, 7, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "F", 3, 6, 6000));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "E", 3, 5, 9000));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "U", 2, 1, 6500));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "U", 1, 10, 2250));
                    break;

                case 54:
                    // Level 54 has eighteen rows, with seven uppercase X cells and one lowercase
                    // x.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "D", "D", "G", "L"};
                    level.Rows[1] = new string[]
                    {"D", "D", "C", "D", "D"};
                    // Column 1 is a lowercase x, read as X by Utils.GetTileType.
                    level.Rows[2] = new string[]
                    {"C", "x", "D", "G", "D"};
                    level.Rows[3] = new string[]
                    {"D", "G", "S", "L", "G"};
                    level.Rows[4] = new string[]
                    {"R", "X", "D", "D", "D"};
                    level.Rows[5] = new string[]
                    {"D", "D", "C", "D", "X"};
                    level.Rows[6] = new string[]
                    {"D", "G", "D", "D", "D"};
                    level.Rows[7] = new string[]
                    {"X", "D", "D", "G", "D"};
                    level.Rows[8] = new string[]
                    {"D", "C", "L", "D", "C"};
                    level.Rows[9] = new string[]
                    {"D", "S", "D", "D", "D"};
                    level.Rows[10] = new string[]
                    {"D", "D", "G", "X", "R"};
                    level.Rows[11] = new string[]
                    {"X", "D", "D", "C", "D"};
                    level.Rows[12] = new string[]
                    {"D", "L", "G", "D", "D"};
                    level.Rows[13] = new string[]
                    {"D", "G", "D", "D", "S"};
                    level.Rows[14] = new string[]
                    {"D", "D", "D", "X", "D"};
                    level.Rows[15] = new string[]
                    {"C", "X", "D", "G", "D"};
                    level.Rows[16] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[17] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Seventeen entries over sixteen waves, totalling 97. From wave 5 every entry
                    // except the final U uses group 3.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "E", 1, 3, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "F", 1, 5, 900));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "G", 1, 10, 750));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "E", 1, 6, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "W", 3, 2, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "G", 3, 2, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "L", 3, 3, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "F", 3, 3, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "E", 3, 3, 6000));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "L", 3, 6, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "G", 3, 5, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "F", 3, 5, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "E", 3, 5, 6000));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "L", 3, 10, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(15, "F", 3, 8, 4000));
                    // Wave 16 pairs 1 group 2 U at 20000, the largest interval in the list, shared
                    // with level 55, with 20 group 3 L at 2000.
                    level.EnemySpawns.Add(new EnemySpawnData(16, "U", 2, 1, 20000));
                    level.EnemySpawns.Add(new EnemySpawnData(16, "L", 3, 20, 2000));
                    break;

                case 55:
                    // Level 55 has fifteen rows. Row 6 is X X C X X, and rows 1, 3 and 10 also
                    // carry runs of two or three X.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "X", "D", "C", "C"};
                    level.Rows[1] = new string[]
                    {"D", "X", "X", "X", "D"};
                    level.Rows[2] = new string[]
                    {"D", "X", "G", "D", "G"};
                    level.Rows[3] = new string[]
                    {"S", "D", "C", "X", "X"};
                    level.Rows[4] = new string[]
                    {"D", "G", "X", "X", "D"};
                    level.Rows[5] = new string[]
                    {"R", "D", "D", "X", "D"};
                    level.Rows[6] = new string[]
                    {"X", "X", "C", "X", "X"};
                    level.Rows[7] = new string[]
                    {"D", "X", "G", "C", "X"};
                    level.Rows[8] = new string[]
                    {"D", "X", "X", "D", "G"};
                    level.Rows[9] = new string[]
                    {"D", "D", "G", "D", "S"};
                    level.Rows[10] = new string[]
                    {"R", "C", "X", "X", "X"};
                    level.Rows[11] = new string[]
                    {"X", "D", "G", "S", "X"};
                    level.Rows[12] = new string[]
                    {"X", "X", "D", "C", "X"};
                    level.Rows[13] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[14] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // No entry in this stage uses group 1: waves 1 to 7 are group 2 and waves 8 to
                    // 13 group 3. The fourteen entries total 79.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "W", 2, 1, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "W", 2, 3, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "G", 2, 3, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "G", 2, 5, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "L", 2, 5, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "L", 2, 8, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "E", 2, 8, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "F", 3, 3, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "W", 3, 7, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "G", 3, 7, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "L", 3, 9, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "E", 3, 7, 4000));
                    // Wave 13 pairs 1 group 3 U at 20000 with 12 group 3 F at 3500.
                    level.EnemySpawns.Add(new EnemySpawnData(13, "U", 3, 1, 20000));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "F", 3, 12, 3500));
                    break;

                case 56:
                    // Level 56 has eleven rows, nine above the B pair, and row 8 is X X C X X.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "G", "D", "D", "D"};
                    level.Rows[1] = new string[]
                    {"D", "G", "D", "C", "X"};
                    level.Rows[2] = new string[]
                    {"D", "D", "D", "C", "D"};
                    level.Rows[3] = new string[]
                    {"D", "X", "G", "D", "D"};
                    level.Rows[4] = new string[]
                    {"D", "C", "R", "D", "L"};
                    level.Rows[5] = new string[]
                    {"D", "G", "D", "D", "D"};
                    level.Rows[6] = new string[]
                    {"L", "S", "D", "G", "D"};
                    level.Rows[7] = new string[]
                    {"D", "D", "C", "S", "D"};
                    level.Rows[8] = new string[]
                    {"X", "X", "C", "X", "X"};
                    level.Rows[9] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[10] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Waves 1 to 8 each send W in group 1 with counts 1 through 8 at 1000, 36
                    // enemies in all.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "W", 1, 1, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "W", 1, 2, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "W", 1, 3, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "W", 1, 4, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "W", 1, 5, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "W", 1, 6, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "W", 1, 7, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "W", 1, 8, 1000));
                    // Wave 9 alone holds eighteen entries: for each of groups 1, 2 and 3, W, G, L,
                    // F, E and then U. Group 1 sends 20 of each non-U kind, group 2 sends 9 and
                    // group 3 sends 5, so wave 9 totals 177 and the stage 213.
                    level.EnemySpawns.Add(new EnemySpawnData(9, "W", 1, 20, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "G", 1, 20, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "L", 1, 20, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "F", 1, 20, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "E", 1, 20, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "U", 1, 3, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "W", 2, 9, 3500));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "G", 2, 9, 3500));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "L", 2, 9, 3500));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "F", 2, 9, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "E", 2, 9, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "U", 2, 2, 10000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "W", 3, 5, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "G", 3, 5, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "L", 3, 5, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "F", 3, 5, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "E", 3, 5, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "U", 3, 2, 10000));
                    break;

                case 57:
                    // Level 57 has fifteen rows. Rows 2 to 4 and 8 to 10 keep X in columns 1 and
                    // 3.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "G", "D", "G", "C"};
                    level.Rows[1] = new string[]
                    {"D", "C", "X", "D", "D"};
                    level.Rows[2] = new string[]
                    {"S", "X", "D", "X", "G"};
                    level.Rows[3] = new string[]
                    {"G", "X", "L", "X", "D"};
                    level.Rows[4] = new string[]
                    {"C", "X", "D", "X", "C"};
                    level.Rows[5] = new string[]
                    {"G", "D", "X", "G", "D"};
                    level.Rows[6] = new string[]
                    {"D", "C", "R", "D", "D"};
                    level.Rows[7] = new string[]
                    {"D", "D", "X", "S", "G"};
                    level.Rows[8] = new string[]
                    {"G", "X", "D", "X", "C"};
                    level.Rows[9] = new string[]
                    {"C", "X", "L", "X", "D"};
                    level.Rows[10] = new string[]
                    {"D", "X", "D", "X", "C"};
                    level.Rows[11] = new string[]
                    {"D", "C", "X", "S", "G"};
                    level.Rows[12] = new string[]
                    {"R", "G", "C", "D", "D"};
                    level.Rows[13] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[14] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Thirteen single-entry waves with no group 1 entries, totalling
                    // 3+3+2+6+6+10+10+8+6+6+5+10+25 = 100.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "W", 2, 3, 5500));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "G", 2, 3, 5500));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "E", 2, 2, 10000));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "L", 2, 6, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "F", 2, 6, 2500));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "G", 2, 10, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "L", 2, 10, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "F", 2, 8, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "W", 3, 6, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "G", 3, 6, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "F", 3, 5, 4000));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "L", 3, 10, 3000));
                    // The final wave sends 25 group 2 E at 1000; 25 is the largest count in any
                    // entry in the list.
                    level.EnemySpawns.Add(new EnemySpawnData(13, "E", 2, 25, 1000));
                    break;

                case 58:
                    // Level 58 has seventeen rows. Rows 1, 4, 7, 10 and 13, every third row, have
                    // L in column 1 and X in columns 2 to 4.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "D", "D", "X", "X"};
                    level.Rows[1] = new string[]
                    {"G", "L", "X", "X", "X"};
                    level.Rows[2] = new string[]
                    {"D", "C", "D", "D", "D"};
                    level.Rows[3] = new string[]
                    {"D", "D", "D", "R", "D"};
                    level.Rows[4] = new string[]
                    {"C", "L", "X", "X", "X"};
                    level.Rows[5] = new string[]
                    {"D", "G", "D", "S", "D"};
                    level.Rows[6] = new string[]
                    {"D", "D", "D", "D", "D"};
                    level.Rows[7] = new string[]
                    {"C", "L", "X", "X", "X"};
                    level.Rows[8] = new string[]
                    {"G", "D", "R", "D", "D"};
                    level.Rows[9] = new string[]
                    {"D", "D", "D", "D", "C"};
                    level.Rows[10] = new string[]
                    {"D", "L", "X", "X", "X"};
                    level.Rows[11] = new string[]
                    {"D", "D", "C", "S", "D"};
                    level.Rows[12] = new string[]
                    {"D", "D", "D", "D", "G"};
                    level.Rows[13] = new string[]
                    {"R", "L", "X", "X", "X"};
                    level.Rows[14] = new string[]
                    {"D", "C", "S", "X", "X"};
                    level.Rows[15] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[16] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Every entry but one is L: sixteen entries over fifteen waves, totalling 132.
                    // In groups 1 and 2 the count climbs while the interval never rises, for group
                    // 2 from 4 at 2000 to 12 at 750.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "L", 1, 3, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "L", 1, 6, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "L", 1, 10, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "L", 2, 4, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "L", 2, 7, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "L", 2, 8, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "L", 2, 10, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "L", 2, 12, 750));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "L", 3, 4, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "L", 3, 7, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "L", 3, 8, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "L", 3, 8, 750));
                    // An interval of 500, the smallest in the list, shared only with level 43.
                    level.EnemySpawns.Add(new EnemySpawnData(13, "L", 3, 10, 500));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "L", 3, 12, 1000));
                    // Wave 15 adds the only non-L entry, 3 group 2 U at 15000, alongside 20 group
                    // 3 L at 950.
                    level.EnemySpawns.Add(new EnemySpawnData(15, "U", 2, 3, 15000));
                    level.EnemySpawns.Add(new EnemySpawnData(15, "L", 3, 20, 950));
                    break;

                case 59:
                    // Level 59 has eighteen rows. Rows 2, 4, 8, 10 and 14 have X in columns 1 to
                    // 3.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"D", "G", "D", "D", "D"};
                    level.Rows[1] = new string[]
                    {"D", "D", "X", "G", "C"};
                    level.Rows[2] = new string[]
                    {"C", "X", "X", "X", "D"};
                    level.Rows[3] = new string[]
                    {"D", "R", "D", "G", "D"};
                    level.Rows[4] = new string[]
                    {"G", "X", "X", "X", "C"};
                    level.Rows[5] = new string[]
                    {"D", "G", "X", "S", "D"};
                    level.Rows[6] = new string[]
                    {"D", "D", "D", "C", "D"};
                    level.Rows[7] = new string[]
                    {"C", "D", "X", "D", "G"};
                    level.Rows[8] = new string[]
                    {"D", "X", "X", "X", "D"};
                    level.Rows[9] = new string[]
                    {"D", "G", "S", "D", "D"};
                    level.Rows[10] = new string[]
                    {"D", "X", "X", "X", "D"};
                    level.Rows[11] = new string[]
                    {"G", "D", "X", "C", "D"};
                    level.Rows[12] = new string[]
                    {"D", "D", "D", "R", "D"};
                    level.Rows[13] = new string[]
                    {"D", "S", "X", "D", "D"};
                    level.Rows[14] = new string[]
                    {"D", "X", "X", "X", "G"};
                    level.Rows[15] = new string[]
                    {"D", "D", "D", "C", "D"};
                    level.Rows[16] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[17] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Twenty-eight entries over sixteen waves, totalling 173, using only F and G.
                    // Odd waves send F, even waves send G, and wave 16 sends both.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "F", 1, 4, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "G", 1, 6, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "F", 1, 8, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "G", 1, 10, 1000));
                    // From wave 5 each wave is a pair of the same kind in two groups, higher group
                    // first. Wave 5 is 4 group 2 F and 4 group 1 F, both at 1500.
                    level.EnemySpawns.Add(new EnemySpawnData(5, "F", 2, 4, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "F", 1, 4, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "G", 2, 5, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "G", 1, 5, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "F", 2, 6, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "F", 1, 6, 1250));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "G", 2, 7, 750));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "G", 1, 7, 750));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "F", 3, 2, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "F", 2, 4, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "G", 3, 3, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "G", 2, 6, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "F", 3, 4, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "F", 2, 8, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "G", 3, 5, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "G", 2, 9, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "F", 3, 5, 3000));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "F", 2, 9, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "G", 3, 6, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "G", 2, 10, 750));
                    level.EnemySpawns.Add(new EnemySpawnData(15, "F", 3, 6, 2000));
                    level.EnemySpawns.Add(new EnemySpawnData(15, "F", 2, 10, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(16, "G", 3, 7, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(16, "F", 3, 7, 2000));
                    break;

                case 60:
                    // Level 60 has twenty-one rows, with X in columns 0 and 4 on every playable
                    // row, and rows 6, 12 and 18 are all X except the S in column 2.
                    level = new LevelDefinition(levelNumber);

                    level.Rows[0] = new string[]
                    {"X", "X", "D", "X", "X"};
                    level.Rows[1] = new string[]
                    {"X", "C", "D", "G", "X"};
                    level.Rows[2] = new string[]
                    {"X", "C", "X", "C", "X"};
                    level.Rows[3] = new string[]
                    {"X", "D", "G", "D", "X"};
                    level.Rows[4] = new string[]
                    {"X", "G", "X", "C", "X"};
                    level.Rows[5] = new string[]
                    {"X", "D", "G", "D", "X"};
                    level.Rows[6] = new string[]
                    {"X", "X", "S", "X", "X"};
                    level.Rows[7] = new string[]
                    {"X", "G", "D", "C", "X"};
                    level.Rows[8] = new string[]
                    {"X", "R", "X", "G", "X"};
                    level.Rows[9] = new string[]
                    {"X", "D", "C", "D", "X"};
                    level.Rows[10] = new string[]
                    {"X", "C", "X", "G", "X"};
                    level.Rows[11] = new string[]
                    {"X", "D", "G", "D", "X"};
                    level.Rows[12] = new string[]
                    {"X", "X", "S", "X", "X"};
                    level.Rows[13] = new string[]
                    {"X", "G", "D", "C", "X"};
                    level.Rows[14] = new string[]
                    {"X", "G", "X", "G", "X"};
                    level.Rows[15] = new string[]
                    {"X", "D", "G", "D", "X"};
                    level.Rows[16] = new string[]
                    {"X", "C", "X", "R", "X"};
                    level.Rows[17] = new string[]
                    {"X", "D", "G", "D", "X"};
                    level.Rows[18] = new string[]
                    {"X", "X", "S", "X", "X"};
                    level.Rows[19] = new string[]
                    {"B", "B", "B", "B", "B"};
                    level.Rows[20] = new string[]
                    {"B", "B", "B", "B", "B"};

                    // Waves 1 to 18 cycle W, G, L, F, E, U three times, first in group 1, then 2,
                    // then 3. The twenty-two entries total 128.
                    level.EnemySpawns.Add(new EnemySpawnData(1, "W", 1, 5, 700));
                    level.EnemySpawns.Add(new EnemySpawnData(2, "G", 1, 6, 900));
                    level.EnemySpawns.Add(new EnemySpawnData(3, "L", 1, 10, 900));
                    level.EnemySpawns.Add(new EnemySpawnData(4, "F", 1, 6, 700));
                    level.EnemySpawns.Add(new EnemySpawnData(5, "E", 1, 7, 900));
                    level.EnemySpawns.Add(new EnemySpawnData(6, "U", 1, 2, 7000));
                    level.EnemySpawns.Add(new EnemySpawnData(7, "W", 2, 7, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(8, "G", 2, 9, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(9, "L", 2, 6, 600));
                    level.EnemySpawns.Add(new EnemySpawnData(10, "F", 2, 10, 1200));
                    level.EnemySpawns.Add(new EnemySpawnData(11, "E", 2, 7, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(12, "U", 2, 2, 10000));
                    level.EnemySpawns.Add(new EnemySpawnData(13, "W", 3, 6, 1000));
                    level.EnemySpawns.Add(new EnemySpawnData(14, "G", 3, 7, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(15, "L", 3, 8, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(16, "F", 3, 7, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(17, "E", 3, 6, 1500));
                    level.EnemySpawns.Add(new EnemySpawnData(18, "U", 3, 2, 10000));
                    // Wave 19 holds four group 3 entries at 10000: 3 U, then 4 each of E, F and L.
                    level.EnemySpawns.Add(new EnemySpawnData(19, "U", 3, 3, 10000));
                    level.EnemySpawns.Add(new EnemySpawnData(19, "E", 3, 4, 10000));
                    level.EnemySpawns.Add(new EnemySpawnData(19, "F", 3, 4, 10000));
                    level.EnemySpawns.Add(new EnemySpawnData(19, "L", 3, 4, 10000));
                    break;
            }

            // level is still null here when no case matched. Each call builds a new
            // LevelDefinition and a new GameState, so stages returned by separate calls share no
            // row arrays or spawn entries.
            return new GameState(level);
        }
    }
}
