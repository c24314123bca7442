/*
 * Builds and runs a level select grid of 60 buttons laid out over four horizontal pages, each
 * level unlocked by a total star count. Awake finds the labels and the scrolling button group;
 * Start builds the buttons, then subscribes the arrow and level buttons by tag. Show picks the
 * opening page from the current level once, then refreshes the star totals and every button
 * against the player's stars. Paging moves the group 600 units per step, with levelPageNumber
 * tracking the page and setting the difficulty title. Pressing an unlocked level stores its
 * definition in shared game state and loads the main game scene.
 */
using Dig.Common;
using System;
using UnityEngine;

namespace Dig
{
    public class LevelSelectScreen : MonoBehaviour
    {
        public GameObject LevelButtonPrefab;

        /// <summary>
        /// The object tagged ButtonGroup both parents the level buttons and carries the
        /// ScrollScript, so scrolling it moves every button.
        /// </summary>
        private Transform parentButtonTransform;
        private ScrollScript levelScroll;

        private XPBarScript XPBar;
        private tk2dTextMesh LevelSelectDifficultyLabel;
        /// <summary>
        /// The player's star total, cached by RefreshStarCount and passed to each button in
        /// RefreshLevelButtons.
        /// </summary>
        private int stars;

        private tk2dTextMesh StarCountLabel;
        private tk2dTextMesh StarPercentageLabel;

        /// <summary>
        /// Index i holds level i + 1. The page starts at -1 to mark that Show has not yet chosen an
        /// opening page.
        /// </summary>
        private LevelButton[] allLevelButtons = new LevelButton[60];
        private int levelPageNumber = -1;

        void Awake()
        {
            XPBar = GameObject.Find("LevelSelectXPBar").GetComponent<XPBarScript>();
            StarCountLabel = GameObject.Find("StarCountLabel").GetComponent<tk2dTextMesh>();
            StarPercentageLabel = GameObject.Find("StarPercentageLabel").GetComponent<tk2dTextMesh>();
            LevelSelectDifficultyLabel = GameObject.Find("LevelSelectDifficultyLabel").GetComponent<tk2dTextMesh>();

            parentButtonTransform = GameObject.FindGameObjectWithTag("ButtonGroup").transform;

            levelScroll = parentButtonTransform.GetComponent<ScrollScript>();
        }

        // Use this for initialization
        void Start()
        {
            // The buttons are built before the tag searches below, so any tagged objects they
            // create are included in the subscriptions.
            CreateLevelButtons();

            foreach (GameObject obj in GameObject.FindGameObjectsWithTag("Button"))
            {
                obj.GetComponent<tk2dButton>().ButtonPressedEvent += HandleButtonPressedEvent;
            }

            foreach (GameObject obj in GameObject.FindGameObjectsWithTag("LevelButton"))
            {
                obj.GetComponent<tk2dButton>().ButtonPressedEvent += HandleLevelButtonPressedEvent;
            }
        }

        // Update is called once per frame
        void Update()
        {
        }

        public void Show()
        {
            XPBar.Show();

            // Runs only on the first Show; later calls keep whatever page the player left. The
            // level number picks the page in blocks of 15: level 20 gives page 2 and a shift of
            // -600, the same distance NavigateRight moves per page. A missing game state or a
            // level above 60 keeps page 1 with no shift.
            if (levelPageNumber == -1)
            {
                if ((Utils.gameState == null) || (Utils.gameState.LevelDefinition.LevelNumber <= 15))
                {
                    levelPageNumber = 1;
                }
                else if (Utils.gameState.LevelDefinition.LevelNumber <= 30)
                {
                    levelPageNumber = 2;
                    levelScroll.ScrollHorizontal(-600.0f, 0.0f, ScrollScript.ScrollType.EaseInAndOut);
                }
                else if (Utils.gameState.LevelDefinition.LevelNumber <= 45)
                {
                    levelPageNumber = 3;
                    levelScroll.ScrollHorizontal(-1200.0f, 0.0f, ScrollScript.ScrollType.EaseInAndOut);
                }
                else if (Utils.gameState.LevelDefinition.LevelNumber <= 60)
                {
                    levelPageNumber = 4;
                    levelScroll.ScrollHorizontal(-1800.0f, 0.0f, ScrollScript.ScrollType.EaseInAndOut);
                }
                else
                {
                    levelPageNumber = 1;
                }

                SetTitle();
            }

            // Refreshes on every Show, so stars earned since the last visit update the buttons.
            RefreshLevelButtons();
        }

        void CreateLevelButtons()
        {
            // Four pages of three rows by five columns fill all 60 slots, with x = 90 * col + 600
            // * page and y = -115 * row. For example, buttonNumber 22 is page 1, row 1, col 2,
            // placed at (780, -115) as level 23.
            int buttonNumber = 0;
            for (int page = 0; page < 4; page++)
            {
                for (int row = 0; row < 3; row++)
                {
                    for (int col = 0; col < 5; col++)
                    {
                        if (buttonNumber < allLevelButtons.Length)
                        {
                            allLevelButtons[buttonNumber] = new LevelButton(LevelButtonPrefab, parentButtonTransform, new Vector3(90 * col + page * 600, row * -115, 0.0f), buttonNumber + 1);

                            buttonNumber++;
                        }
                    }
                }
            }

            // Star totals needed to open each level, by index. Level 1 is free and level 13 needs
            // 24 stars; the last fifteen levels, on page 4, need 135, 150 and 165 in groups of
            // five.
            allLevelButtons[0].SetUnlockRequirement(0);
            allLevelButtons[1].SetUnlockRequirement(1);
            allLevelButtons[2].SetUnlockRequirement(3);
            allLevelButtons[3].SetUnlockRequirement(5);
            allLevelButtons[4].SetUnlockRequirement(7);
            allLevelButtons[5].SetUnlockRequirement(9);
            allLevelButtons[6].SetUnlockRequirement(11);
            allLevelButtons[7].SetUnlockRequirement(13);
            allLevelButtons[8].SetUnlockRequirement(15);
            allLevelButtons[9].SetUnlockRequirement(17);
            allLevelButtons[10].SetUnlockRequirement(19);
            allLevelButtons[11].SetUnlockRequirement(21);
            allLevelButtons[12].SetUnlockRequirement(24);
            allLevelButtons[13].SetUnlockRequirement(27);
            allLevelButtons[14].SetUnlockRequirement(30);
            allLevelButtons[15].SetUnlockRequirement(32);
            allLevelButtons[16].SetUnlockRequirement(34);
            allLevelButtons[17].SetUnlockRequirement(36);
            allLevelButtons[18].SetUnlockRequirement(38);
            allLevelButtons[19].SetUnlockRequirement(40);
            allLevelButtons[20].SetUnlockRequirement(43);
            allLevelButtons[21].SetUnlockRequirement(46);
            allLevelButtons[22].SetUnlockRequirement(49);
            allLevelButtons[23].SetUnlockRequirement(52);
            allLevelButtons[24].SetUnlockRequirement(55);
            allLevelButtons[25].SetUnlockRequirement(58);
            allLevelButtons[26].SetUnlockRequirement(61);
            allLevelButtons[27].SetUnlockRequirement(64);
            allLevelButtons[28].SetUnlockRequirement(67);
            allLevelButtons[29].SetUnlockRequirement(70);
            allLevelButtons[30].SetUnlockRequirement(72);
            allLevelButtons[31].SetUnlockRequirement(74);
            allLevelButtons[32].SetUnlockRequirement(76);
            allLevelButtons[33].SetUnlockRequirement(78);
            allLevelButtons[34].SetUnlockRequirement(80);
            allLevelButtons[35].SetUnlockRequirement(83);
            allLevelButtons[36].SetUnlockRequirement(86);
            allLevelButtons[37].SetUnlockRequirement(89);
            allLevelButtons[38].SetUnlockRequirement(92);
            allLevelButtons[39].SetUnlockRequirement(95);
            allLevelButtons[40].SetUnlockRequirement(98);
            allLevelButtons[41].SetUnlockRequirement(101);
            allLevelButtons[42].SetUnlockRequirement(104);
            allLevelButtons[43].SetUnlockRequirement(107);
            allLevelButtons[44].SetUnlockRequirement(110);
            allLevelButtons[45].SetUnlockRequirement(135);
            allLevelButtons[46].SetUnlockRequirement(135);
            allLevelButtons[47].SetUnlockRequirement(135);
            allLevelButtons[48].SetUnlockRequirement(135);
            allLevelButtons[49].SetUnlockRequirement(135);
            allLevelButtons[50].SetUnlockRequirement(150);
            allLevelButtons[51].SetUnlockRequirement(150);
            allLevelButtons[52].SetUnlockRequirement(150);
            allLevelButtons[53].SetUnlockRequirement(150);
            allLevelButtons[54].SetUnlockRequirement(150);
            allLevelButtons[55].SetUnlockRequirement(165);
            allLevelButtons[56].SetUnlockRequirement(165);
            allLevelButtons[57].SetUnlockRequirement(165);
            allLevelButtons[58].SetUnlockRequirement(165);
            allLevelButtons[59].SetUnlockRequirement(165);

            // The demo hides both page arrows, so the arrow buttons cannot change the page.
            if (Utils.DemoVersion)
            {
                GameObject.Find("ArrowButton_Left").SetActive(false);
                GameObject.Find("ArrowButton_Right").SetActive(false);
            }

            RefreshLevelButtons();
        }

        void RefreshLevelButtons()
        {
            // Runs first because it sets the stars field that every Refresh call below reads.
            RefreshStarCount();

            // Each button gets its own level's stars from LevelStars[i] plus the total; null slots
            // are skipped.
            int numberOfLevels = allLevelButtons.Length;
            for (int i = 0; i < numberOfLevels; i++)
            {
                if (allLevelButtons[i] != null)
                {
                    allLevelButtons[i].Refresh(Utils.playerState.LevelStars[i], stars);
                }
            }
        }

        void RefreshStarCount()
        {
            stars = Utils.playerState.Stars;

            // Denominator for the display: 135 normally and 180 with bonus levels. The demo's 45
            // overrides both.
            double totalStars = (Utils.BonusLevelsUnlocked) ? 180.0 : 135.0;
            if (Utils.DemoVersion)
            {
                totalStars = 45.0;
            }

            StarCountLabel.text = stars.ToString() + " / " + totalStars.ToString();
            StarCountLabel.Commit();

            // Rounds to the nearest whole percent; 67 stars of 135 is 49.63, shown as 50 %.
            // Math.Round with no mode rounds exact halves to the even neighbour.
            StarPercentageLabel.text = (Math.Round((stars * 100.0) / totalStars)).ToString() + " %";
            StarPercentageLabel.Commit();
        }

        void HandleButtonPressedEvent(tk2dButton source)
        {
            switch (source.name)
            {
                case "ArrowButton_Left":
                    NavigateLeft();
                    break;

                case "ArrowButton_Right":
                    NavigateRight();
                    break;
            }
        }

        /// <summary>
        /// Level buttons are named by their level number. A name that does not parse leaves
        /// clickedLevel at -1, and the press is ignored.
        /// </summary>
        void HandleLevelButtonPressedEvent(tk2dButton source)
        {
            int clickedLevel = -1;
            try
            {
                clickedLevel = Convert.ToInt32(source.name);
            }
            catch (Exception) { }

            // Rechecks the unlock against the live star total, using index clickedLevel - 1,
            // before storing the chosen level in shared state and loading the main scene.
            if ((clickedLevel > -1) && (Utils.playerState.Stars >= allLevelButtons[clickedLevel - 1].UnlockRequirement))
            {
                Utils.gameState = LevelDefinitions.GetLevel(clickedLevel);
                Application.LoadLevel("MainGameScene");
            }
        }

        void NavigateRight()
        {
            // The bonus page can be reached only when bonus levels are unlocked; otherwise paging
            // stops at page 3.
            int maxPages = (Utils.BonusLevelsUnlocked) ? 4 : 3;
            if (levelPageNumber < maxPages)
            {
                levelPageNumber++;
                // Shifts the group by one page width over 0.75 s; levelPageNumber is the only
                // record of which page is showing.
                levelScroll.ScrollHorizontal(-600.0f, 0.75f, ScrollScript.ScrollType.EaseInAndOut);

                SetTitle();
            }
        }

        void NavigateLeft()
        {
            if (levelPageNumber > 1)
            {
                levelPageNumber--;
                levelScroll.ScrollHorizontal(600.0f, 0.75f, ScrollScript.ScrollType.EaseInAndOut);

                SetTitle();
            }
        }

        /// <summary>
        /// Maps the page number to a difficulty name; any other value leaves the label as it was.
        /// </summary>
        void SetTitle()
        {
            switch (levelPageNumber)
            {
                case 1:
                    LevelSelectDifficultyLabel.text = "NORMAL";
                    LevelSelectDifficultyLabel.Commit();
                    break;
                case 2:
                    LevelSelectDifficultyLabel.text = "HARD";
                    LevelSelectDifficultyLabel.Commit();
                    break;
                case 3:
                    LevelSelectDifficultyLabel.text = "EXPERT";
                    LevelSelectDifficultyLabel.Commit();
                    break;
                case 4:
                    LevelSelectDifficultyLabel.text = "BONUS";
                    LevelSelectDifficultyLabel.Commit();
                    break;
            }
        }
    }
}
