// Builds MainGameScene: what the game scripts cannot look up by name. The camera carries MainGame
// (every prefab field set) and MouseRts (parallax hills set); the world sits under MainGame and the
// HUD under MainGameCameraObjects, since pausing switches both off; the pause menu, options and
// store sit where MainGame points the camera, the loading, tutorial and end-game screens ride on the
// camera. Tags for MainGame's single-object look-ups and the enemies, GUIButton colliders on every
// object MainGame.ButtonClick names, trigger spheres on towers, mines and explosions.
// The game's frame is tk2d's: origin at the bottom left of the camera, 480 x 800.
using Dig;
using UnityEngine;
using static Scenes;

public static class GameScene
{
	public static void Build()
	{
		// The camera sits at z -20; everything the game builds later is placed relative to the
		// roots made here and in the builders below.
		GameObject cam = Node("tk2dCamera", null, 0, 0, -20);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<tk2dCamera>();
		// MainGame and MouseRts share the camera object. BuildWorld receives the MouseRts to give
		// it the three hill layers, and SetPrefabs receives the MainGame to fill its prefab
		// fields, so both components must exist before those calls.
		MainGame game = cam.AddComponent<MainGame>();
		MouseRts scroll = cam.AddComponent<MouseRts>();

		// World, HUD, overlay screens and audio are built first; MainGame's prefab fields are
		// filled last by SetPrefabs.
		BuildWorld(scroll);
		BuildHud(cam);
		BuildScreens(cam);
		BuildAudio();
		SetPrefabs(game);
	}

	// The shaft and the scenery: tiles are laid from y 560 down in 80-unit rows, x 80 to 400.
	private static void BuildWorld(MouseRts scroll)
	{
		// The world root stands at the origin; the scenery stacks upward from the castle at y 440
		// through the grass (590) to the sky at 700.
		GameObject world = Node("MainGame", null, 0, 0, 0);

		Sliced("Sky", world, 240, 700, "Sky_Blue");
		// Each hill layer's Offset repeats the y it is placed at (660, 630, 610), and its Rate
		// rises from the back layer to the front one: 1.5, 2, 3.
		scroll.Parallax1_GameObject = Sprite("HillsBack", world, 240, 660, "Hills_Back");
		scroll.Parallax1_Offset = 660;
		scroll.Parallax1_Rate = 1.5f;
		scroll.Parallax2_GameObject = Sprite("HillsMiddle", world, 240, 630, "Hills_Middle");
		scroll.Parallax2_Offset = 630;
		scroll.Parallax2_Rate = 2;
		scroll.Parallax3_GameObject = Sprite("HillsFront", world, 240, 610, "Hills_Front");
		scroll.Parallax3_Offset = 610;
		scroll.Parallax3_Rate = 3;
		Sprite("Grass", world, 240, 590, "Grass");
		Sprite("Castle", world, 240, 440, "Castle_0");

		// Each parent is tagged with its own name, so a tag look-up and the object name agree.
		// DigEffectParent below gets no tag and sits at z -5.
		string[] parents = { "GroundParent", "EnemyParent", "TowerParent", "SupportParent", "EffectsParent", "ProjectileParent", "TextEffectParent" };
		foreach (string p in parents)
		{
			Node(p, world, 0, 0, 0).tag = p;
		}
		Node("DigEffectParent", world, 0, 0, -5);

		// The summoning circle stands at y 240, one 80-unit row above the spawn point at 160.
		// StonesLabel is its child at its centre and starts empty.
		GameObject circle = Sprite("SummoningCircle", world, 240, 240, "SummoningCircle");
		circle.tag = "SummoningCircle";
		circle.AddComponent<SummoningStoneScript>();
		Text("StonesLabel", circle, 0, 0, "");

		GameObject spawn = Node("SpawnPoint", world, 240, 160, -2);
		spawn.tag = "SpawnPoint";
		spawn.AddComponent<SpawnPointScript>();
		Sprite("Portal", spawn, 0, 0, "Portal");
		// The three dig arrows sit one tile step (80) east, west and south of the spawn point,
		// each with a Touchable size of 35.
		Touchable(Sprite("DigEastButton", spawn, 80, 0, "DigArrow_East"), 35);
		Touchable(Sprite("DigWestButton", spawn, -80, 0, "DigArrow_West"), 35);
		Touchable(Sprite("DigSouthButton", spawn, 0, -80, "DigArrow_South"), 35);

		// The boss tile starts at y -400, below the shaft, and its DugSprite child sits exactly on
		// it.
		GameObject boss = Sliced("BossTile", world, 240, -400, "BossTile");
		boss.tag = "BossTile";
		boss.AddComponent<BossTileScript>();
		Sprite("DugSprite", boss, 0, 0, "BossTile_Dug");

		// FOW hangs at y 0 and z -3. Its red band lies 40 below its origin and its black fill 400
		// below.
		GameObject fow = Node("FOW", world, 240, 0, -3);
		fow.tag = "FOW";
		fow.AddComponent<FOWScript>();
		// The two flame strips lie 10 units apart vertically and are set to move in opposite
		// directions.
		Sprite("FOWFlames1", fow, 0, 0, "FOW_Flames").AddComponent<FOWFlamesScript>().MovingRight = true;
		Sprite("FOWFlames2", fow, 0, -10, "FOW_Flames").AddComponent<FOWFlamesScript>().MovingRight = false;
		Sliced("FOWRedBackground", fow, 0, -40, "FOW_Red");
		Sliced("FOWBlackBackground", fow, 0, -400, "FOW_Black");

		// SelectionOverlay is tagged for look-up. The range circle and the flash below it carry no
		// tag.
		Sprite("SelectionOverlay", world, 0, 0, "SelectionOverlay").tag = "SelectionOverlay";
		Sprite("RangeCircleSprite", world, 0, 0, "RangeCircle");
		Sliced("FlashSprite", world, 240, 400, "Flash").AddComponent<FlashScript>();
	}

	// The HUD rides on the camera under MainGameCameraObjects; MainGame places the bar and dialogs.
	private static void BuildHud(GameObject cam)
	{
		// MainGameCameraObjects is a camera child at local z 10.
		GameObject hud = Node("MainGameCameraObjects", cam, 0, 0, 10);

		// The bar sits at y 778, 22 below the frame's 800 top. Its four counters are spread along
		// it at x 70, 160, 250 and 330, between the pause button at 20 and the speed button at
		// 450.
		GameObject bar = Sliced("GameBar", hud, 0, 778, "GameBar");
		bar.tag = "GameBar";
		bar.AddComponent<GameBarScript>();
		Text("GoldLabel", bar, 70, 0, "0");
		Text("CrystalLabel", bar, 160, 0, "0");
		Text("SkullLabel", bar, 250, 0, "0/0");
		Text("RelicLabel", bar, 330, 0, "0");
		Touchable(Sprite("PauseButton", bar, 20, 0, "PauseButton"), 20).AddComponent<tk2dButton>();
		Touchable(Sprite("SpeedButton", bar, 450, 0, "SpeedButton_Off"), 20).AddComponent<tk2dButton>();

		// The tower, upgrade and mine dialogs share the same spot at y 712, just under the bar.
		GameObject towers = Sliced("TowerDialog", hud, 0, 712, "DialogBackground");
		towers.tag = "TowerDialog";
		towers.AddComponent<TowerDialogScript>();
		string[] buttons = { "IceButton", "FireButton", "LightningButton", "DamageButton", "RangeButton", "XPButton" };
		// The six buttons are 72 apart starting at x 60: 60, 132, 204, 276, 348 and 420.
		for (int i = 0; i < buttons.Length; i++)
		{
			TowerButton(buttons[i], towers, 60 + 72 * i, 0);
		}
		Touchable(Sprite("TowerDialogCloseButton", towers, 460, 40, "CloseButton"), 20);
		// TutorialArrows sits 60 below the first tower button (x 60), which is the ice button.
		Sprite("TutorialArrows", towers, 60, -60, "TutorialArrows").AddComponent<BounceUpScript>();

		GameObject upgrade = Sliced("UpgradeDialog", hud, 0, 712, "DialogBackground");
		upgrade.tag = "UpgradeDialog";
		upgrade.AddComponent<UpgradeDialogScript>();
		Text("UpgradeLabel", upgrade, 120, 40, "");
		TowerButton("UpgradeTowerButton1", upgrade, 80, 0);
		TowerButton("UpgradeTowerButton2", upgrade, 120, 0);
		TowerButton("SellTowerButton", upgrade, 160, 0);
		Touchable(Sprite("UpgradeDialogCloseButton", upgrade, 460, 40, "CloseButton"), 20);
		// The tower card sits at x 340, to the right of the upgrade and sell buttons at 80 to 160,
		// and at z -1 in front of the dialog.
		GameObject card = Node("CurrentTowerCard", upgrade, 340, 0, -1);
		card.AddComponent<TowerCardScript>();
		Text("TitleLabel", card, 0, 30, "");
		Text("SupportLabel", card, 0, 0, "");
		GameObject stats = Node("TowerStats", card, 0, 0, 0);
		string[] statLabels = { "DamageLabel", "FireRateLabel", "RangeLabel", "SpecialLabel1", "SpecialLabel2" };
		// The stat labels step down 12 apart from y 15: 15, 3, -9, -21 and -33.
		for (int i = 0; i < statLabels.Length; i++)
		{
			Text(statLabels[i], stats, 0, 15 - 12 * i, "");
		}
		GameObject xpBar = Node("TowerXPBar", upgrade, 0, -130, -1);
		// The XP fill starts 3 units wide and 20 tall, 10 in from the left of its bar node.
		Sliced("TowerXPProgressBar", xpBar, 10, 0, "XPBar_Fill").GetComponent<tk2dSlicedSprite>().dimensions = new Vector2(3, 20);
		Text("TowerXPLabel", xpBar, 240, 0, "");

		GameObject mines = Sliced("MineDialog", hud, 0, 712, "DialogBackground");
		mines.tag = "MineDialog";
		mines.AddComponent<MineDialogScript>();
		TowerButton("LandMineButton", mines, 80, 0);
		TowerButton("FreezeMineButton", mines, 160, 0);
		TowerButton("SellMineButton", mines, 160, 0);
		Text("LandMineLabel", mines, 80, 40, "");
		Text("FreezeMineLabel", mines, 160, 40, "");
		Text("MineDescriptionLabel", mines, 330, 0, "");
		Touchable(Sprite("MineDialogCloseButton", mines, 460, 40, "CloseButton"), 20);

		// The tutorial button stands on the HUD at y 590 and carries a tk2dButton, like the bar's
		// pause and speed buttons.
		Touchable(Sprite("TutorialButton", hud, 60, 590, "TutorialButton"), 30).AddComponent<tk2dButton>();
		// The scroll hint level 1 shows after the welcome tip: it fades in, stays a few seconds and goes.
		GameObject movement = Sprite("TutorialScreenMovement", hud, 240, 400, "Tutorial_Movement");
		Text("TutorialMovementLabel", movement, 0, -60, "Drag up and down to scroll");
		// Times are in seconds: the hint fades in from 0.5 over 1 second, and its fade-out starts
		// at 6 and lasts 1 second.
		FadeAllChildrenScript hint = movement.AddComponent<FadeAllChildrenScript>();
		hint.FadeInStartTime = 0.5f;
		hint.FadeInDuration = 1f;
		hint.FadeOutStartTime = 6f;
		hint.FadeOutDuration = 1f;
	}

	// Loading, tutorial and end-game screens ride on the camera outside the HUD; the pause menu,
	// options and store stand where Pause, ShowOptions and ShowStore move the camera.
	private static void BuildScreens(GameObject cam)
	{
		// The loading and tutorial screens sit at local z 2 and the end-game screen at 1, all as
		// camera children outside MainGameCameraObjects.
		GameObject loading = Node("LoadingScreen", cam, 0, 0, 2);
		loading.AddComponent<LoadingScreen>();
		Sliced("LoadingBackground", loading, 240, 400, "LoadingBackground");
		Text("LevelNumber", loading, 240, 520, "");
		Text("TipMessage", loading, 240, 300, "");
		GameObject timer = Node("LoadingCircle", loading, 240, 160, -1);
		timer.AddComponent<CircleTimerScript>();
		// Three identical half-circle sprites, LoadingCircle1 to LoadingCircle3, are stacked at
		// the timer's centre.
		for (int i = 1; i <= 3; i++)
		{
			Sprite("LoadingCircle" + i, timer, 0, 0, "LoadingCircle_Half");
		}

		GameObject tutorial = Node("TutorialScreen", cam, 0, 0, 2);
		tutorial.AddComponent<TutorialScreen>();
		GameObject box = Sliced("TutorialBox", tutorial, 240, 400, "TutorialBox");
		// Each tutorial panel is a sprite named after its own sprite, stacked 40 above the box
		// centre. Two names share the 06 prefix and differ only after it.
		string[] panels = { "Tutorial01_WelcomeScreen", "Tutorial02_TowersScreen", "Tutorial03_DiggingScreen", "Tutorial04_GoldScreen",
			"Tutorial05_SpecialScreen", "Tutorial06_CrystalScreen", "Tutorial06_SupportScreen", "Tutorial07_UpgradeScreen",
			"Tutorial08_MinesScreen", "Tutorial09_MinesReminder1Screen", "Tutorial10_MinesReminder2Screen" };
		foreach (string panel in panels)
		{
			Sprite(panel, box, 0, 40, panel);
		}
		// The close button at (120, -200), the check box at -150 with its icon as a child, and the
		// label at -60 share one row.
		Touchable(Sprite("TutorialButton_Close", box, 120, -200, "MenuButton"), 40);
		GameObject check = Touchable(Sprite("TutorialCheckBox", box, -150, -200, "CheckBox"), 25);
		check.AddComponent<tk2dButton>();
		Sprite("TutorialCheckIcon", check, 0, 0, "CheckIcon");
		Text("TutorialCheckLabel", box, -60, -200, "Show tips");

		GameObject end = Node("EndGameScreen", cam, 0, 0, 1);
		end.AddComponent<EndGameScreenScript>();
		Sliced("EndGameBackground", end, 240, 400, "EndGameBackground");
		Sprite("EndGameBarsSprite", end, 240, 400, "EndGameBars_Green");
		Sprite("EndGameTextSprite", end, 240, 400, "EndGameText_Victory");

		// PauseMenu has no script and no parent, so it is outside both the world and the HUD. It
		// stands 1000 to the right of the origin.
		GameObject pause = Node("PauseMenu", null, 1000, 0, 0);
		Text("PauseMenuTitle", pause, 240, 650, "PAUSED");
		string[] pauseButtons = { "Resume", "Restart", "Options", "Store", "Quit" };
		for (int i = 0; i < pauseButtons.Length; i++)
		{
			// Five buttons are placed 90 apart from y 520: 520, 430, 340, 250 and 160. Names come
			// out as, for example, PauseMenuResumeButton, with a PauseMenuResumeLabel child that
			// reads RESUME.
			GameObject button = Touchable(Sprite("PauseMenu" + pauseButtons[i] + "Button", pause, 240, 520 - 90 * i, "MenuButton"), 40);
			Text("PauseMenu" + pauseButtons[i] + "Label", button, 0, 0, pauseButtons[i].ToUpper());
		}

		GameObject options = Node("OptionsScreen", null, -1000, 0, 0);
		options.AddComponent<OptionsScreen>();
		Text("OptionsTitle", options, 240, 750, "OPTIONS");
		string[] optionNames = { "Music", "Sounds", "Vibrations", "BuildMenu" };
		string[] optionLabels = { "Music", "Sounds", "Vibrations", "Build menu at bottom" };
		for (int i = 0; i < optionNames.Length; i++)
		{
			// Rows step 80 down from 640 (640, 560, 480, 400). Each box holds its check icon as a
			// child, while its label is a sibling on the screen at x 280.
			GameObject optionBox = Touchable(Sprite("Options" + optionNames[i] + "Box", options, 90, 640 - 80 * i, "CheckBox"), 25);
			optionBox.AddComponent<tk2dButton>();
			Sprite("Options" + optionNames[i] + "CheckIcon", optionBox, 0, 0, "CheckIcon");
			Text("Options" + optionNames[i] + "Label", options, 280, 640 - 80 * i, optionLabels[i]);
		}
		// Label returns the button, not the text it adds, so the tk2dButton lands on the button
		// itself.
		Label(Touchable(Sprite("OptionsButton_DeleteSave", options, 240, 280, "MenuButton"), 40), "DELETE PROGRESS").AddComponent<tk2dButton>();
		Label(Touchable(Sprite("OptionsButton_Close", options, 240, 80, "MenuButton"), 40), "BACK");
		// The confirm dialog is a child of the options screen at (240, 400), in front of it at z
		// -5.
		GameObject confirm = Node("ConfirmDeleteScreen", options, 240, 400, -5);
		Sliced("ConfirmDeleteBackground", confirm, 0, 0, "PopupBox");
		Text("ConfirmDeleteText", confirm, 0, 60, "Delete all progress? This cannot be undone.");
		Label(Touchable(Sprite("OptionsButton_ConfirmDelete", confirm, -100, -40, "MenuButton"), 40), "DELETE").AddComponent<tk2dButton>();
		Label(Touchable(Sprite("OptionsButton_CancelDelete", confirm, 100, -40, "MenuButton"), 40), "CANCEL").AddComponent<tk2dButton>();

		GameObject store = Node("StoreScreen", null, -1000, -1000, 0);
		// The store here marks itself as the in-game one; the menu scene's StoreScreen leaves
		// IsMainGame unset.
		store.AddComponent<StoreScreen>().IsMainGame = true;
		Text("StoreTitle", store, 240, 750, "STORE");
		Text("IAP_RemoveAdsName", store, 240, 600, "");
		Text("IAP_RemoveAdsDescription", store, 240, 560, "");
		GameObject buy = Touchable(Sprite("StoreButton_BuyRemoveAds", store, 240, 480, "MenuButton"), 40);
		buy.AddComponent<tk2dButton>();
		Text("IAP_RemoveAdsPrice", buy, 0, 0, "");
		// This close button is built with Sliced, not with Sprite like the other menu buttons
		// here.
		Label(Touchable(Sliced("StoreButton_Close", store, 240, 80, "MenuButton"), 40), "BACK");
	}

	private static void BuildAudio()
	{
		GameObject audio = Node("Audio", null, 0, 0, 0);
		// The `as` cast leaves the clip null if the loaded asset is not an AudioClip.
		Node("MusicSource", audio, 0, 0, 0).AddComponent<AudioSource>().clip = Resources.Load("CM_Game") as AudioClip;
		string[] effects = { "Dig", "EnemyKilled1", "EnemyKilled2", "EnemyKilled3", "EnemyKilled4", "EnemyKilled5",
			"MineExplosion1", "MineExplosion2", "Sell", "StoneExplosion1", "StoneExplosion2", "PlaceTower", "Upgrade" };
		foreach (string effect in effects)
		{
			// Each effect gets its own child named SE_ plus the clip it loads; for example, SE_Dig
			// loads Dig.
			Node("SE_" + effect, audio, 0, 0, 0).AddComponent<AudioSource>().clip = Resources.Load(effect) as AudioClip;
		}
	}

	private static void SetPrefabs(MainGame game)
	{
		GameObject tile = Node("GroundTile", null, 0, 0, 0);
		// The tile is put on the GroundTiles layer by name. Its sphere radius of 40 is half the
		// 80-unit tile step, so the spheres of neighbouring tiles just meet.
		tile.layer = LayerMask.NameToLayer("GroundTiles");
		tile.AddComponent<tk2dSprite>();
		tile.AddComponent<Renderer>();
		tile.AddComponent<SphereCollider>().radius = 40;
		GroundTileScript tileScript = tile.AddComponent<GroundTileScript>();
		// The side and lava sprites are made into prefabs that the tile script holds; they are not
		// children of the tile.
		tileScript.SideSpritePrefab = EngineHost.MakePrefab(Sprite("GroundSide", null, 0, 0, "Dirt_Side_Left_Large"));
		tileScript.LavaSpritePrefab = EngineHost.MakePrefab(Sprite("LavaSprite", null, 0, 0, "Lava"));
		game.Prefab_GroundTile = EngineHost.MakePrefab(tile);

		GameObject enemy = Node("Enemy", null, 0, 0, 0);
		enemy.tag = "Enemy";
		// The enemy is tagged Enemy, gets a radius-12 sphere and grows in over half a second.
		enemy.AddComponent<SphereCollider>().radius = 12;
		enemy.AddComponent<GrowInScript>().GrowDuration = 0.5f;
		EnemyScript enemyScript = enemy.AddComponent<EnemyScript>();
		// EnemySprite starts with an empty sprite name. The ignite and freeze overlays sit on the
		// same spot.
		Sprite("EnemySprite", enemy, 0, 0, "");
		Sprite("IgniteSprite", enemy, 0, 0, "Enemy_Ignite");
		Sprite("FreezeSprite", enemy, 0, 0, "Enemy_Freeze");
		// The health bar is 16 wide and 3 tall, placed at x -8 and 22 above the enemy's centre.
		Sliced("HealthBar", enemy, -8, 22, "HealthBar").GetComponent<tk2dSlicedSprite>().dimensions = new Vector2(16, 3);
		// Each kill effect is a separate particle prefab from Effect; the seven fields differ only
		// in name.
		enemyScript.Prefab_EnemyKillEffect_Earth = Effect("EnemyKillEffect_Earth");
		enemyScript.Prefab_EnemyKillEffect_Fire = Effect("EnemyKillEffect_Fire");
		enemyScript.Prefab_EnemyKillEffect_Grass = Effect("EnemyKillEffect_Grass");
		enemyScript.Prefab_EnemyKillEffect_Lightning = Effect("EnemyKillEffect_Lightning");
		enemyScript.Prefab_EnemyKillEffect_Ultimate = Effect("EnemyKillEffect_Ultimate");
		enemyScript.Prefab_EnemyKillEffect_Water = Effect("EnemyKillEffect_Water");
		enemyScript.Prefab_EnemyKillEffect_GotThrough = Effect("EnemyKillEffect_GotThrough");
		game.Prefab_Enemy = EngineHost.MakePrefab(enemy);

		GameObject explosion = Node("MineExplosion", null, 0, 0, 0);
		// The explosion's trigger radius of 80 equals one tile step.
		Trigger(explosion, 80);
		MineExplosionScript explosionScript = explosion.AddComponent<MineExplosionScript>();
		explosionScript.DamageExplosionPrefab = Effect("DamageExplosion");
		// The clip goes on the DamageExplosion object that Effect returned, so only the damage
		// explosion carries a sound; the freeze one has none.
		explosionScript.DamageExplosionPrefab.AddComponent<AudioSource>().clip = Resources.Load("Explosion") as AudioClip;
		explosionScript.FreezeExplosionPrefab = Effect("FreezeExplosion");
		EngineHost.MakePrefab(explosion);

		GameObject mine = Sprite("Mine", null, 0, 0, "Mine_Damage");
		Trigger(mine, 20);
		mine.AddComponent<MineScript>().Prefab_MineExplosion = explosion;
		game.Prefab_Mine = EngineHost.MakePrefab(mine);

		GameObject tower = Sprite("Tower", null, 0, 0, "Ice_Base_0");
		// The tower's trigger radius is 165, two tile steps (160) plus 5.
		Trigger(tower, 165);
		tower.AddComponent<AudioSource>();
		TowerScript towerScript = tower.AddComponent<TowerScript>();
		// Seven overlay sprites with empty sprite names are stacked on the tower's centre.
		string[] towerSprites = { "EffectSprite1", "EffectSprite2", "EffectSprite3", "PulseSprite", "FlashSprite", "ChargeSprite", "TopSprite" };
		foreach (string s in towerSprites)
		{
			Sprite(s, tower, 0, 0, "");
		}
		Sliced("ChargeSpriteBackground", tower, 0, 0, "Charging_FillBackground");
		BounceUpScript arrow = Sprite("UpgradeSprite", tower, 0, 30, "UpgradeArrow").AddComponent<BounceUpScript>();
		// The upgrade arrow is placed at y 30 and bounces between 30 and 38.
		arrow.StartY = 30;
		arrow.EndY = 38;
		GameObject turret = Node("Turret", tower, 0, 0, -1);
		Sprite("TurretSprite", turret, 0, 0, "");
		Sprite("TurretSpriteEffect", turret, 0, 0, "");
		// TowerXPText is built without a parent and becomes the tower's text prefab.
		GameObject xpText = Text("TowerXPText", null, 0, 0, "");
		xpText.AddComponent<TextFadeUpScript>();
		towerScript.Prefab_TextMesh = EngineHost.MakePrefab(xpText);
		game.Prefab_Tower = EngineHost.MakePrefab(tower);

		GameObject support = Sprite("SupportTower", null, 0, 0, "Support_Damage");
		support.AddComponent<SupportScript>();
		// Four bridges reach 40 out in each direction, half a tile step: vertical sprites north
		// and south, horizontal ones east and west.
		Sprite("NorthBridge", support, 0, 40, "Support_Bridge_Vertical");
		Sprite("EastBridge", support, 40, 0, "Support_Bridge_Horizontal");
		Sprite("SouthBridge", support, 0, -40, "Support_Bridge_Vertical");
		Sprite("WestBridge", support, -40, 0, "Support_Bridge_Horizontal");
		game.Prefab_SupportTower = EngineHost.MakePrefab(support);

		GameObject projectile = Sprite("Projectile", null, 0, 0, "");
		// The projectile is given the same explosion object as the mine.
		projectile.AddComponent<ProjectileScript>().Prefab_MineExplosion = explosion;
		game.Prefab_Projectile = EngineHost.MakePrefab(projectile);

		GameObject textEffect = Node("TextEffect", null, 0, 0, -10);
		textEffect.AddComponent<TextEffectScript>();
		// The gold row lies at y 0 and the crystal row 25 below it. Icons sit at x -20 and texts
		// at 10, and SkullText shares the crystal row at x 0.
		Sprite("EffectSprite", textEffect, -20, 0, "Effect_Gold");
		Text("EffectText", textEffect, 10, 0, "");
		Sprite("CrystalSprite", textEffect, -20, -25, "Effect_Crystal");
		Text("CrystalText", textEffect, 10, -25, "");
		Text("SkullText", textEffect, 0, -25, "");
		game.Prefab_TextEffect = EngineHost.MakePrefab(textEffect);

		// These three fields take Effect's return value directly, since Effect already returns a
		// prefab.
		game.Prefab_DigEffect1 = Effect("DigEffect1");
		game.Prefab_DustEffect = Effect("DustEffect");
		game.Prefab_UpgradeEffect = Effect("UpgradeEffect");
	}

	// A dialog button: TowerButtonScript with its four children, touchable on the GUIButton layer.
	private static GameObject TowerButton(string name, GameObject parent, float x, float y)
	{
		// z -1 puts the button in front of its dialog. The background and label sit at its centre,
		// and the cost box and cost label sit 30 below.
		GameObject go = Touchable(Node(name, parent, x, y, -1), 35);
		go.AddComponent<TowerButtonScript>();
		Sprite("ButtonBackground", go, 0, 0, "SkillButtonPurpleGrey");
		Sprite("CostBackground", go, 0, -30, "TowerButton_Gold");
		Text("ButtonLabel", go, 0, 0, "");
		Text("CostLabel", go, 0, -30, "");
		return go;
	}

	// A particle effect prefab (dig, dust, upgrade, explosions, kill effects).
	private static GameObject Effect(string name)
	{
		// Effect builds a bare root with a ParticleSystem and returns MakePrefab's result, not the
		// node it built.
		GameObject go = Node(name, null, 0, 0, 0);
		go.AddComponent<ParticleSystem>();
		return EngineHost.MakePrefab(go);
	}

	/// <summary>
	/// Adds a sphere collider with the given radius and marks it as a trigger.
	/// </summary>
	private static void Trigger(GameObject go, float radius)
	{
		SphereCollider sphere = go.AddComponent<SphereCollider>();
		sphere.radius = radius;
		sphere.isTrigger = true;
	}

	/// <summary>
	/// Adds a text child named after the object plus Label (OptionsButton_Close gets
	/// OptionsButton_CloseLabel). It returns the object itself, so callers can chain onto it.
	/// </summary>
	private static GameObject Label(GameObject go, string text)
	{
		Text(go.name + "Label", go, 0, 0, text);
		return go;
	}
}
