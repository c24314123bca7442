// Builds MainMenuScene: what the menu scripts cannot look up by name (tags they enumerate, colliders on
// the GUIButton layer for touches, prefab fields, the hierarchy their SetActive calls rely on, children
// found by enumeration) plus the screens' visible parts, each screen placed where MainMenu points the camera.
using Dig;
using UnityEngine;
using static Scenes;

public static class MenuScene
{
	/// <summary>
	/// The camera comes first, then the root music source, then each screen. MainMenu, ScrollScript
	/// and the slide sound share the camera object.
	/// </summary>
	public static void Build()
	{
		GameObject cam = Node("tk2dCamera", null, 0, 0, -99);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<tk2dCamera>();
		cam.AddComponent<MainMenu>();
		cam.AddComponent<ScrollScript>();
		// The camera's own AudioSource holds the Slide clip; the menu music plays from a separate
		// root object.
		cam.AddComponent<AudioSource>().clip = Resources.Load("Slide") as AudioClip;

		Node("MusicSource", null, 0, 0, 0).AddComponent<AudioSource>().clip = Resources.Load("MenuMusic") as AudioClip;

		BuildSplashAndTitle(cam);
		BuildRateMe(cam);
		BuildLevelSelect();
		BuildSkillSelect();
		BuildGameOver();
		BuildGameComplete();
		BuildOptions();
		BuildHelp();
		BuildCredits();
		BuildStore();
	}

	private static void BuildSplashAndTitle(GameObject cam)
	{
		// Overlays ride on the camera (MainMenu sets their z in front of it). The splash logo covers
		// the title until the title drops in.
		GameObject splash = Node("SplashScreen", cam, 0, 0, 5);
		// The splash fades in over 0.5 seconds from the start. Its fade-out starts at 5 seconds
		// and lasts 1, so 5 + 1 = 6 matches the title's six-second drop below.
		FadeAllChildrenScript splashFade = splash.AddComponent<FadeAllChildrenScript>();
		splashFade.FadeInStartTime = 0f;
		splashFade.FadeInDuration = 0.5f;
		splashFade.FadeOutStartTime = 5f;
		splashFade.FadeOutDuration = 1f;
		Sprite("SplashLogo", splash, 0, 0, "SplashScreen_Logo");

		// The title screen stands at the origin at z 10 as a root object, not on the camera.
		GameObject title = Node("TitleScreen", null, 0, 0, 10);
		Sprite("TitleBackground", title, 0, 0, "TitleScreen_Background");
		// The clouds scroll at speed 10; the sun rays rotate at RotateScript's default speed.
		Sprite("TitleClouds", title, 0, 300, "TitleScreen_Clouds").AddComponent<HorizontalScrollScript>().ScrollSpeed = 10;
		Sprite("TitleSunRays", title, 0, 200, "TitleScreen_SunRays").AddComponent<RotateScript>();
		// Drops 1100 onto the title screen after six seconds (ScrollVertical in MainMenu.Start).
		Sprite("TitleSprite", title, 0, 1300, "TitleScreen_Logo").AddComponent<ScrollScript>();
		Text("TitleCopyright", title, 0, -370, "(c) Example Studio");
		Text("TitleVersion", title, 0, -390, "Version");

		// The title buttons fade in after the pre-title scroll; MainMenu zeroes their waits when
		// coming back from a level. A fade carries the first child's text along.
		GameObject buttons = Node("TitleButtons", title, 0, -20, -1);
		string[] names = { "TitleButton1_Play", "TitleButton2_Options", "TitleButton3_Help", "TitleButton4_Credits", "TitleButton5_Quit" };
		string[] labels = { "PLAY", "OPTIONS", "HELP", "CREDITS", "QUIT" };
		// Buttons are 70 apart from y 0 down to -280, and their waits rise by 0.25 seconds: 8.5,
		// 8.75, 9, 9.25 and 9.5.
		for (int i = 0; i < names.Length; i++)
		{
			TitleFade(Button(names[i], buttons, 0, -70 * i, labels[i]), 8.5f + 0.25f * i);
		}
		// The store button continues the wait sequence at 9.75 seconds but sits off the column at
		// (180, -310).
		TitleFade(Button("TitleButton_Store", buttons, 180, -310, "STORE"), 9.75f);

		// Title walkers: two enemies crossing the title screen, one after the other.
		Sprite("TitleEnemy1", title, 160, 120, "E_Water_1").AddComponent<TitleScreenEnemyScript>().StartDelay = 8f;
		// Both walkers start at (160, 120); the second starts 5 seconds after the first (13
		// against 8).
		Sprite("TitleEnemy2", title, 160, 120, "E_Fire_1").AddComponent<TitleScreenEnemyScript>().StartDelay = 13f;

		// The two banner titles overlap at y 40. The three banners are label-less buttons 90
		// apart.
		GameObject banners = Node("StoreBanners", title, -135, -330, -1);
		Text("StoreBannerTitle", banners, 0, 40, "Also on");
		Text("StoreBannerTitleDemo", banners, 0, 40, "Get the full game on");
		Button("WPBanner", banners, -90, 0, null);
		Button("iOSBanner", banners, 0, 0, null);
		Button("GPBanner", banners, 90, 0, null);

		Button("AdBanner", title, 0, -100, null);
		// The loading-error overlay is a camera child at z 3 that holds a single text.
		Text("LoadingErrorText", Node("LoadingErrorScreen", cam, 0, 0, 3), 0, 0, "Please play on kongregate.com");
	}

	private static void TitleFade(GameObject button, float wait)
	{
		// Each fade lasts 1 second after its own wait; FadeSpriteScript's other settings keep
		// their defaults.
		FadeSpriteScript fade = button.AddComponent<FadeSpriteScript>();
		fade.FadeTime = 1f;
		fade.FadeWaitTime = wait;
	}

	private static void BuildRateMe(GameObject cam)
	{
		// The overlay is a camera child at z 10. The popup box carries the text and three buttons
		// stacked 70 apart from y 10: 10, -60 and -130.
		GameObject rate = Node("RateMeScreen", cam, 0, 0, 10);
		rate.AddComponent<RateMeScreen>();
		Sliced("BlackBackground", rate, 0, 0, "BlackBox");
		GameObject box = Sliced("PopupBox", rate, 0, 0, "PopupBox");
		Text("RateMeText", box, 0, 80, "Enjoying the game? Please rate it!");
		Button("RateMeButton_Yes", box, 0, 10, "RATE NOW");
		Button("RateMeButton_Later", box, 0, -60, "LATER");
		Button("RateMeButton_Never", box, 0, -130, "NO THANKS");
	}

	private static void BuildLevelSelect()
	{
		GameObject screen = Node("LevelSelectScreen", null, 0, -1000, 10);
		// LevelSelectScreen only receives the button prefab; no level buttons are built here.
		screen.AddComponent<LevelSelectScreen>().LevelButtonPrefab = LevelButtonPrefab();

		Text("LevelSelectDifficultyLabel", screen, 0, 350, "NORMAL");
		Sprite("StarIcon", screen, -160, 300, "Star_Small");
		Text("StarCountLabel", screen, -100, 300, "0 / 180");
		Text("StarPercentageLabel", screen, 120, 300, "0 %");

		// Five by three buttons a page, pages 600 apart; the group scrolls a page at a time.
		GameObject group = Node("LevelButtonGroup", screen, -180, 200, -1);
		// The group is tagged ButtonGroup and carries its own ScrollScript, separate from the
		// camera's.
		group.tag = "ButtonGroup";
		group.AddComponent<ScrollScript>();

		// The arrows take the tag Button instead of MainMenuButton, so an enumeration of
		// MainMenuButton skips them.
		Button("ArrowButton_Left", screen, -200, -180, null, "Button");
		Button("ArrowButton_Right", screen, 200, -180, null, "Button");

		MoveMenuEnemyScript walker = Sprite("LevelSelectEnemy", screen, 200, -260, "E_Grass_1").AddComponent<MoveMenuEnemyScript>();
		// GrowInScript is added through walker.gameObject, the sprite the walker script sits on.
		walker.gameObject.AddComponent<GrowInScript>().GrowDuration = 0.5f;
		walker.StartDelay = 2f;
		// Both end effects are fading sprite prefabs from EffectPrefab; the sparkle also rotates
		// at speed 180.
		walker.Prefab_EndEffect1 = EffectPrefab("MenuEnemyFlash", "Portal_Flash");
		walker.Prefab_EndEffect2 = EffectPrefab("MenuEnemySparkle", "Sparkle");
		walker.Prefab_EndEffect2.AddComponent<RotateScript>().RotateSpeed = 180;

		BottomBar(screen, "LevelSelect", "LevelButton1_TitleScreen", "BACK", "LevelButton2_SkillScreen", "SKILLS");
	}

	private static GameObject LevelButtonPrefab()
	{
		GameObject button = Sprite("LevelButton", null, 0, 0, "LevelButton_Locked");
		// Touchable's return value is the button, so the LevelButton tag lands on it.
		Touchable(button, 40f).tag = "LevelButton";
		button.AddComponent<tk2dButton>();
		// There are two number texts, at y 0 and 12. The lock count and the small star share the
		// row at y -18.
		Text("Text_LevelNumber_Unlocked", button, 0, 0, "");
		Text("Text_LevelNumber_Locked", button, 0, 12, "");
		Text("Text_LockNumber", button, -8, -18, "");
		Sprite("LockedStarSprite", button, 9, -18, "Star_Small");
		return EngineHost.MakePrefab(button);
	}

	private static GameObject EffectPrefab(string name, string sprite)
	{
		GameObject effect = Sprite(name, null, 0, 0, sprite);
		FadeSpriteScript fade = effect.AddComponent<FadeSpriteScript>();
		// FadeIn false makes this a fade-out after a 0.5-second wait over 1 second.
		// FadeChildTextMesh is off, and the effect has no text child.
		fade.FadeIn = false;
		fade.FadeWaitTime = 0.5f;
		fade.FadeTime = 1f;
		fade.FadeChildTextMesh = false;
		return EngineHost.MakePrefab(effect);
	}

	// The XP bar and the screen's two buttons, anchored to the bottom edge; MainMenu moves the
	// parents tagged XPBarParent and MenuButtonsParent up to make room for a banner.
	private static GameObject BottomBar(GameObject screen, string prefix, string left, string leftLabel, string right, string rightLabel)
	{
		// Worked positions: the bottom node sits at y -400, the XP bar at -400 + 145 = -255 and
		// the buttons at -400 + 80 = -320. That is the same y as the close buttons on other
		// screens.
		GameObject bottom = Node(prefix + "Bottom", screen, 0, -400, 0);
		GameObject barParent = Node(prefix + "XPBarParent", bottom, 0, 145, 0);
		barParent.tag = "XPBarParent";
		Sliced("XPBarBackground", barParent, 0, 0, "XPBar_Background");
		Node(prefix + "XPBar", barParent, 0, 0, -1).AddComponent<XPBarScript>();
		GameObject buttons = Node(prefix + "MenuButtons", bottom, 0, 80, 0);
		buttons.tag = "MenuButtonsParent";
		Button(left, buttons, -120, 0, leftLabel);
		// With no right button, the slot at x 120 stays free; the skill screen puts its reset
		// button there.
		if (right != null)
		{
			Button(right, buttons, 120, 0, rightLabel);
		}
		// Returns the buttons parent so the caller can add its own button beside the left one.
		return buttons;
	}

	private static void BuildSkillSelect()
	{
		GameObject screen = Node("SkillSelectScreen", null, 0, -2000, 10);
		screen.AddComponent<SkillSelectScreen>();

		string[] trees = { "Ice", "Fire", "Lightning" };
		for (int t = 0; t < 3; t++)
		{
			float x = -150 + 150 * t;
			Text(trees[t] + "Heading", screen, x, 370, trees[t].ToUpper());
			Sliced(trees[t] + "Background", screen, x, 170, "WhiteGradientBorder_1px");
			// Two skills a tier, the last tier one; the tiers open at 0, 5, 10, 15, 20 and 25 points.
			for (int i = 0; i < 11; i++)
			{
				// Even i goes to x - 35 and odd i to x + 35, two per row with rows 60 apart. For
				// example, i 0 and 1 sit at y 330 and i 8 and 9 at 90. i 10 sits alone at the
				// column centre, at y 330 - 60 * 5 = 30. Names run from Ice0 to Ice10.
				GameObject skill = Touchable(Node(trees[t] + i, screen, i == 10 ? x : x - 35 + 70 * (i % 2), 330 - 60 * (i / 2), -1), 30f);
				skill.AddComponent<tk2dButton>();
				skill.AddComponent<SkillButtonScript>();
			}
		}

		// Points at the first tier while no point has been spent.
		GameObject arrows = Node("TutorialArrows", screen, 0, 360, -2);
		// The arrows bounce between 360, the y the node is placed at, and 370, over half a second.
		BounceUpScript bounce = arrows.AddComponent<BounceUpScript>();
		bounce.StartY = 360;
		bounce.EndY = 370;
		bounce.BounceDuration = 0.5f;
		for (int t = 0; t < 3; t++)
		{
			// There is one down arrow per tree column, at the same x as the column (-150, 0, 150).
			Sprite("TutorialArrow" + trees[t], arrows, -150 + 150 * t, 0, "TutorialArrow_Down").AddComponent<PulseScript>();
		}

		GameObject description = Node("SkillDescriptionParent", screen, 0, -130, -1);
		Sliced("SkillDescriptionBackground", description, 0, 0, "WhiteBorder_1px");
		Text("SkillNameLabel", description, -100, 80, "");
		Text("SkillDescriptionLabel", description, -100, 55, "");
		Sliced("SkillBonusTypeBox", description, -180, 15, "WhiteBox");
		Text("SkillBonusTypeLabel", description, -180, 15, "");
		// Rank boxes are 65 apart from x -115: -115, -50, 15, 80 and 145. Each has a Rank caption
		// at y 30 and an empty value at y 10.
		for (int r = 1; r <= 5; r++)
		{
			Sliced("SkillRank" + r + "Box", description, -180 + 65 * r, 15, "WhiteBox");
			Text("SkillRank" + r + "Label", description, -180 + 65 * r, 30, "Rank " + r);
			Text("SkillRank" + r, description, -180 + 65 * r, 10, "");
		}
		Text("RequirementLabel", description, -50, -30, "");
		GameObject upgrade = Touchable(Node("UpgradeButton", description, 180, 70, -1), 30f);
		upgrade.AddComponent<tk2dButton>();
		// The upgrade button carries SkillButtonScript, like the eleven skill buttons in each
		// tree.
		upgrade.AddComponent<SkillButtonScript>();

		GameObject bar = BottomBar(screen, "SkillSelect", "SkillButton1_LevelScreen", "BACK", null, null);
		// A null tag keeps the reset button out of the MainMenuButton set. It fills the right slot
		// that BottomBar left empty.
		Button("SkillButton2_ResetSkills", bar, 120, 0, "RESET", null);
	}

	private static void BuildGameOver()
	{
		GameObject screen = Node("GameOverScreen", null, 1000, 0, 10);
		screen.AddComponent<GameOverScreen>();
		screen.AddComponent<AudioSource>().clip = Resources.Load("Bang") as AudioClip;
		Sprite("EndGameBackgroundSprite", screen, 0, 0, "Background_Green_Large");
		Sprite("EndGameTitleSprite", screen, 0, 330, "EndGameText_Victory");
		Sprite("EndGameBarsSprite", screen, 0, 150, "EndGameBars_Green");

		// Four rows sit 50 apart from y 250 to 100, then the total at 40. The total uses the same
		// title and XP columns as Row (-150 and 150).
		Row(screen, "EnemiesKilled", "Enemies Killed", 250);
		Row(screen, "StonesRemaining", "Stones Remaining", 200);
		Row(screen, "SkullsCollected", "Skulls Collected", 150);
		Row(screen, "RelicsCollected", "Relics Collected", 100);
		GameObject total = Node("TotalXPParent", screen, 0, 40, -1);
		Text("TotalXPTitle", total, -150, 0, "Total");
		Text("TotalXP", total, 150, 0, "");

		GameObject rating = Node("RatingParent", screen, 0, -90, -1);
		Text("RatingLabel", rating, 0, 0, "");
		Text("RatingHint", rating, 0, -60, "");
		for (int s = 1; s <= 3; s++)
		{
			// All three stars start at the same spot, (0, -5) in the rating parent.
			Sprite("Star" + s, rating, 0, -5, "Star_Large");
		}

		BottomBar(screen, "GameOver", "GameOverButton1_LevelScreen", "LEVELS", "GameOverButton2_SkillScreen", "SKILLS");
	}

	private static void Row(GameObject screen, string prefix, string title, float y)
	{
		// The title, count and XP columns sit at x -150, 40 and 150. Children are named from the
		// prefix, for example EnemiesKilledCount.
		GameObject row = Node(prefix + "Parent", screen, 0, y, -1);
		Text(prefix + "Title", row, -150, 0, title);
		Text(prefix + "Count", row, 40, 0, "");
		Text(prefix + "XP", row, 150, 0, "");
	}

	private static void BuildGameComplete()
	{
		GameObject screen = Node("GameCompleteScreen", null, 2000, 0, 10);
		Text("GameCompleteTitle", screen, 0, 330, "CONGRATULATIONS!").AddComponent<PulseTextColor>().Speed = 3f;
		// Slides down into place once the screen is shown.
		SmoothInScript slide = Sprite("GameCompleteBanner", screen, 0, 600, "GameComplete_Castle").AddComponent<SmoothInScript>();
		// TargetPosition repeats the screen's own x 2000 and z 10 with a y of 150, while the
		// banner starts at local y 600.
		slide.TargetPosition = new Vector3(2000, 150, 10);
		slide.TotalTime = 0.5f;
		FadeTextMeshScript fade = Text("GameCompleteMessage", screen, 0, -100, "You have defeated every boss and saved the castle!").AddComponent<FadeTextMeshScript>();
		// The message waits 1 second, then fades over 1 second.
		fade.FadeWaitTime = 1f;
		fade.FadeTime = 1f;
		Button("GameCompleteButton_Close", screen, 0, -320, "CONTINUE");
	}

	private static void BuildOptions()
	{
		GameObject screen = Node("OptionsScreen", null, -1000, 0, 10);
		screen.AddComponent<OptionsScreen>();
		Text("OptionsTitle", screen, 0, 350, "OPTIONS");
		string[] options = { "Music", "Sounds", "Vibrations", "BuildMenu" };
		string[] labels = { "Music", "Sounds", "Vibrations", "Build menu at bottom" };
		for (int i = 0; i < options.Length; i++)
		{
			// Check boxes get a null tag, with rows 80 apart from y 240: 240, 160, 80 and 0. The
			// check icon is the box's child, while the label is a sibling on the screen at x 40.
			GameObject box = Button("Options" + options[i] + "Box", screen, -150, 240 - 80 * i, null, null);
			Sprite("Options" + options[i] + "CheckIcon", box, 0, 0, "CheckIcon");
			Text("Options" + options[i] + "Label", screen, 40, 240 - 80 * i, labels[i]);
		}
		// The delete button and the two confirm buttons are untagged; only the close button keeps
		// MainMenuButton.
		Button("OptionsButton_DeleteSave", screen, 0, -120, "DELETE PROGRESS", null);
		Button("OptionsButton_Close", screen, 0, -320, "BACK");

		// The confirm dialog is a child of the options screen at its centre, at z -5 in front of
		// it.
		GameObject confirm = Node("ConfirmDeleteScreen", screen, 0, 0, -5);
		Sliced("ConfirmDeleteBackground", confirm, 0, 0, "PopupBox");
		Text("ConfirmDeleteText", confirm, 0, 60, "Delete all progress? This cannot be undone.");
		Button("OptionsButton_ConfirmDelete", confirm, -100, -40, "DELETE", null);
		Button("OptionsButton_CancelDelete", confirm, 100, -40, "CANCEL", null);
	}

	private static void BuildHelp()
	{
		GameObject screen = Node("HelpScreen", null, -2000, 0, 10);
		HelpScreen help = screen.AddComponent<HelpScreen>();
		// There are five card prefabs, each a sliced background with one card script, plus a tower
		// prefab.
		help.Prefab_HelpResourceCard = CardPrefab<HelpResourceCard>("HelpResourceCard");
		help.Prefab_HelpTowerCard = CardPrefab<HelpTowerCard>("HelpTowerCard");
		help.Prefab_HelpSupportCard = CardPrefab<HelpSupportCard>("HelpSupportCard");
		help.Prefab_HelpEnemyCard = CardPrefab<HelpEnemyCard>("HelpEnemyCard");
		help.Prefab_HelpMineCard = CardPrefab<HelpMineCard>("HelpMineCard");
		help.Prefab_Tower = TowerPrefab();

		Text("HelpTitle", screen, 0, 350, "HELP");
		GameObject index = Node("HelpIndexScreen", screen, 0, 0, -1);
		string[] topics = { "Resources", "Towers", "Support", "Enemies", "Mines" };
		for (int i = 0; i < topics.Length; i++)
		{
			// Topics are 80 apart from y 220: 220, 140, 60, -20 and -100. They are tagged
			// HelpMenuButton, like the scroll screen's arrows and INDEX button.
			Button("HelpButton_" + topics[i], index, 0, 220 - 80 * i, topics[i].ToUpper(), "HelpMenuButton");
		}

		// The index and scroll screens overlap at the help screen's centre, both at z -1.
		GameObject scroll = Node("HelpScrollScreen", screen, 0, 0, -1);
		Text("HelpNavigationLabel", scroll, 0, 300, "");
		Node("HelpCardsCanvas", scroll, 0, 230, 0).AddComponent<ScrollScript>();
		Button("HelpArrowButton_Left", scroll, -200, -250, null, "HelpMenuButton");
		Button("HelpArrowButton_Right", scroll, 200, -250, null, "HelpMenuButton");
		Button("HelpButton_Back", scroll, 0, -250, "INDEX", "HelpMenuButton");

		// The close button keeps the default MainMenuButton tag, unlike the other help buttons.
		Button("HelpButton_Close", screen, 0, -320, "BACK");
	}

	// A card's texts and sprites are children its script finds by name, so the card holds only the script.
	private static GameObject CardPrefab<T>(string name) where T : Component
	{
		GameObject card = Sliced(name, null, 0, 0, "HelpCard_Background");
		card.AddComponent<T>();
		return EngineHost.MakePrefab(card);
	}

	// The tower a help card shows on its dirt tile, as the game's tower prefab (range trigger, sound).
	private static GameObject TowerPrefab()
	{
		GameObject tower = Sprite("Tower", null, 0, 0, "Ice_Base_0");
		// The trigger's radius is not set here, unlike the game scene's tower prefab, which uses
		// 165.
		tower.AddComponent<SphereCollider>().isTrigger = true;
		tower.AddComponent<AudioSource>();
		tower.AddComponent<TowerScript>().Prefab_TextMesh = TextPrefab();
		return EngineHost.MakePrefab(tower);
	}

	private static GameObject TextPrefab()
	{
		// A fading-up text with no parent, turned into a prefab for the tower.
		GameObject text = Text("TowerText", null, 0, 0, "");
		text.AddComponent<TextFadeUpScript>();
		return EngineHost.MakePrefab(text);
	}

	private static void BuildCredits()
	{
		// The credits screen has no script; its contact and rate buttons are plain menu buttons.
		GameObject screen = Node("CreditsScreen", null, -3000, 0, 10);
		Text("CreditsTitle", screen, 0, 350, "CREDITS");
		Text("CreditsText", screen, 0, 250, "Design, code and art by Example Studio");
		Text("L4d_VersionLabel", screen, -40, 200, "Version");
		Text("L4d_VersionNumber", screen, 40, 200, "");
		Button("Contact_Email", screen, 0, 120, "EMAIL");
		Button("Contact_Twitter", screen, 0, 50, "TWITTER");
		Button("Contact_Facebook", screen, 0, -20, "FACEBOOK");
		Button("Contact_Website", screen, 0, -90, "WEBSITE");
		Button("CreditsButton_Rate", screen, 0, -190, "RATE THIS GAME");
		Button("CreditsButton_Close", screen, 0, -320, "BACK");
	}

	private static void BuildStore()
	{
		GameObject screen = Node("StoreScreen", null, -1000, -1000, 10);
		screen.AddComponent<StoreScreen>();
		Text("StoreTitle", screen, 0, 350, "STORE");
		Text("IAP_RemoveAdsName", screen, 0, 200, "");
		Text("IAP_RemoveAdsDescription", screen, 0, 160, "");
		// Button with no label and no tag; the price text becomes its only child.
		Text("IAP_RemoveAdsPrice", Button("StoreButton_BuyRemoveAds", screen, 0, 80, null, null), 0, 0, "");
		// The close button is built by hand: a plain node with a tk2dSlicedSprite component, a
		// tk2dButton and its own MainMenuButton tag, rather than Button's Sprite call.
		GameObject close = Touchable(Node("StoreButton_Close", screen, 0, -320, -1), 40f);
		close.tag = "MainMenuButton";
		close.AddComponent<tk2dSlicedSprite>();
		close.AddComponent<tk2dButton>();
		Text("StoreButton_CloseLabel", close, 0, 0, "BACK");
	}

	// A menu button: sprite, touch collider, tk2dButton, the tag MainMenu enumerates, and its label as
	// the first child (the title buttons' fades carry it along).
	private static GameObject Button(string name, GameObject parent, float x, float y, string label)
	{
		// Every button built without an explicit tag gets MainMenuButton.
		return Button(name, parent, x, y, label, "MainMenuButton");
	}

	private static GameObject Button(string name, GameObject parent, float x, float y, string label, string tag)
	{
		GameObject go = Touchable(Sprite(name, parent, x, y, "MenuButton"), 40f);
		// A null tag leaves the object's tag as Sprite made it.
		if (tag != null)
		{
			go.tag = tag;
		}
		go.AddComponent<tk2dButton>();
		// A null label adds no text child, as for the banners and arrows.
		if (label != null)
		{
			Text(name + "Label", go, 0, 0, label);
		}
		return go;
	}
}
