/*
 * Drives a single level in this scene. Awake looks up scene objects and sound sources by name or
 * tag, and Start lays out the screen for the device and calls NewGame, which builds the tile grid
 * and the starting path from the castle tiles down to the first level row. Each frame, Update
 * turns short taps into ButtonClick calls and, while not paused, SpawnEnemies releases enemies
 * from the dug frontier along Utils.gameState.Path. Digging moves ActiveEndTile down or sideways
 * through SetActiveEndTile, which extends Path, recomputes the dig buttons and requests the next
 * wave; digging into the boss row sets ActiveEndTile to null and starts the boss stage. Most state
 * lives in the shared Utils.gameState and Utils.playerState objects, and selection state lives in
 * selectedTile and the three dialogs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Dig.Common;

namespace Dig
{
    public class MainGame : MonoBehaviour 
    {
        /// <summary>
        /// Prefabs instantiated at run time: tiles in InitializeTiles, enemies in SpawnEnemies,
        /// mines, towers and supports in the buy methods, and short-lived effects in ShowDigEffect
        /// and ShowParticleEffect. As public fields of a MonoBehaviour they are set from the Unity
        /// inspector.
        /// </summary>
        public GameObject Prefab_GroundTile;
        public GameObject Prefab_Enemy;
        public GameObject Prefab_Mine;
        public GameObject Prefab_TextEffect;
        public GameObject Prefab_Tower;
        public GameObject Prefab_SupportTower;
        public GameObject Prefab_Projectile;
        public GameObject Prefab_DigEffect1;
        public GameObject Prefab_DustEffect;
        public GameObject Prefab_UpgradeEffect;

        /// <summary>
        /// Root objects that Pause hides and Unpause shows again.
        /// </summary>
        private GameObject mainGame;
        private GameObject mainGameCameraObjects;
        private tk2dCamera mainCamera;

        private tk2dSprite CastleSprite;
        private tk2dSprite HillsBackSprite;
        private tk2dSprite HillsMiddleSprite;
        private tk2dSprite HillsFrontSprite;
        private tk2dSprite GrassSprite;
        private tk2dSlicedSprite SkySprite;
        private tk2dSprite RangeCircleSprite;

        /// <summary>
        /// Parent transforms that group spawned objects in the hierarchy; Awake looks them all up.
        /// </summary>
        private Transform GroundParentTransform;
        private Transform EnemyParentTransform;
        private Transform TowerParentTransform;
        private Transform SupportParentTransform;
        private Transform EffectsParentTransform;
        private Transform ProjectileParentTransform;
        private Transform TextEffectParentTransform;
        private Transform DigEffectParentTransform;

        private FOWScript FOW;
        private SummoningStoneScript summoningCircle;
        private SpawnPointScript spawnPoint;
        private BossTileScript bossTile;
        private GameBarScript gameBar;
        private TowerDialogScript towerDialog;
        private UpgradeDialogScript upgradeDialog;
        private MineDialogScript mineDialog;
        private tk2dSprite selectionOverlay;
        private TextEffectScript textEffect;
        private FlashScript flashSprite;
        private EndGameScreenScript EndGameScreen;
        private AudioSource MusicSource;
        private OptionsScreen optionsScreen;
        private StoreScreen storeScreen;
        private TutorialScreen tutorialScreen;
        private LoadingScreen loadingScreen;
        
        private tk2dButton TutorialButton;
        private MouseRts cameraScrollScript;
        private GameObject TutorialScreenMovement;
        private GameObject TowerXPBar;

        /// <summary>
        /// Sound sources. PlaySoundEffect, the Play...Sound helpers and ShowDigEffect play them,
        /// and each checks Utils.playerState.PlaySounds first.
        /// </summary>
        private AudioSource SE_Dig;
        private AudioSource SE_EnemyKilled1;
        private AudioSource SE_EnemyKilled2;
        private AudioSource SE_EnemyKilled3;
        private AudioSource SE_EnemyKilled4;
        private AudioSource SE_EnemyKilled5;
        /// <summary>
        /// Variants played round-robin. Each index field names the next source to play and wraps to
        /// 0 once it reaches the array length, so back-to-back kills or explosions start on
        /// different sources instead of restarting one clip.
        /// </summary>
        private AudioSource[] SE_EnemyKilledEffects;
        private int SE_EnemyKilled_Index;
        private AudioSource SE_MineExplosion1;
        private AudioSource SE_MineExplosion2;
        private AudioSource[] SE_MineExplosionEffects;
        private int SE_MineExplosion_Index;
        private AudioSource SE_Sell;
        private AudioSource SE_StoneExplosion1;
        private AudioSource SE_StoneExplosion2;
        private AudioSource[] SE_StoneExplosionEffects;
        private int SE_StoneExplosion_Index;
        private AudioSource SE_PlaceTower;
        private AudioSource SE_Upgrade;

        /// <summary>
        /// Grid size in columns and rows. It must match the GroundTiles dimensions, because
        /// GetTile, CheckTileIsDiggable and the CheckTileHas helpers bound their checks with these
        /// values.
        /// </summary>
        private int groundTilesX = 5;
        private int groundTilesY = 30;

        /// <summary>
        /// Tiles indexed [column, row]. Grid rows 0 to 4 hold the castle, and level row r of the
        /// level definition sits at grid row r + 5. Rows past the boss row stay null.
        /// </summary>
        private GroundTileScript[,] GroundTiles = new GroundTileScript[5, 30];
        /// <summary>
        /// Frontier tile where the spawn point sits and from which digging continues. It is null
        /// once the boss row has been dug.
        /// </summary>
        private GroundTileScript ActiveEndTile;

        /// <summary>
        /// Holds towers only, not supports. UpdateRelics walks it to hand out bonus XP, and
        /// SellTower removes from it.
        /// </summary>
        private List<TowerScript> allTowers = new List<TowerScript>();

        /// <summary>
        /// Tutorial page that the tutorial button opens. ShowTutorialButton sets it, and
        /// ShowTutorialScreen resets it to None.
        /// </summary>
        private TutorialScreen.DisplayType nextTutorialType;

        /// <summary>
        /// Seconds the left button has been held; -1 means no press is being tracked.
        /// </summary>
        private float mouseHoldTime = -1f;
        /// <summary>
        /// Object under the pointer when the press began. A click only counts if the release lands
        /// on the same object.
        /// </summary>
        private GameObject leftMouseDownGameObject;

        /// <summary>
        /// Tile whose dialog is open; tapping the same tile again deselects it.
        /// </summary>
        private GroundTileScript selectedTile;
        
        /// <summary>
        /// Caches every scene reference before any Start runs, so Start and the later handlers can
        /// use the fields directly. It also marks the game as in play and locks the screen to
        /// portrait.
        /// </summary>
        private void Awake()
        {
            Utils.InGame = true;
            Screen.orientation = ScreenOrientation.Portrait;

            mainGame = GameObject.Find("MainGame");
            mainCamera = GameObject.Find("tk2dCamera").GetComponent<tk2dCamera>();
            cameraScrollScript = GameObject.Find("tk2dCamera").GetComponent<MouseRts>();

            mainGameCameraObjects = GameObject.Find("MainGameCameraObjects");
            HillsFrontSprite = GameObject.Find("HillsFront").GetComponent<tk2dSprite>();
            HillsMiddleSprite = GameObject.Find("HillsMiddle").GetComponent<tk2dSprite>();
            HillsBackSprite = GameObject.Find("HillsBack").GetComponent<tk2dSprite>();
            GrassSprite = GameObject.Find("Grass").GetComponent<tk2dSprite>();
            CastleSprite = GameObject.Find("Castle").GetComponent<tk2dSprite>();
            SkySprite = GameObject.Find("Sky").GetComponent<tk2dSlicedSprite>();
            flashSprite = GameObject.Find("FlashSprite").GetComponent<FlashScript>();
            RangeCircleSprite = GameObject.Find("RangeCircleSprite").GetComponent<tk2dSprite>();
            
            summoningCircle = GameObject.FindGameObjectWithTag("SummoningCircle").GetComponent<SummoningStoneScript>();
            spawnPoint = GameObject.FindGameObjectWithTag("SpawnPoint").GetComponent<SpawnPointScript>();
            bossTile = GameObject.FindGameObjectWithTag("BossTile").GetComponent<BossTileScript>();
            gameBar = GameObject.FindGameObjectWithTag("GameBar").GetComponent<GameBarScript>();
            towerDialog = GameObject.FindGameObjectWithTag("TowerDialog").GetComponent<TowerDialogScript>();
            upgradeDialog = GameObject.FindGameObjectWithTag("UpgradeDialog").GetComponent<UpgradeDialogScript>();
            mineDialog = GameObject.FindGameObjectWithTag("MineDialog").GetComponent<MineDialogScript>();
            FOW = GameObject.FindGameObjectWithTag("FOW").GetComponent<FOWScript>();
            selectionOverlay = GameObject.FindGameObjectWithTag("SelectionOverlay").GetComponent<tk2dSprite>();
            EndGameScreen = GameObject.Find("EndGameScreen").GetComponent<EndGameScreenScript>();
            MusicSource = GameObject.Find("MusicSource").GetComponent<AudioSource>();
            optionsScreen = GameObject.Find("OptionsScreen").GetComponent<OptionsScreen>();
            storeScreen = GameObject.Find("StoreScreen").GetComponent<StoreScreen>();
            tutorialScreen = GameObject.Find("TutorialScreen").GetComponent<TutorialScreen>();
            loadingScreen = GameObject.Find("LoadingScreen").GetComponent<LoadingScreen>();

            TutorialButton = GameObject.Find("TutorialButton").GetComponent<tk2dButton>();
            DigEffectParentTransform = GameObject.Find("DigEffectParent").transform;
            TutorialScreenMovement = GameObject.Find("TutorialScreenMovement");
            TowerXPBar = GameObject.Find("TowerXPBar");

            EnemyParentTransform = GameObject.FindGameObjectWithTag("EnemyParent").transform;
            GroundParentTransform = GameObject.FindGameObjectWithTag("GroundParent").transform;
            TowerParentTransform = GameObject.FindGameObjectWithTag("TowerParent").transform;
            SupportParentTransform = GameObject.FindGameObjectWithTag("SupportParent").transform;
            EffectsParentTransform = GameObject.FindGameObjectWithTag("EffectsParent").transform;
            ProjectileParentTransform = GameObject.FindGameObjectWithTag("ProjectileParent").transform;
            TextEffectParentTransform = GameObject.FindGameObjectWithTag("TextEffectParent").transform;

            // Gives ProjectileManager the projectile prefab, its parent and the count 200 before
            // any tower can fire.
            ProjectileManager.Setup(Prefab_Projectile, ProjectileParentTransform, 200);
            // Creates one text effect instance, which starts hidden. CollectResources reuses it
            // for every pickup popup.
            textEffect = ((GameObject)Instantiate(Prefab_TextEffect)).GetComponent<TextEffectScript>();
            textEffect.Hide();

            // When the scene is entered with no level chosen, level 2's definition is loaded so
            // the rest of setup has a gameState to read.
            if (Utils.gameState == null)
            {
                Utils.gameState = LevelDefinitions.GetLevel(2);
            }
            
            // Both overlay screens get z = 2 and keep their x and y.
            tutorialScreen.transform.localPosition = new Vector3(tutorialScreen.transform.localPosition.x, tutorialScreen.transform.localPosition.y, 2f);
            loadingScreen.transform.localPosition = new Vector3(loadingScreen.transform.localPosition.x, loadingScreen.transform.localPosition.y, 2f);
            // The loading screen drives startup: music and ad fetching begin when it is almost
            // done, and camera input is unlocked when it finishes.
            loadingScreen.LoadingAlmostComplete += new LoadingScreen.LoadingAlmostCompleteEventHandler(HandleLoadingScreenLoadingAlmostComplete);
            loadingScreen.LoadingComplete += new LoadingScreen.LoadingCompleteEventHandler(HandleLoadingScreenLoadingComplete);

            SE_Dig = GameObject.Find("SE_Dig").GetComponent<AudioSource>();
            SE_EnemyKilled1 = GameObject.Find("SE_EnemyKilled1").GetComponent<AudioSource>();
            SE_EnemyKilled2 = GameObject.Find("SE_EnemyKilled2").GetComponent<AudioSource>();
            SE_EnemyKilled3 = GameObject.Find("SE_EnemyKilled3").GetComponent<AudioSource>();
            SE_EnemyKilled4 = GameObject.Find("SE_EnemyKilled4").GetComponent<AudioSource>();
            SE_EnemyKilled5 = GameObject.Find("SE_EnemyKilled5").GetComponent<AudioSource>();
            // Order in this array is the order PlayEnemyKilledSound cycles through.
            SE_EnemyKilledEffects = new AudioSource[5] { SE_EnemyKilled1, SE_EnemyKilled2, SE_EnemyKilled3, SE_EnemyKilled4, SE_EnemyKilled5 };

            SE_MineExplosion1 = GameObject.Find("SE_MineExplosion1").GetComponent<AudioSource>();
            SE_MineExplosion2 = GameObject.Find("SE_MineExplosion2").GetComponent<AudioSource>();
            SE_MineExplosionEffects = new AudioSource[2] { SE_MineExplosion1, SE_MineExplosion2 };

            SE_Sell = GameObject.Find("SE_Sell").GetComponent<AudioSource>();

            SE_StoneExplosion1 = GameObject.Find("SE_StoneExplosion1").GetComponent<AudioSource>();
            SE_StoneExplosion2 = GameObject.Find("SE_StoneExplosion2").GetComponent<AudioSource>();
            SE_StoneExplosionEffects = new AudioSource[2] { SE_StoneExplosion1, SE_StoneExplosion2 };

            SE_PlaceTower = GameObject.Find("SE_PlaceTower").GetComponent<AudioSource>();

            SE_Upgrade = GameObject.Find("SE_Upgrade").GetComponent<AudioSource>();
        }

        private void HandleFlurryManagerspaceWillLeaveApplicationEvent(string obj)
        {
            Pause();
        }

        /// <summary>
        /// Starts the music only if the player has it enabled, and asks Utils to fetch an
        /// interstitial ad.
        /// </summary>
        private void HandleLoadingScreenLoadingAlmostComplete(object sender, EventArgs e)
        {
            if (Utils.playerState.PlayMusic)
            {
                MusicSource.Play();
            }

            Utils.FetchInterstitialAd();
        }

        /// <summary>
        /// Unlocks camera scrolling when loading ends, then shows the welcome tutorial once. The
        /// flag is cleared first so the page cannot show a second time.
        /// </summary>
        private void HandleLoadingScreenLoadingComplete(object sender, EventArgs e)
        {
            cameraScrollScript.locked = false;

            if (Utils.gameState.tutorial_ShowWelcome)
            {
                Utils.gameState.tutorial_ShowWelcome = false;
                ShowTutorialScreen(TutorialScreen.DisplayType.Welcome);
            }
        }

        /// <summary>
        /// Start runs after every Awake in the scene, so all cached references are ready here.
        /// Dialogs, the tutorial screen, the tutorial button, the selection overlay and the range
        /// circle begin hidden. The end-of-game and portal events are hooked up, and then NewGame
        /// builds the level.
        /// </summary>
        private void Start()
        {
            HandleResolutionsAndAds();
            SetupForIAPStore();

            towerDialog.Hide();
            upgradeDialog.Hide();
            mineDialog.Hide();
            tutorialScreen.Hide();

            TutorialButton.gameObject.SetActive(false);
            selectionOverlay.gameObject.SetActive(false);
            
            ShowRangeCircle(false, null);

            EndGameScreen.Deactivate();
            // When the end screen finishes, HandleEndGameScreenEndGameScreenComplete returns to
            // the main menu scene.
            EndGameScreen.EndGameScreenComplete += new EndGameScreenScript.EndGameScreenCompleteEventHandler(HandleEndGameScreenEndGameScreenComplete);

            // Each portal closing advances the tutorial chain in HandleSpawnPointPortalClosed.
            spawnPoint.PortalClosed += new SpawnPointScript.PortalClosedEventHandler(HandleSpawnPointPortalClosed);
            
            optionsScreen.Hide(true);
            storeScreen.Hide();

            // The level number is read back from the shared game state.
            NewGame(Utils.gameState.LevelDefinition.LevelNumber);

            Utils.FetchAndDisplayAdForGameBottom();
        }
        
        /// <summary>
        /// Input is an else-if chain, so each frame handles only one of Escape, press, release or
        /// hold timing, and Escape wins. A tap is a press and release within 0.3 seconds on the
        /// same collider. For example, pressing a tile, holding 0.2 s and releasing on it calls
        /// ButtonClick; holding longer, or releasing somewhere else (as when dragging the camera),
        /// does nothing.
        /// </summary>
        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                HandleBackButton();
            }
            else if (Input.GetMouseButtonDown(0))
            {
                mouseHoldTime = 0f;
                // Keeps the first object hit if a second down event arrives before a release.
                if (leftMouseDownGameObject == null)
                {
                    leftMouseDownGameObject = GetClickedGameObject();
                }
            }
            else if (Input.GetMouseButtonUp(0))
            {
                if (mouseHoldTime < 0.3f && leftMouseDownGameObject != null)
                {
                    GameObject clickedGameObject = GetClickedGameObject();
                    if (clickedGameObject != null && clickedGameObject == leftMouseDownGameObject)
                    {
                        ButtonClick(leftMouseDownGameObject);
                    }
                }

                // Every release clears the tracking state, whether or not a click fired.
                leftMouseDownGameObject = null;
                mouseHoldTime = -1f;
            }
            else if (mouseHoldTime >= 0f)
            {
                // Time.deltaTime scales with Time.timeScale, so the hold timer stands still while
                // the tutorial freezes time.
                mouseHoldTime += Time.deltaTime;
            }

            // Spawning stops while paused, and so does the wave cooldown.
            if (!Utils.gameState.Paused)
            {
                SpawnEnemies();
            }
        }

        /// <summary>
        /// Handles the back button in priority order. It is ignored during loading, closes an open
        /// tutorial, pauses a running game, and in the paused state closes options or the store
        /// before it finally resumes.
        /// </summary>
        private void HandleBackButton()
        {
            if (loadingScreen.gameObject.activeSelf)
            {
                
            }
            else if (tutorialScreen.gameObject.activeSelf)
            {
                CloseTutorialScreen();
            }
            else if (!Utils.gameState.Paused)
            {
                Pause();
            }
            else if (optionsScreen.gameObject.activeSelf)
            {
                // The options screen's Hide(false) result decides whether to leave; when it
                // returns false the screen stays open.
                if (optionsScreen.Hide(false))
                {
                    CloseOptions();
                }
            }
            else if (storeScreen.gameObject.activeSelf)
            {
                CloseStore();
            }
            else
            {
                Unpause();
            }
        }

        /// <summary>
        /// Hides the pause-menu store button unless the IAP store is enabled and at least one kind
        /// of ad is shown.
        /// </summary>
        private void SetupForIAPStore()
        {
            GameObject storeButton = GameObject.Find("PauseMenuStoreButton");
            // Example: ShowIAPStore true with both ad types off still hides the button.
            if (!Utils.ShowIAPStore || (!Utils.ShowBannerAds && !Utils.ShowInterstitialAds))
            {
                storeButton.SetActive(false);
            }
        }

        /// <summary>
        /// Positions are set to absolute values first and only then nudged per aspect ratio, so a
        /// second call from Unpause reapplies the same layout instead of stacking position offsets.
        /// Dialogs sit at y 50 when the player wants the build menu at the bottom and at 712
        /// otherwise, and they get close buttons only in the bottom layout.
        /// </summary>
        private void HandleResolutionsAndAds()
        {
            gameBar.transform.localPosition = new Vector3(gameBar.transform.localPosition.x, 778, gameBar.transform.localPosition.z);
            mineDialog.transform.localPosition = new Vector3(mineDialog.transform.localPosition.x, Utils.playerState.ShowBuildMenuAtBottom ? 50 : 712, mineDialog.transform.localPosition.z);
            upgradeDialog.transform.localPosition = new Vector3(upgradeDialog.transform.localPosition.x, Utils.playerState.ShowBuildMenuAtBottom ? 50 : 712, upgradeDialog.transform.localPosition.z);
            towerDialog.transform.localPosition = new Vector3(towerDialog.transform.localPosition.x, Utils.playerState.ShowBuildMenuAtBottom ? 50 : 712, towerDialog.transform.localPosition.z);
            TowerXPBar.transform.localPosition = new Vector3(TowerXPBar.transform.localPosition.x, Utils.playerState.ShowBuildMenuAtBottom ? 0 : -130, TowerXPBar.transform.localPosition.z);

            mineDialog.ShowCloseButton(Utils.playerState.ShowBuildMenuAtBottom);
            upgradeDialog.ShowCloseButton(Utils.playerState.ShowBuildMenuAtBottom);
            towerDialog.ShowCloseButton(Utils.playerState.ShowBuildMenuAtBottom);

            // Like the dialogs, the tutorial button moves with the build-menu choice: y 690 for
            // the bottom layout, 590 otherwise.
            TutorialButton.transform.localPosition = new Vector3(60f, Utils.playerState.ShowBuildMenuAtBottom ? 690 : 590, 3f);
            towerDialog.PositionTutorialArrows();


            // Zoom is based on width for 3:2 screens and on height for all others. A
            // 960-pixel-wide 3:2 screen gets 960 / 480 = 2; a 1600-pixel-tall screen of another
            // ratio gets 1600 / 800 = 2.
            if (Utils.DeviceAspectRatio == Utils.AspectRatio.x3y2)
            {
                mainCamera.ZoomFactor = Utils.ScreenWidth / 480f;
            }
            else
            {
                mainCamera.ZoomFactor = Utils.ScreenHeight / 800f;
            }

            // On 3:2 screens the game bar and tutorial button move up 26 units. The dialogs move
            // 26 units further toward the edge they sit at: down for the bottom layout, up for the
            // top one.
            if (Utils.DeviceAspectRatio == Utils.AspectRatio.x3y2)
            {
                gameBar.transform.localPosition += new Vector3(0f, 26f, 0f);
                TutorialButton.transform.localPosition += new Vector3(0f, 26f, 0f);

                if (Utils.playerState.ShowBuildMenuAtBottom)
                {
                    mineDialog.transform.localPosition -= new Vector3(0f, 26f, 0f);
                    upgradeDialog.transform.localPosition -= new Vector3(0f, 26f, 0f);
                    towerDialog.transform.localPosition -= new Vector3(0f, 26f, 0f);
                }
                else
                {
                    mineDialog.transform.localPosition += new Vector3(0f, 26f, 0f);
                    upgradeDialog.transform.localPosition += new Vector3(0f, 26f, 0f);
                    towerDialog.transform.localPosition += new Vector3(0f, 26f, 0f);
                }
            }
            else if (Utils.DeviceAspectRatio == Utils.AspectRatio.x9y15)
            {
            }
            else if (Utils.DeviceAspectRatio == Utils.AspectRatio.x10y16)
            {
                // Wider ratios widen the game bar and shift the tutorial button left by growing
                // amounts: 6 and 10 for 10:16, 13 and 26 for 2:3, and 30 and 60 for 3:4 and 4:5.
                // 9:15 needs no change.
                gameBar.SetWidthAdjustment(10f * 0.6f);
                TutorialButton.transform.localPosition += new Vector3(-10f, 0f, 0f);
            }
            else if (Utils.DeviceAspectRatio == Utils.AspectRatio.x2y3)
            {
                gameBar.SetWidthAdjustment(13f);
                TutorialButton.transform.localPosition += new Vector3(-26f, 0f, 0f);
            }
            else if (Utils.DeviceAspectRatio == Utils.AspectRatio.x3y4 || Utils.DeviceAspectRatio == Utils.AspectRatio.x4y5)
            {
                gameBar.SetWidthAdjustment(30f);
                TutorialButton.transform.localPosition += new Vector3(-60f, 0f, 0f);
            }
        }
        
        /// <summary>
        /// Resets time scale, builds the tiles and castle art, then sets per-level tutorial flags.
        /// InitializeTiles has already called SetActiveEndTile once by then, so the mine reminder
        /// flags set for levels 9 and 20 are read on the next dig rather than at start.
        /// </summary>
        private void NewGame(int levelNumber)
        {
            Time.timeScale = 1f;

            InitializeTiles();
            UpdateCastleGraphic();

            gameBar.UpdateLabels();

            // Only level 1 keeps the movement hint object, hidden, because CloseTutorialScreen may
            // reveal it after the welcome page; every other level destroys it.
            if (Utils.gameState.LevelDefinition.LevelNumber == 1)
            {
                TutorialScreenMovement.SetActive(false);
            }
            else
            {
                Destroy(TutorialScreenMovement);
            }

            // Level 1 arms the whole tutorial chain and hides the dig icons that the first
            // SetActiveEndTile call may have shown.
            if (Utils.gameState.LevelDefinition.LevelNumber == 1)
            {
                Utils.gameState.tutorial_ShowWelcome = true;
                Utils.gameState.tutorial_ShowDigHelp = true;
                Utils.gameState.tutorial_ShowTowerArrows = true;
                Utils.gameState.tutorial_ShowGoldHelp = true;
                Utils.gameState.tutorial_SkipHelp = true;
                Utils.gameState.tutorial_ShowSpecialHelp = true;
                Utils.gameState.tutorial_ShowUpgradeHelp = true;
                spawnPoint.HideDiggableIcons();
            }
            else if (Utils.gameState.LevelDefinition.LevelNumber == 2)
            {
                // Level 2 offers the crystal tutorial at once and arms the support and mine help
                // that later crystal pickups and portal closings show.
                ShowTutorialButton(TutorialScreen.DisplayType.Crystal);
                Utils.gameState.tutorial_ShowSupportHelp = true;
                Utils.gameState.tutorial_ShowMinesHelp = true;
            }
            else if (Utils.gameState.LevelDefinition.LevelNumber == 9)
            {
                Utils.gameState.tutorial_ShowMinesReminderHelp1 = true;
            }
            else if (Utils.gameState.LevelDefinition.LevelNumber == 20)
            {
                Utils.gameState.tutorial_ShowMinesReminderHelp2 = true;
            }
        }

        /// <summary>
        /// Counts the spawn cooldown down in milliseconds, scaled by SpeedModifier, and releases at
        /// most one enemy per frame. Adding EnemySpawnSpeed to the cooldown, instead of setting it,
        /// keeps any overshoot. With a cooldown of 0 and a 16 ms frame at modifier 1, it falls to
        /// -16, and a spawn speed of 1000 then makes the next wait 984 ms.
        /// </summary>
        private void SpawnEnemies()
        {
            if (Utils.gameState.CurrentEnemySpawnData != null)
            {
                Utils.gameState.EnemySpawnCooldown -= Time.deltaTime * 1000f * Utils.gameState.SpeedModifier;
                if (Utils.gameState.EnemySpawnCooldown <= 0f && Utils.gameState.CurrentEnemySpawnData.EnemiesRemaining > 0)
                {
                    Utils.gameState.CurrentEnemySpawnData.EnemiesRemaining--;
                    Utils.gameState.EnemySpawnCooldown += Utils.gameState.CurrentEnemySpawnData.EnemySpawnSpeed;

                    var go = (GameObject)(Instantiate(Prefab_Enemy));
                    EnemyScript es = go.GetComponent<EnemyScript>();
                    // Both events are hooked before activation, so escapes and kills reach the
                    // handlers that remove the enemy from ActivateEnemies.
                    es.EnemyEscaped += new EnemyScript.EnemyEscapedEventHandler(HandleEnemyEscaped);
                    es.EnemyKilled += new EnemyScript.EnemyKilledEventHandler(HandleEnemyKilled);                    
                    go.transform.parent = EnemyParentTransform;
                    Utils.gameState.ActivateEnemies.Add(es);

                    // While a frontier exists, enemies start on the last path tile and head for
                    // the one before it, index Count - 2. Path holds at least the castle tile and
                    // the frontier tile at this point.
                    if (ActiveEndTile != null)
                    {
                        es.Activate(EnemyDefinitions.GetEnemyData(
                            Utils.gameState.CurrentEnemySpawnData.EnemyType, Utils.gameState.CurrentEnemySpawnData.EnemyLevel, 
                            Utils.gameState.Path[Utils.gameState.Path.Count - 1].Position, 
                            Utils.gameState.Path[Utils.gameState.Path.Count - 2].Position, Utils.gameState.Path.Count - 2));
                    }
                    else if (bossTile.Position.x == Utils.gameState.Path[Utils.gameState.Path.Count - 1].Position.x)
                    {
                        // Boss stage with the boss tile lined up in x with the last path tile:
                        // enemies go straight from the boss tile to that tile, index Count - 1.
                        es.Activate(EnemyDefinitions.GetEnemyData(
                            Utils.gameState.CurrentEnemySpawnData.EnemyType, Utils.gameState.CurrentEnemySpawnData.EnemyLevel, 
                            bossTile.Position, Utils.gameState.Path[Utils.gameState.Path.Count - 1].Position, Utils.gameState.Path.Count - 1));
                    }
                    else
                    {
                        // Otherwise they first head for a point on the boss tile's row directly
                        // below the last path tile, with index Count.
                        es.Activate(EnemyDefinitions.GetEnemyData(Utils.gameState.CurrentEnemySpawnData.EnemyType, Utils.gameState.CurrentEnemySpawnData.EnemyLevel, bossTile.Position, 
                            new Vector3(Utils.gameState.Path[Utils.gameState.Path.Count - 1].Position.x, bossTile.Position.y, 0f), Utils.gameState.Path.Count
                        ));
                    }

                    // When a wave runs out, SetNextEnemyData decides whether spawning continues.
                    // On false the portal closes, and in the boss stage EndGame is set so
                    // CheckIfLastEnemy can end the level once ActivateEnemies is empty.
                    if (Utils.gameState.CurrentEnemySpawnData.EnemiesRemaining <= 0)
                    {
                        if (Utils.gameState.SetNextEnemyData(Utils.gameState.CurrentEnemySpawnData.EnemySpawnSpeed))
                        {
                        }
                        else
                        {
                            if (ActiveEndTile == null)
                            {
                                Utils.gameState.EndGame = true;
                            }
                            spawnPoint.ClosePortal();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pays for a kill. Gold is scaled by the player's modifier and rounded with Math.Round's
        /// default banker's rounding: 10 gold with a 0.25 modifier gives 12.5, which rounds to 12,
        /// while 14 gold gives 17.5, which rounds to 18. The enemy is removed before
        /// CheckIfLastEnemy, so the last kill brings the count to zero.
        /// </summary>
        private void HandleEnemyKilled(object sender, EnemyKilledEventArgs e)
        {
            PlayEnemyKilledSound();

            Utils.gameState.ActivateEnemies.Remove((EnemyScript)sender);
            Utils.gameState.IncrementEnemyKillCount(e.XPValue);

            double gold = Convert.ToDouble(e.GoldValue);
            gold += gold * Utils.playerState.GetEnemyGoldModifier();
            UpdateGold(Convert.ToInt32(Math.Round(gold, 0)));

            CheckIfLastEnemy();
        }

        /// <summary>
        /// An escaped enemy always triggers the screen flash, but a stone is lost only while any
        /// remain. Losing the last stone ends the level as StonesZero. Otherwise the escape counts
        /// like a kill for CheckIfLastEnemy, so a level can still end as BossKilled when its last
        /// enemy leaves.
        /// </summary>
        private void HandleEnemyEscaped(object sender, EnemyEscapedEventArgs e)
        {
            Utils.gameState.ActivateEnemies.Remove((EnemyScript)sender);
            flashSprite.Activate();

            if (Utils.gameState.SummoningStones > 0)
            {
                PlayStoneExplosionSound();

                Utils.gameState.SummoningStones--;
                summoningCircle.SetStonesRemaining(Utils.gameState.SummoningStones);
                
                if (Utils.playerState.PlayVibrations)
                {
                    // Vibrates only when the player has vibrations on.
                    Handheld.Vibrate();
                }

                if (Utils.gameState.SummoningStones > 0)
                {
                    CheckIfLastEnemy();
                }
                else
                {
                    // The IsActive guards here and in CheckIfLastEnemy keep a second ending from
                    // overwriting an end state already on screen.
                    if (!EndGameScreen.IsActive())
                    {
                        Utils.gameState.EndState = GameState.EndGameState.StonesZero;
                        EndGameScreen.Activate();
                    }
                }
            }
        }

        /// <summary>
        /// Ends the level only when EndGame is set (the boss stage's last wave finished spawning)
        /// and ActivateEnemies is empty.
        /// </summary>
        private void CheckIfLastEnemy()
        {
            if (Utils.gameState.EndGame && Utils.gameState.ActivateEnemies.Count == 0)
            {
                if (!EndGameScreen.IsActive())
                {
                    Utils.gameState.EndState = GameState.EndGameState.BossKilled;
                    EndGameScreen.Activate();
                }
            }
        }

        private void HandleEndGameScreenEndGameScreenComplete(object sender, EventArgs e)
        {
            Application.LoadLevel("MainMenuScene");
        }

        /// <summary>
        /// Casts a ray from the main camera through the pointer, up to 1000 units, against
        /// colliders on the GUIButton and GroundTiles layers only. Returns null on a miss.
        /// </summary>
        private GameObject GetClickedGameObject()
        {
            RaycastHit hit = new RaycastHit();
            // Builds a bit mask with one bit per layer index.
            LayerMask mask = ((1 << LayerMask.NameToLayer("GUIButton")) | ((1 << LayerMask.NameToLayer("GroundTiles"))));

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 1000f, mask))
            {
                return hit.collider.gameObject;
            }

            return null;
        }

        /// <summary>
        /// Picks sprites by name from the player's tower level and speed mode. Tower level 3 in
        /// speed mode uses "Castle_3_Red" and "Sky_Red"; outside speed mode it uses "Castle_3" and
        /// "Sky_Blue". The speed button calls this again so the scenery follows the toggle.
        /// </summary>
        private void UpdateCastleGraphic()
        {
            CastleSprite.spriteId = CastleSprite.GetSpriteIdByName("Castle_" + Utils.playerState.TowerLevel.ToString() + (Utils.gameState.speedMode ? "_Red" : string.Empty));
            SkySprite.spriteId = SkySprite.GetSpriteIdByName("Sky_" + (Utils.gameState.speedMode ? "Red" : "Blue"));
            HillsBackSprite.spriteId = HillsBackSprite.GetSpriteIdByName("Hills_Back" + (Utils.gameState.speedMode ? "_Red" : string.Empty));
            HillsMiddleSprite.spriteId = HillsMiddleSprite.GetSpriteIdByName("Hills_Middle" + (Utils.gameState.speedMode ? "_Red" : string.Empty));
            HillsFrontSprite.spriteId = HillsFrontSprite.GetSpriteIdByName("Hills_Front" + (Utils.gameState.speedMode ? "_Red" : string.Empty));
            GrassSprite.spriteId = GrassSprite.GetSpriteIdByName("Grass" + (Utils.gameState.speedMode ? "_Red" : string.Empty));
        }

        /// <summary>
        /// Builds the level in three passes. It creates tile objects row by row down to the boss
        /// row, marks the castle tiles for the player's tower level and seeds Path with them, then
        /// gives each level row its tile types and counts skulls. It ends by making grid tile [2,
        /// 5] the first frontier.
        /// </summary>
        private void InitializeTiles()
        {
            // Grid rows 0 to 4 are always created, and grid row r maps to level row r - 5. Tile
            // centres step 80 units: column c sits at x = 80c + 80 and row r at y = 560 - 80r, so
            // [2, 4] is at (240, 240).
            for (int row = 0; row < Utils.gameState.LevelDefinition.Rows.Length + 5; row++)
            {
                if (((row - 5) < 0) || Utils.gameState.LevelDefinition.IsGroundRow(row - 5))
                {
                    for (int col = 0; col < groundTilesX; col++)
                    {
                        GroundTiles[col, row] = ((GameObject)(Instantiate(Prefab_GroundTile))).GetComponent<GroundTileScript>();
                        GroundTiles[col, row].Setup(Prefab_GroundTile, GroundParentTransform, new Vector3((col * 80) + 80f, (row * -80) + 560, 0f), col, row);
                        GroundTiles[col, row].GroundSprite.name = "GroundTile_" + row.ToString() + "_" + col.ToString();
                    }
                }
                else
                {
                    // The first non-ground level row becomes the boss row. Its grid index goes
                    // into bossTile.Y, the boss tile is placed at y = 520 - 80r (40 units below a
                    // tile in that row), and the camera's MaxYPosition becomes that y minus 240.
                    // Tile creation stops here.
                    bossTile.Y = row;
                    bossTile.transform.localPosition = new Vector3(bossTile.transform.localPosition.x, (row * -80) + 520, bossTile.transform.localPosition.z);

                    cameraScrollScript.MaxYPosition = bossTile.transform.localPosition.y - 240f;

                    break;
                }
            }

            // Column 2 of each built castle row joins Path, flanked by columns 1 and 3. Rows 4
            // down to 1 are added for tower levels 0 to 3, level 4 adds the outer tiles of row 4,
            // and level 5 adds row 0. Insert(0, ...) keeps Path ordered from top to bottom, so
            // Path[0] is the highest castle tile.
            GroundTiles[1, 4].SetActive(Utils.TileType.Tower, false);
            GroundTiles[2, 4].SetActive(Utils.TileType.Tower, true, true, false, true);
            GroundTiles[3, 4].SetActive(Utils.TileType.Tower, false);
            GroundTileScript lastActiveTile = GroundTiles[2, 4];
            Utils.gameState.Path.Insert(0, lastActiveTile);

            if (Utils.playerState.GetTowerLevel() >= 1)
            {
                GroundTiles[1, 3].SetActive(Utils.TileType.TowerWindow, true);
                GroundTiles[2, 3].SetActive(Utils.TileType.Tower, true, true, false, true);
                GroundTiles[3, 3].SetActive(Utils.TileType.TowerWindow, true);
                lastActiveTile = GroundTiles[2, 3];
                Utils.gameState.Path.Insert(0, lastActiveTile);
            }
            if (Utils.playerState.GetTowerLevel() >= 2)
            {
                GroundTiles[1, 2].SetActive(Utils.TileType.Tower, false);
                GroundTiles[2, 2].SetActive(Utils.TileType.Tower, true, true, false, true);
                GroundTiles[3, 2].SetActive(Utils.TileType.Tower, false);
                lastActiveTile = GroundTiles[2, 2];
                Utils.gameState.Path.Insert(0, lastActiveTile);
            }
            if (Utils.playerState.GetTowerLevel() >= 3)
            {
                GroundTiles[1, 1].SetActive(Utils.TileType.TowerWindow, true);
                GroundTiles[2, 1].SetActive(Utils.TileType.Tower, true, true, false, true);
                GroundTiles[3, 1].SetActive(Utils.TileType.TowerWindow, true);
                lastActiveTile = GroundTiles[2, 1];
                Utils.gameState.Path.Insert(0, lastActiveTile);
            }
            if (Utils.playerState.GetTowerLevel() >= 4)
            {
                GroundTiles[0, 4].SetActive(Utils.TileType.Tower, false);
                GroundTiles[4, 4].SetActive(Utils.TileType.Tower, false);
            }
            if (Utils.playerState.GetTowerLevel() >= 5)
            {
                GroundTiles[1, 0].SetActive(Utils.TileType.Tower, false);
                GroundTiles[2, 0].SetActive(Utils.TileType.Tower, true, true, false, true);
                GroundTiles[3, 0].SetActive(Utils.TileType.Tower, false);
                lastActiveTile = GroundTiles[2, 0];
                Utils.gameState.Path.Insert(0, lastActiveTile);
            }

            // The summoning circle sits on the highest castle tile built.
            summoningCircle.transform.localPosition = lastActiveTile.GroundSprite.transform.localPosition;

            int totalSkulls = 0;

            // Here row is the level row, shifted by 5 into the grid. Null rows and non-ground rows
            // are skipped.
            for (int row = 0; row < Utils.gameState.LevelDefinition.Rows.Length; row++)
            {
                if (Utils.gameState.LevelDefinition.Rows[row] != null && Utils.gameState.LevelDefinition.IsGroundRow(row))
                {
                    for (int col = 0; col < groundTilesX; col++)
                    {
                        GroundTiles[col, row + 5].SetActive(Utils.GetTileType(Utils.gameState.LevelDefinition.Rows[row][col]), false);

                        if (Utils.GetTileType(Utils.gameState.LevelDefinition.Rows[row][col]) == Utils.TileType.Skull)
                        {
                            totalSkulls++;
                        }
                    }
                }
            }

            // SkullsMax is the level's skull total, shown in the skull pickup text.
            Utils.gameState.SkullsMax = totalSkulls;

            // The first frontier is the centre column of the first level row.
            SetActiveEndTile(GroundTiles[2, 5]);
        }

        /// <summary>
        /// Makes activeTile the new frontier. A non-null tile next to the old frontier opens the
        /// wall between them; null means the boss row was dug. Path then grows, the dig buttons are
        /// recomputed and the next wave is requested: the portal opens if SetNextEnemyData returns
        /// true, otherwise the dig icons show.
        /// </summary>
        private void SetActiveEndTile(GroundTileScript activeTile)
        {
            // A selected tile that is being dug loses its dialog before it changes.
            if (activeTile != null && activeTile == selectedTile)
            {
                DeselectTile();
            }

            if (ActiveEndTile != null && activeTile != null)
            {
                int x = activeTile.X;
                int y = activeTile.Y;

                // Old frontier directly above means a downward dig, which also raises
                // EnemySpawnGroundLevel and moves the fog down a step.
                if (ActiveEndTile == GetTile(x, y - 1))
                {
                    activeTile.SetDugNorth(true);
                    ActiveEndTile.SetDugSouth(true);

                    Utils.gameState.EnemySpawnGroundLevel++;
                    FOW.MoveDown();
                }
                else if (ActiveEndTile == GetTile(x + 1, y))
                {
                    // Old frontier to the east, so the new tile opens its east side and the old
                    // tile its west; the next branch mirrors this for a westward neighbour.
                    activeTile.SetDugEast(true);
                    ActiveEndTile.SetDugWest(true);                    
                }
                else if (ActiveEndTile == GetTile(x - 1, y))
                {
                    activeTile.SetDugWest(true);
                    ActiveEndTile.SetDugEast(true);
                }
            }
            else if (ActiveEndTile != null)
            {
                // Digging from the old frontier into the boss row.
                Utils.gameState.EnemySpawnGroundLevel++;
                ActiveEndTile.SetDugSouth(true);
                FOW.MoveDownBoss();
            }
            else if (activeTile != null)
            {
                // Only the first call, from InitializeTiles, has no old frontier. That tile opens
                // toward the castle, and the fog is placed 50 units below it.
                activeTile.SetDugNorth(true);
                FOW.transform.localPosition = new Vector3(FOW.transform.localPosition.x, activeTile.GroundSprite.transform.localPosition.y - 50f, FOW.transform.localPosition.z);
            }

            ActiveEndTile = activeTile;
            SetDigableTiles();

            if (ActiveEndTile != null)
            {
                // The new frontier becomes the last Path entry, which SpawnEnemies uses as the
                // spawn start.
                Utils.gameState.Path.Add(ActiveEndTile);
                ActiveEndTile.SetDug(true);
                spawnPoint.SetPosition(ActiveEndTile.Position);
                
                if (Utils.gameState.SetNextEnemyData(2500f))
                {
                    spawnPoint.ShowPortal(ActiveEndTile);
                }
                else
                {
                    spawnPoint.ShowDiggableIcons();
                }
            }
            else
            {
                // In the boss stage the spawn point moves to the boss tile, and a portal with no
                // tile opens if another wave is available.
                spawnPoint.SetPosition(bossTile.Position);

                if (Utils.gameState.SetNextEnemyData(3500f))
                {
                    spawnPoint.ShowPortal(null);
                }
            }

            // Each mine reminder shows once, on the first frontier change after it is armed.
            if (Utils.gameState.tutorial_ShowMinesReminderHelp1)
            {
                Utils.gameState.tutorial_ShowMinesReminderHelp1 = false;
                ShowTutorialButton(TutorialScreen.DisplayType.MinesReminder1);
            }
            else if (Utils.gameState.tutorial_ShowMinesReminderHelp2)
            {
                Utils.gameState.tutorial_ShowMinesReminderHelp2 = false;
                ShowTutorialButton(TutorialScreen.DisplayType.MinesReminder2);
            }
        }

        /// <summary>
        /// Returns null outside the grid instead of throwing, so neighbour comparisons near the
        /// edges just fail to match.
        /// </summary>
        private GroundTileScript GetTile(int x, int y)
        {
            if (x < 0 || y < 0 || x >= groundTilesX || y >= groundTilesY)
            {
                return null;
            }
            else
            {
                return GroundTiles[x, y];
            }
        }

        /// <summary>
        /// Clears the three dig flags, then sets each one the frontier can use. A neighbour is open
        /// unless it is lava or rock; east and west neighbours must also be in the grid, visible
        /// and not yet dug. An open neighbour holding a tower or support is not diggable yet, but
        /// it still keeps the level from a dead end, since SellTower recomputes these flags. With
        /// no open direction the level ends as DeadEnd.
        /// </summary>
        private void SetDigableTiles()
        {
            spawnPoint.SetEastDiggable(false);
            spawnPoint.SetWestDiggable(false);
            spawnPoint.SetSouthDiggable(false);

            if (ActiveEndTile != null)
            {
                GroundTileScript groundTile;
                int x = ActiveEndTile.X;
                int y = ActiveEndTile.Y;
                int deadEndCount = 0;

                if (x < groundTilesX - 1)
                {
                    if (CheckTileIsDiggable(x + 1, y))
                    {
                        groundTile = GroundTiles[x + 1, y];
                        if (groundTile.TileType != Utils.TileType.Lava && groundTile.TileType != Utils.TileType.Rock)
                        {
                            if (groundTile.CurrentTower == null && groundTile.CurrentSupport == null)
                            {
                                spawnPoint.SetEastDiggable(true);
                            }
                            deadEndCount++;
                        }
                    }
                }

                // The row directly above the boss row can always dig south into it.
                if (y + 1 == bossTile.Y)
                {
                    spawnPoint.SetSouthDiggable(true);
                    deadEndCount++;
                }
                else
                {
                    // The south neighbour is read without bounds checks; rows above the boss row
                    // all received tile objects in InitializeTiles.
                    groundTile = GroundTiles[x, y + 1];
                    if (groundTile.TileType != Utils.TileType.Lava && groundTile.TileType != Utils.TileType.Rock)
                    {
                        if (groundTile.CurrentTower == null && groundTile.CurrentSupport == null)
                        {
                            spawnPoint.SetSouthDiggable(true);
                        }
                        deadEndCount++;
                    }
                }

                if (x > 0)
                {
                    if (CheckTileIsDiggable(x - 1, y))
                    {
                        groundTile = GroundTiles[x - 1, y];
                        if (groundTile.TileType != Utils.TileType.Lava && groundTile.TileType != Utils.TileType.Rock)
                        {
                            if (groundTile.CurrentTower == null && groundTile.CurrentSupport == null)
                            {
                                spawnPoint.SetWestDiggable(true);
                            }
                            deadEndCount++;
                        }
                    }
                }
                
                if (deadEndCount == 0)
                {
                    Utils.gameState.EndState = GameState.EndGameState.DeadEnd;
                    EndGameScreen.Activate();
                }
            }
        }

        /// <summary>
        /// True only for a created tile inside the grid whose sprite renderer is enabled and which
        /// is not dug yet.
        /// </summary>
        private bool CheckTileIsDiggable(int x, int y)
        {
            if (x < 0 || y < 0 || x >= groundTilesX || y >= groundTilesY || 
                GroundTiles[x, y] == null || !GroundTiles[x, y].GroundSprite.renderer.enabled || GroundTiles[x, y].Dug)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Routes a confirmed tap by the hit object's layer. A ground tile can be selected unless
        /// it is lava, a tower window or of type None, the top castle tile Path[0], the spawn
        /// point's tile, or below the last path tile. GUI buttons are matched by object name.
        /// </summary>
        private void ButtonClick(GameObject go)
        {
            if (LayerMask.LayerToName(go.layer) == "GroundTiles")
            {
                GroundTileScript groundTile = go.GetComponent<GroundTileScript>();
                if (groundTile.TileType != Utils.TileType.Lava && groundTile.TileType != Utils.TileType.TowerWindow && groundTile.TileType != Utils.TileType.None)
                {
                    if (Utils.gameState.Path.Count > 0 && groundTile != Utils.gameState.Path[0])
                    {
                        if (spawnPoint.CurrentGroundTile == null || spawnPoint.CurrentGroundTile != groundTile)
                        {
                            if (groundTile.Y <= Utils.gameState.Path[Utils.gameState.Path.Count - 1].Y)
                            {
                                SelectTile(groundTile);
                            }
                        }
                    }
                }
            }
            else if (LayerMask.LayerToName(go.layer) == "GUIButton")
            {
                switch (go.name)
                {
                    case "SpeedButton":
                        // Toggles speed mode and redraws the speed button and the red or normal
                        // scenery.
                        Utils.gameState.speedMode = !Utils.gameState.speedMode;
                        gameBar.UpdateSpeedButtonSprite();
                        UpdateCastleGraphic();
                        break;
                    case "PauseButton":
                        Pause();
                        break;
                    case "DigEastButton":
                        // Dig buttons act only when SetDigableTiles has flagged that direction,
                        // which is what keeps DigTile's sideways steps inside the grid.
                        if (spawnPoint.eastDiggable)
                        {
                            DigTile(1, 0);
                        }
                        break;
                    case "DigWestButton":
                        if (spawnPoint.westDiggable)
                        {
                            DigTile(-1, 0);
                        }
                        break;
                    case "DigSouthButton":
                        if (spawnPoint.southDiggable)
                        {
                            DigTile(0, 1);
                        }
                        break;
                    case "LandMineButton":
                        BuyMine(Utils.MineType.Damage);
                        gameBar.UpdateLabels();
                        break;
                    case "FreezeMineButton":
                        BuyMine(Utils.MineType.Freeze);
                        gameBar.UpdateLabels();
                        break;
                    case "SellMineButton":
                        SellMine();
                        break;
                    case "IceButton":
                        BuyTower(Utils.TowerType.IceBolt);
                        break;
                    case "FireButton":
                        BuyTower(Utils.TowerType.Fire);
                        break;
                    case "LightningButton":
                        BuyTower(Utils.TowerType.Lightning);
                        break;
                    case "DamageButton":
                        BuySupport(Utils.SupportType.Damage);
                        break;
                    case "RangeButton":
                        BuySupport(Utils.SupportType.Range);
                        break;
                    case "XPButton":
                        BuySupport(Utils.SupportType.XP);
                        break;
                    case "SellTowerButton":
                        SellTower();
                        break;
                    case "TowerDialogCloseButton":
                        DeselectTile();
                        break;
                    case "MineDialogCloseButton":
                        DeselectTile();
                        break;
                    case "UpgradeDialogCloseButton":
                        DeselectTile();
                        break;
                    case "UpgradeTowerButton1":
                        UpgradeTower(1);
                        break;
                    case "UpgradeTowerButton2":
                        UpgradeTower(2);
                        break;
                    case "PauseMenuResumeButton":
                        Unpause();
                        break;
                    case "PauseMenuRestartButton":
                        // Restart records -1 stars for the level, loads a fresh definition into
                        // the shared game state, shows an interstitial and reloads the scene.
                        Utils.playerState.UpdateLevelStars(Utils.gameState.LevelDefinition.LevelNumber, -1);
                        Utils.gameState = LevelDefinitions.GetLevel(Utils.gameState.LevelDefinition.LevelNumber);
                        Utils.DisplayInterstitialAd();
                        Application.LoadLevel("MainGameScene");
                        break;
                    case "PauseMenuOptionsButton":
                        Utils.LogEvent("Navigation Events", "View Game Options", "Yes");
                        ShowOptions();
                        break;
                    case "PauseMenuStoreButton":
                        Utils.LogEvent("Navigation Events", "View Game Store", "Yes");
                        ShowStore();
                        break;
                    case "StoreButton_Close":
                        CloseStore();
                        break;
                    case "OptionsButton_Close":
                        // Player settings are saved before the options screen closes.
                        Utils.SavePlayerState();
                        CloseOptions();
                        break;
                    case "PauseMenuQuitButton":
                        // Quit records -2 stars for the level before going back to the menu.
                        Utils.playerState.UpdateLevelStars(Utils.gameState.LevelDefinition.LevelNumber, -2);
                        // Time.timeScale is global and survives scene loads, so it is set back to
                        // 1 before leaving.
                        Time.timeScale = 1f;
                        Application.LoadLevel("MainMenuScene");
                        break;
                    case "TutorialButton":
                        Utils.LogEvent("Navigation Events", "View Tutorial", nextTutorialType.ToString());
                        ShowTutorialScreen(nextTutorialType);
                        break;
                    case "TutorialButton_Close":
                        CloseTutorialScreen();
                        break;
                }
            }
        }

        /// <summary>
        /// Opens the dialog that fits the tile. An undug or rock tile gets the build dialog when
        /// empty, or the upgrade dialog with a range circle when it holds a tower or support. A dug
        /// tile that is not lava or a tower window gets the mine dialog unless its mine has
        /// exploded. The overlay moves onto the tile whenever a dialog opens.
        /// </summary>
        public void SelectTile(GroundTileScript gts)
        {
            if (gts == selectedTile)
            {
                DeselectTile();
            }
            else
            {
                selectedTile = gts;

                if (!selectedTile.Dug || selectedTile.TileType == Utils.TileType.Rock)
                {
                    if (selectedTile.CurrentTower == null && selectedTile.CurrentSupport == null)
                    {
                        mineDialog.Hide();
                        upgradeDialog.Hide();
                        towerDialog.Show(gts, Utils.gameState.tutorial_ShowTutorials && Utils.gameState.tutorial_ShowTowerArrows);
                        ShowRangeCircle(false, gts);

                        selectionOverlay.transform.localPosition = new Vector3(gts.transform.localPosition.x, gts.transform.localPosition.y, selectionOverlay.transform.localPosition.z);
                        selectionOverlay.gameObject.SetActive(true);
                    }
                    else
                    {
                        mineDialog.Hide();
                        towerDialog.Hide();
                        upgradeDialog.Show(gts);
                        ShowRangeCircle(true, gts);

                        selectionOverlay.transform.localPosition = new Vector3(gts.transform.localPosition.x, gts.transform.localPosition.y, selectionOverlay.transform.localPosition.z);
                        selectionOverlay.gameObject.SetActive(true);
                    }
                }
                else if ((selectedTile.Dug && selectedTile.TileType != Utils.TileType.Lava && selectedTile.TileType != Utils.TileType.TowerWindow))
                {
                    // With an exploded mine the tile stays selected but no dialog opens, so the
                    // next tap on it runs DeselectTile.
                    if (selectedTile.CurrentMine == null || selectedTile.CurrentMine.CurrentType != Utils.MineType.Exploded)
                    {
                        towerDialog.Hide();
                        upgradeDialog.Hide();
                        mineDialog.Show(gts);
                        ShowRangeCircle(false, null);

                        selectionOverlay.transform.localPosition = new Vector3(gts.transform.localPosition.x, gts.transform.localPosition.y, selectionOverlay.transform.localPosition.z);
                        selectionOverlay.gameObject.SetActive(true);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when nothing is selected; otherwise it hides the overlay, all three dialogs
        /// and the range circle.
        /// </summary>
        public void DeselectTile()
        {
            if (selectedTile != null)
            {
                selectedTile = null;

                selectionOverlay.gameObject.SetActive(false);
                towerDialog.Hide();
                upgradeDialog.Hide();
                mineDialog.Hide();
                ShowRangeCircle(false, null);
            }
        }

        /// <summary>
        /// Shows the circle only for a tile holding a tower. Its scale is the tower's ModifiedRange
        /// over 150, so a range of 225 draws the sprite at 1.5 times its size. Support tiles and
        /// every other call hide it.
        /// </summary>
        private void ShowRangeCircle(bool show, GroundTileScript gts)
        {
            if (show && gts != null && gts.CurrentTower != null)
            {
                RangeCircleSprite.transform.localPosition = new Vector3(gts.CurrentTower.transform.localPosition.x, 
                    gts.CurrentTower.transform.localPosition.y, RangeCircleSprite.transform.localPosition.z);
                RangeCircleSprite.scale = new Vector3(gts.CurrentTower.ModifiedRange / 150f, gts.CurrentTower.ModifiedRange / 150f, 1f);
                RangeCircleSprite.gameObject.SetActive(true);
            }
            else
            {
                RangeCircleSprite.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Works on the mine dialog's tile, not on selectedTile. A mine is placed only on a tile
        /// without one, and only when SpendCrystal accepts the dialog's price. The new mine's
        /// detonation event is hooked so HandleMineDetonated can react.
        /// </summary>
        public void BuyMine(Utils.MineType type)
        {
            if (mineDialog.SelectedTile != null)
            {
                if (mineDialog.SelectedTile.CurrentMine == null && Utils.gameState.SpendCrystal(mineDialog.GetBuyPrice(type)))
                {
                    PlaySoundEffect(SE_PlaceTower);
                    ShowParticleEffect(Prefab_DustEffect, mineDialog.SelectedTile.transform.localPosition);

                    mineDialog.SelectedTile.CurrentMine = ((GameObject)Instantiate(Prefab_Mine)).GetComponent<MineScript>();
                    mineDialog.SelectedTile.CurrentMine.Activate(type, TowerParentTransform, EffectsParentTransform, mineDialog.SelectedTile.transform.localPosition);
                    mineDialog.SelectedTile.CurrentMine.MineDetonated += new MineScript.MineDetonatedEventHandler(HandleMineDetonated);
                    Utils.LogEvent("Gameplay Events", "Mine Built", type.ToString());

                    DeselectTile();
                }
            }
        }

        /// <summary>
        /// Builds on the tower dialog's tile when it is empty and gameState.BuyTower accepts the
        /// price. Bridges to neighbouring supports are linked next, and the dig flags are
        /// recomputed because a tower on a neighbour blocks digging into it. The first tower built
        /// while dig help is pending swaps the tower arrows for the digging tutorial button.
        /// </summary>
        public void BuyTower(Utils.TowerType type)
        {
            if (towerDialog.SelectedTile != null)
            {
                if (towerDialog.SelectedTile.CurrentTower == null && towerDialog.SelectedTile.CurrentSupport == null)
                {
                    if (Utils.gameState.BuyTower(type, towerDialog.GetBuyPrice(type)))
                    {
                        PlaySoundEffect(SE_PlaceTower);
                        ShowParticleEffect(Prefab_DustEffect, towerDialog.SelectedTile.transform.localPosition);

                        TowerScript ts = ((GameObject)Instantiate(Prefab_Tower)).GetComponent<TowerScript>();
                        ts.Activate(type, towerDialog.SelectedTile, TowerParentTransform);
                        // Registered here so UpdateRelics can give it bonus XP.
                        allTowers.Add(ts);
                        Utils.LogEvent("Gameplay Events", "Tower Built", type.ToString() + ": L1");

                        gameBar.UpdateLabels();
                        UpdateBridges(towerDialog.SelectedTile, true);
                        SetDigableTiles();

                        if (Utils.gameState.tutorial_ShowDigHelp)
                        {
                            Utils.gameState.tutorial_ShowDigHelp = false;
                            Utils.gameState.tutorial_ShowTowerArrows = false;
                            ShowTutorialButton(TutorialScreen.DisplayType.Digging);
                        }

                        DeselectTile();
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as BuyTower, but for support buildings, which are not added to allTowers.
        /// </summary>
        public void BuySupport(Utils.SupportType type)
        {
            if (towerDialog.SelectedTile != null)
            {
                if (towerDialog.SelectedTile.CurrentTower == null && towerDialog.SelectedTile.CurrentSupport == null)
                {
                    if (Utils.gameState.BuySupport(type, towerDialog.GetBuyPrice(type)))
                    {
                        PlaySoundEffect(SE_PlaceTower);
                        ShowParticleEffect(Prefab_DustEffect, towerDialog.SelectedTile.transform.localPosition);

                        SupportScript ss = ((GameObject)Instantiate(Prefab_SupportTower)).GetComponent<SupportScript>();
                        ss.Activate(type, towerDialog.SelectedTile, SupportParentTransform);
                        Utils.LogEvent("Gameplay Events", "Support Built", type.ToString());

                        gameBar.UpdateLabels();
                        UpdateBridges(towerDialog.SelectedTile, true);
                        SetDigableTiles();

                        DeselectTile();
                    }
                }
            }
        }

        /// <summary>
        /// Upgrade type, next level and cost are read from the dialog. Nothing happens for type
        /// None, when the tile has no tower, or when SpendGold refuses the cost.
        /// </summary>
        public void UpgradeTower(int upgradeNumber)
        {
            Utils.TowerType type = upgradeDialog.GetUpgradeType(upgradeNumber);
            int nextLevel = upgradeDialog.GetUpgradeLevel();
            int cost = upgradeDialog.GetUpgradeCost();

            if (type != Utils.TowerType.None && upgradeDialog.SelectedTile != null && upgradeDialog.SelectedTile.CurrentTower != null)
            {
                if (Utils.gameState.SpendGold(cost))
                {
                    PlaySoundEffect(SE_Upgrade);
                    ShowParticleEffect(Prefab_UpgradeEffect, upgradeDialog.SelectedTile.transform.localPosition);
                    upgradeDialog.SelectedTile.CurrentTower.Upgrade(type, nextLevel);
                    Utils.LogEvent("Gameplay Events", "Tower Built", type.ToString() + ": L" + nextLevel.ToString());

                    gameBar.UpdateLabels();
                    DeselectTile();
                }
            }
        }

        /// <summary>
        /// Plays the explosion sound and dust, and closes the mine dialog if it was showing the
        /// mine that went off.
        /// </summary>
        private void HandleMineDetonated(object sender, EventArgs e)
        {
            PlayMineExplosionSound();
            ShowParticleEffect(Prefab_DustEffect, ((MineScript)sender).gameObject.transform.localPosition);

            if (mineDialog.SelectedTile != null && mineDialog.SelectedTile.CurrentMine != null)
            {
                if (mineDialog.SelectedTile.CurrentMine == ((MineScript)sender))
                {
                    DeselectTile();
                }
            }
        }

        /// <summary>
        /// Plays a one-shot sound only when the player has sounds on.
        /// </summary>
        private void PlaySoundEffect(AudioSource soundEffect)
        {
            if (Utils.playerState.PlaySounds)
            {
                soundEffect.Play();
            }
        }

        /// <summary>
        /// Sells whatever the upgrade dialog's tile holds. UpdateBridges must run while
        /// CurrentTower or CurrentSupport is still set, because it branches on them. The reference
        /// is cleared and the object destroyed only after the sale and deselection, and the dig
        /// flags are recomputed because the tile no longer blocks digging.
        /// </summary>
        public void SellTower()
        {
            if (upgradeDialog.IsActive() && upgradeDialog.SelectedTile != null)
            {
                if (upgradeDialog.SelectedTile.CurrentTower != null)
                {
                    Utils.LogEvent("Gameplay Events", "Tower Sold", upgradeDialog.SelectedTile.CurrentTower.Type.ToString() + ": L" + upgradeDialog.SelectedTile.CurrentTower.Level.ToString());
                    ShowParticleEffect(Prefab_DustEffect, upgradeDialog.SelectedTile.transform.localPosition);
                    PlaySoundEffect(SE_Sell);
                    UpdateBridges(upgradeDialog.SelectedTile, false);

                    Utils.gameState.SellTower(upgradeDialog.SelectedTile.CurrentTower.Type, upgradeDialog.GetTowerSellPrice());

                    GameObject go = upgradeDialog.SelectedTile.CurrentTower.gameObject;
                    allTowers.Remove(upgradeDialog.SelectedTile.CurrentTower);
                    upgradeDialog.SelectedTile.CurrentTower = null;

                    DeselectTile();
                    Destroy(go);

                    SetDigableTiles();
                    gameBar.UpdateLabels();
                }
                else if (upgradeDialog.SelectedTile.CurrentSupport != null)
                {
                    Utils.LogEvent("Gameplay Events", "Support Sold", upgradeDialog.SelectedTile.CurrentSupport.Type.ToString());
                    ShowParticleEffect(Prefab_DustEffect, upgradeDialog.SelectedTile.transform.localPosition);
                    PlaySoundEffect(SE_Sell);
                    UpdateBridges(upgradeDialog.SelectedTile, false);

                    Utils.gameState.SellSupportTower(upgradeDialog.SelectedTile.CurrentSupport.Type, upgradeDialog.GetSupportSellPrice());

                    GameObject go = upgradeDialog.SelectedTile.CurrentSupport.gameObject;
                    upgradeDialog.SelectedTile.CurrentSupport = null;

                    DeselectTile();
                    Destroy(go);

                    SetDigableTiles();
                    gameBar.UpdateLabels();
                }
            }
        }

        /// <summary>
        /// Refunds the dialog's sell price straight into crystal, then clears and destroys the
        /// mine.
        /// </summary>
        public void SellMine()
        {
            if (mineDialog.IsActive() && mineDialog.SelectedTile != null && mineDialog.SelectedTile.CurrentMine != null)
            {
                Utils.LogEvent("Gameplay Events", "Mine Sold", mineDialog.SelectedTile.CurrentMine.CurrentType.ToString());
                ShowParticleEffect(Prefab_DustEffect, mineDialog.SelectedTile.transform.localPosition);
                PlaySoundEffect(SE_Sell);

                Utils.gameState.Crystal += mineDialog.GetSellPrice();

                GameObject go = mineDialog.SelectedTile.CurrentMine.gameObject;
                mineDialog.SelectedTile.CurrentMine = null;

                DeselectTile();
                Destroy(go);

                gameBar.UpdateLabels();
            }
        }

        /// <summary>
        /// Links or unlinks the four neighbours of a tile that just gained, or is losing, a tower
        /// or support. A tower pairs with active supports around it, takes their bonus and attaches
        /// the side of each support that faces it; a support above (y - 1) attaches its south side.
        /// A support pairs with active towers, gives them its bonus and attaches its own side
        /// toward each. On removal the towers drop the bonus, and the support itself, about to be
        /// destroyed, is left unchanged.
        /// </summary>
        private void UpdateBridges(GroundTileScript gts, bool towerActivating)
        {
            int x = gts.X;
            int y = gts.Y;

            if (gts.CurrentTower != null)
            {
                SupportScript ss = CheckTileHasSupport(x, y - 1);
                if (ss != null)
                {
                    if (towerActivating)
                    {
                        gts.CurrentTower.SetSupportBonus(ss.Type);
                        ss.SetSouthAttached(true);
                    }
                    else
                    {
                        ss.SetSouthAttached(false);
                    }
                }

                ss = CheckTileHasSupport(x + 1, y);
                if (ss != null)
                {
                    if (towerActivating)
                    {
                        gts.CurrentTower.SetSupportBonus(ss.Type);
                        ss.SetWestAttached(true);
                    }
                    else
                    {
                        ss.SetWestAttached(false);
                    }
                }

                ss = CheckTileHasSupport(x, y + 1);
                if (ss != null)
                {
                    if (towerActivating)
                    {
                        gts.CurrentTower.SetSupportBonus(ss.Type);
                        ss.SetNorthAttached(true);
                    }
                    else
                    {
                        ss.SetNorthAttached(false);
                    }
                }

                ss = CheckTileHasSupport(x - 1, y);
                if (ss != null)
                {
                    if (towerActivating)
                    {
                        gts.CurrentTower.SetSupportBonus(ss.Type);
                        ss.SetEastAttached(true);
                    }
                    else
                    {
                        ss.SetEastAttached(false);
                    }
                }
            }
            else if (gts.CurrentSupport != null)
            {
                TowerScript ts = CheckTileHasTower(x, y - 1);
                if (ts != null)
                {
                    if (towerActivating)
                    {
                        ts.SetSupportBonus(gts.CurrentSupport.Type);
                        gts.CurrentSupport.SetNorthAttached(true);
                    }
                    else
                    {
                        ts.RemoveSupportBonus(gts.CurrentSupport.Type);
                    }
                }

                ts = CheckTileHasTower(x + 1, y);
                if (ts != null)
                {
                    if (towerActivating)
                    {
                        ts.SetSupportBonus(gts.CurrentSupport.Type);
                        gts.CurrentSupport.SetEastAttached(true);
                    }
                    else
                    {
                        ts.RemoveSupportBonus(gts.CurrentSupport.Type);
                    }
                }

                ts = CheckTileHasTower(x, y + 1);
                if (ts != null)
                {
                    if (towerActivating)
                    {
                        ts.SetSupportBonus(gts.CurrentSupport.Type);
                        gts.CurrentSupport.SetSouthAttached(true);
                    }
                    else
                    {
                        ts.RemoveSupportBonus(gts.CurrentSupport.Type);
                    }
                }

                ts = CheckTileHasTower(x - 1, y);
                if (ts != null)
                {
                    if (towerActivating)
                    {
                        ts.SetSupportBonus(gts.CurrentSupport.Type);
                        gts.CurrentSupport.SetWestAttached(true);
                    }
                    else
                    {
                        ts.RemoveSupportBonus(gts.CurrentSupport.Type);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the tower on a tile inside the grid only while that tower reports active;
        /// CheckTileHasSupport does the same for supports.
        /// </summary>
        private TowerScript CheckTileHasTower(int x, int y)
        {
            if (x >= 0 && x < groundTilesX && y >= 0 && y < groundTilesY)
            {
                if (GroundTiles[x, y] != null && GroundTiles[x, y].CurrentTower != null)
                {
                    if (GroundTiles[x, y].CurrentTower.IsActive())
                    {
                        return GroundTiles[x, y].CurrentTower;
                    }
                }
            }

            return null;
        }

        private SupportScript CheckTileHasSupport(int x, int y)
        {
            if (x >= 0 && x < groundTilesX && y >= 0 && y < groundTilesY)
            {
                if (GroundTiles[x, y] != null && GroundTiles[x, y].CurrentSupport != null)
                {
                    if (GroundTiles[x, y].CurrentSupport.IsActive())
                    {
                        return GroundTiles[x, y].CurrentSupport;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Digs one step from the frontier by the given offset. Stepping into the boss row opens
        /// the boss tile at the frontier's x, sets the frontier to null, and switches the music to
        /// the boss clip loaded from Resources, which plays only if music is on. Any other step
        /// collects the tile's resource before SetActiveEndTile changes it.
        /// </summary>
        public void DigTile(int xAdjustment, int yAdjustment)
        {
            if (ActiveEndTile != null)
            {
                int x = ActiveEndTile.X + xAdjustment;
                int y = ActiveEndTile.Y + yAdjustment;

                if (y == bossTile.Y)
                {
                    bossTile.SetDug(true, ActiveEndTile.Position.x);
                    ShowDigEffect(Prefab_DigEffect1, ActiveEndTile.transform.localPosition + new Vector3(0f, 0f, -50f));
                    ShowParticleEffect(Prefab_DustEffect, ActiveEndTile.transform.localPosition + new Vector3(0f, 0f, -50f));
                    SetActiveEndTile(null);

                    MusicSource.Stop();
                    MusicSource.clip = Resources.Load("CM_Boss") as AudioClip;
                    if (Utils.playerState.PlayMusic)
                    {
                        MusicSource.Play();
                    }
                }
                else
                {
                    GroundTileScript gts = GroundTiles[x, y];
                    CollectResources(gts);
                    ShowDigEffect(Prefab_DigEffect1, gts.transform.localPosition);
                    ShowParticleEffect(Prefab_DustEffect, gts.transform.localPosition);
                    SetActiveEndTile(gts);
                }
            }
        }

        /// <summary>
        /// Cycles through the kill sounds and varies each one: pitch 0.80 to 1.00 and volume 0.40
        /// to 0.60 in 0.01 steps, because Next(0, 21) returns 0 to 20. A draw of 7 gives pitch
        /// 0.87.
        /// </summary>
        private void PlayEnemyKilledSound()
        {
            if (Utils.playerState.PlaySounds)
            {
                if (SE_EnemyKilled_Index >= SE_EnemyKilledEffects.Length)
                {
                    SE_EnemyKilled_Index = 0;
                }

                SE_EnemyKilledEffects[SE_EnemyKilled_Index].pitch = ((Utils.gameState.random.Next(0, 21)) * 0.01f) + 0.8f;
                SE_EnemyKilledEffects[SE_EnemyKilled_Index].volume = ((Utils.gameState.random.Next(0, 21)) * 0.01f) + 0.4f;
                SE_EnemyKilledEffects[SE_EnemyKilled_Index].Play();

                SE_EnemyKilled_Index++;
            }
        }

        /// <summary>
        /// Same rotation for the two mine sounds, varying pitch only.
        /// </summary>
        private void PlayMineExplosionSound()
        {
            if (Utils.playerState.PlaySounds)
            {
                if (SE_MineExplosion_Index >= SE_MineExplosionEffects.Length)
                {
                    SE_MineExplosion_Index = 0;
                }

                SE_MineExplosionEffects[SE_MineExplosion_Index].pitch = ((Utils.gameState.random.Next(0, 21)) * 0.01f) + 0.8f;
                SE_MineExplosionEffects[SE_MineExplosion_Index].Play();

                SE_MineExplosion_Index++;
            }
        }

        private void PlayStoneExplosionSound()
        {
            if (Utils.playerState.PlaySounds)
            {
                if (SE_StoneExplosion_Index >= SE_StoneExplosionEffects.Length)
                {
                    SE_StoneExplosion_Index = 0;
                }

                // Next(0, 11) returns 0 to 10, so stone pitch ranges from 0.80 to 0.90.
                SE_StoneExplosionEffects[SE_StoneExplosion_Index].pitch = ((Utils.gameState.random.Next(0, 11)) * 0.01f) + 0.8f;
                SE_StoneExplosionEffects[SE_StoneExplosion_Index].Play();

                SE_StoneExplosion_Index++;
            }
        }

        /// <summary>
        /// Plays the dig sound at a pitch between 0.80 and 1.00 when sounds are on, spawns the
        /// effect under the dig-effect parent at the given x and y with z 0, and destroys it after
        /// 2 seconds. A null prefab does nothing.
        /// </summary>
        private void ShowDigEffect(GameObject prefab, Vector3 position)
        {
            if (prefab != null)
            {
                if (Utils.playerState.PlaySounds)
                {
                    SE_Dig.pitch = (Utils.gameState.random.Next(0, 21) * 0.01f) + 0.8f;
                    SE_Dig.Play();
                }

                GameObject go = (GameObject)(Instantiate(prefab));
                go.transform.parent = DigEffectParentTransform;
                go.transform.localPosition = new Vector3(position.x, position.y, 0f);

                Destroy(go, 2f);
            }
        }

        /// <summary>
        /// Same as ShowDigEffect without the sound; it also uses the dig-effect parent.
        /// </summary>
        private void ShowParticleEffect(GameObject prefab, Vector3 position)
        {
            if (prefab != null)
            {
                GameObject go = (GameObject)(Instantiate(prefab));
                go.transform.parent = DigEffectParentTransform;
                go.transform.localPosition = new Vector3(position.x, position.y, 0f);

                Destroy(go, 2f);
            }
        }

        /// <summary>
        /// Each resource change refreshes the bar and the affordability of any open dialog.
        /// </summary>
        private void UpdateGold(int amount)
        {
            Utils.gameState.Gold += amount;
            UpdateResourceUIElements();
        }

        private void UpdateCrystal(int amount)
        {
            Utils.gameState.Crystal += amount;
            UpdateResourceUIElements();
        }

        /// <summary>
        /// Adds skulls and raises one of three enemy bonus counters chosen at random (Next(0, 3)
        /// returns 0, 1 or 2), then returns the matching text for the popup.
        /// </summary>
        private string UpdateSkulls(int amount)
        {
            Utils.gameState.Skulls += amount;

            string returnText = string.Empty;
            switch (Utils.gameState.random.Next(0, 3))
            {
                case 0:
                    Utils.gameState.skullEnemyCountBonus++;
                    returnText = "+25% more enemies!";
                    break;
                case 1:
                    Utils.gameState.skullEnemyHPBonus++;
                    returnText = "+25% enemy health!";
                    break;
                case 2:
                    Utils.gameState.skullEnemySpeedBonus++;
                    returnText = "+25% enemy speed!";
                    break;
            }

            UpdateResourceUIElements();

            return returnText;
        }

        /// <summary>
        /// With a relic-hunter bonus above zero, every active tower gets the XP, and an open
        /// upgrade dialog for a tower is shown again so it reflects the new XP.
        /// </summary>
        private void UpdateRelics(int amount)
        {
            Utils.gameState.Relics += amount;
            UpdateResourceUIElements();

            int bonusXP = Utils.playerState.GetRelicHunterXP();
            if (bonusXP > 0)
            {
                foreach (TowerScript ts in allTowers)
                {
                    if (ts.IsActive())
                    {
                        ts.GiveBonusXP(bonusXP);
                    }
                }

                if (upgradeDialog.IsActive())
                {
                    if (upgradeDialog.SelectedTile != null && upgradeDialog.SelectedTile.CurrentTower != null)
                    {
                        upgradeDialog.Show(upgradeDialog.SelectedTile);
                    }
                }
            }
        }

        /// <summary>
        /// Only dialogs that are open refresh their affordability.
        /// </summary>
        private void UpdateResourceUIElements()
        {
            gameBar.UpdateLabels();

            if (mineDialog.IsActive())
            {
                mineDialog.UpdateAffordability();
            }

            if (towerDialog.IsActive())
            {
                towerDialog.UpdateAffordability();
            }

            if (upgradeDialog.IsActive())
            {
                upgradeDialog.UpdateAffordability();
            }
        }

        /// <summary>
        /// Gold tiles give 100 plus the player's extra gold, together with any scavenger crystal.
        /// With extra gold 20 and scavenger 5 that is 120 gold and 5 crystal under the combined
        /// popup; with scavenger 0 the gold-only popup shows. Crystal tiles give 100 plus extra
        /// crystal, relics give 1, and skulls show the running count against SkullsMax.
        /// </summary>
        private void CollectResources(GroundTileScript gts)
        {
            if (gts.TileType == Utils.TileType.Gold)
            {
                int gold = 100 + Utils.playerState.GetExtraGoldMined();
                UpdateGold(gold);

                int crystal = Utils.playerState.GetScavengerCrystal();
                UpdateCrystal(crystal);

                if (crystal > 0)
                {
                    textEffect.Show(TextEffectScript.EffectType.GoldAndCrystal, gold, crystal, TextEffectParentTransform, gts.Position);
                }
                else
                {
                    textEffect.Show(TextEffectScript.EffectType.Gold, gold, TextEffectParentTransform, gts.Position);
                }
            }
            else if (gts.TileType == Utils.TileType.Crystal)
            {
                int crystal = 100 + Utils.playerState.GetExtraCrystalMined();
                UpdateCrystal(crystal);
                textEffect.Show(TextEffectScript.EffectType.Crystal, crystal, TextEffectParentTransform, gts.Position);

                // The first crystal pickup with support help pending offers the support tutorial.
                if (Utils.gameState.tutorial_ShowSupportHelp)
                {
                    Utils.gameState.tutorial_ShowSupportHelp = false;

                    ShowTutorialButton(TutorialScreen.DisplayType.Support);
                }
            }
            else if (gts.TileType == Utils.TileType.Relic)
            {
                UpdateRelics(1);
                textEffect.Show(TextEffectScript.EffectType.Relic, 1, TextEffectParentTransform, gts.Position);
            }
            else if (gts.TileType == Utils.TileType.Skull)
            {
                string extraText = UpdateSkulls(1);
                textEffect.Show(TextEffectScript.EffectType.Skull, Utils.gameState.Skulls, Utils.gameState.SkullsMax, extraText, TextEffectParentTransform, gts.Position);
            }
        }

        /// <summary>
        /// Does nothing if already paused. Otherwise it pauses music that is playing, hides the
        /// game roots and moves this object to (1000, 0, -20), saving its old position in the game
        /// state for Unpause.
        /// </summary>
        private void Pause()
        {
            if (!Utils.gameState.Paused)
            {
                if (MusicSource.isPlaying)
                {
                    MusicSource.Pause();
                }

                Utils.gameState.Paused = true;
                mainGame.SetActive(false);
                mainGameCameraObjects.SetActive(false);
                Utils.gameState.UnpausePosition = this.transform.localPosition;
                this.transform.localPosition = new Vector3(1000f, 0f, -20f);
            }
        }

        /// <summary>
        /// Does nothing unless paused. Otherwise it resumes music if enabled, shows the game roots,
        /// restores the saved position and reruns the layout.
        /// </summary>
        private void Unpause()
        {
            if (Utils.gameState.Paused)
            {
                if (Utils.playerState.PlayMusic)
                {
                    MusicSource.Play();
                }

                Utils.gameState.Paused = false;
                mainGame.SetActive(true);
                mainGameCameraObjects.SetActive(true);
                this.transform.localPosition = Utils.gameState.UnpausePosition;

                HandleResolutionsAndAds();
            }
        }

        /// <summary>
        /// Options and the store each move this object to their own position. Closing either
        /// returns it to the (1000, 0, -20) position that Pause uses, since both are opened from
        /// the pause menu.
        /// </summary>
        private void ShowOptions()
        {
            optionsScreen.Show(true);
            this.transform.localPosition = new Vector3(-1000f, 0f, -20f);
        }

        private void ShowStore()
        {
            storeScreen.Show();
            this.transform.localPosition = new Vector3(-1000f, -1000f, -20f);
        }

        private void CloseOptions()
        {
            optionsScreen.Hide(true);
            this.transform.localPosition = new Vector3(1000f, 0f, -20f);
        }

        private void CloseStore()
        {
            storeScreen.Hide();
            this.transform.localPosition = new Vector3(1000f, 0f, -20f);
        }

        /// <summary>
        /// Arms the button only when tutorials are enabled; the most recently armed type wins.
        /// </summary>
        private void ShowTutorialButton(TutorialScreen.DisplayType type)
        {
            if (Utils.gameState.tutorial_ShowTutorials)
            {
                TutorialButton.gameObject.SetActive(true);
                nextTutorialType = type;
            }
        }

        /// <summary>
        /// Freezes game time and camera scrolling while a page is shown. Time.deltaTime is read
        /// before the time scale drops to 0 and is handed to the screen. The button hides and the
        /// pending type is cleared.
        /// </summary>
        private void ShowTutorialScreen(TutorialScreen.DisplayType type)
        {
            float deltaTime = Time.deltaTime;
            Time.timeScale = 0f;
            cameraScrollScript.enabled = false;

            tutorialScreen.Show(type, deltaTime);
            TutorialButton.gameObject.SetActive(false);
            nextTutorialType = TutorialScreen.DisplayType.None;
        }

        /// <summary>
        /// Restores time and scrolling. Closing the welcome page arms the towers tutorial, and
        /// either reveals the movement hint or destroys it when tutorials are off.
        /// </summary>
        private void CloseTutorialScreen()
        {
            Time.timeScale = 1f;
            cameraScrollScript.enabled = true;

            TutorialScreen.DisplayType type = tutorialScreen.Hide();

            if (type == TutorialScreen.DisplayType.Welcome)
            {
                ShowTutorialButton(TutorialScreen.DisplayType.Towers);

                if (Utils.gameState.tutorial_ShowTutorials)
                {
                    TutorialScreenMovement.SetActive(true);
                }
                else
                {
                    Destroy(TutorialScreenMovement);
                }
            }
        }

        /// <summary>
        /// Each closed portal advances the tutorial chain by at most one step, in this order: gold,
        /// a silent skip that shows nothing, special, upgrade, then mines once
        /// tutorial_ShowSupportHelp is false.
        /// </summary>
        private void HandleSpawnPointPortalClosed(object sender, EventArgs e)
        {
            if (Utils.gameState.tutorial_ShowGoldHelp)
            {
                Utils.gameState.tutorial_ShowGoldHelp = false;
                ShowTutorialButton(TutorialScreen.DisplayType.Gold);
            }
            else if (Utils.gameState.tutorial_SkipHelp)
            {
                Utils.gameState.tutorial_SkipHelp = false;
            }
            else if (Utils.gameState.tutorial_ShowSpecialHelp)
            {
                Utils.gameState.tutorial_ShowSpecialHelp = false;
                ShowTutorialButton(TutorialScreen.DisplayType.Special);
            }
            else if (Utils.gameState.tutorial_ShowUpgradeHelp)
            {
                Utils.gameState.tutorial_ShowUpgradeHelp = false;
                ShowTutorialButton(TutorialScreen.DisplayType.Upgrade);
            }
            else if (Utils.gameState.tutorial_ShowMinesHelp && !Utils.gameState.tutorial_ShowSupportHelp)
            {
                Utils.gameState.tutorial_ShowMinesHelp = false;
                ShowTutorialButton(TutorialScreen.DisplayType.Mines);
            }
        }
    }
}
