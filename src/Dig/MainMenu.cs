/*
 * Drives the main menu by scrolling one camera rig between fixed positions, where each menu screen
 * sits. ShowScreen is the single place that records the current and previous screen, shows the
 * target screen and starts the scroll. Awake looks up the screens, ties every tagged button to one
 * name-based handler, and sizes the camera and ad layout. Start then picks the opening screen from
 * the shared game state a level left behind, if there is one. Close methods, called from buttons
 * or the Escape key, return to a fixed screen or to the recorded previous one, saving player state
 * where settings or rating choices change.
 */
using Dig.Common;
using UnityEngine;

namespace Dig
{
	public class MainMenu : MonoBehaviour
	{
		/// <summary>
		/// PreTitleScreen is only a starting point: ShowScreen scrolls it to the title position and
		/// records TitleScreen in its place, so it is never left as the current screen.
		/// </summary>
		public enum MenuScreen
		{
			PreTitleScreen,
			TitleScreen,
			LevelSelectScreen,
			SkillSelectScreen,
			OptionsScreen,
			GameOverScreen,
			GameCompleteScreen,
			HelpScreen,
			Credits,
			StoreScreen,
		}

		private tk2dCamera mainCamera;
		private ScrollScript mainCameraScroll;
		private ScrollScript titleSpriteScroll;
		private LevelSelectScreen levelSelectScreen;
		private SkillSelectScreen skillSelectScreen;
		private GameOverScreen gameOverScreen;
		private OptionsScreen optionsScreen;
		private StoreScreen storeScreen;
		private HelpScreen helpScreen;
		private RateMeScreen rateMeScreen;
		private GameObject GameCompleteScreen;
		private GameObject SplashScreen;
		private GameObject AdBanner;
		private AudioSource MusicSource;
		private AudioSource SlideSound;

		/// <summary>
		/// Each screen sits at its own spot in the scene, 1000 units apart on x or y, all at z -99;
		/// for example options is at x -1000 and the store is at x -1000, y -1000.
		/// </summary>
		private Vector3 titleScreenCameraPosition = new Vector3(0, 0, -99);
		private Vector3 preTitleScreenCameraPosition = new Vector3(0, 800, -99);
		private Vector3 levelSelectScreenCameraPosition = new Vector3(0, -1000, -99);
		private Vector3 skillSelectScreenCameraPosition = new Vector3(0, -2000, -99);
		private Vector3 gameOverScreenCameraPosition = new Vector3(1000, 0, -99);
		private Vector3 gameCompleteScreenCameraPosition = new Vector3(2000, 0, -99);
		private Vector3 optionsScreenCameraPosition = new Vector3(-1000, 0, -99);
		private Vector3 helpScreenCameraPosition = new Vector3(-2000, 0, -99);
		private Vector3 creditsScreenCameraPosition = new Vector3(-3000, 0, -99);
		private Vector3 storeScreenCameraPosition = new Vector3(-1000, -1000, -99);

		/// <summary>
		/// Target y for the title sprite's scroll in Start. SetupScreenAndAds overwrites it with
		/// -1080 on 3:2 screens and -1100 otherwise, and it runs in Awake, so Start always sees the
		/// adjusted value.
		/// </summary>
		private float titleSpritePosition = -1100;

		/// <summary>
		/// previousScreen is where the Options, Help, Credits and Store close handlers return;
		/// ShowScreen copies currentScreen into it on every call.
		/// </summary>
		private MenuScreen currentScreen = MenuScreen.TitleScreen;
		private MenuScreen previousScreen = MenuScreen.TitleScreen;

		private void Awake ()
		{
			Utils.InGame = false;

			Screen.orientation = ScreenOrientation.Portrait;

			// Every button tagged MainMenuButton reports to one handler, which dispatches on the
			// button's GameObject name.
			foreach (var button in GameObject.FindGameObjectsWithTag ("MainMenuButton")) {
				button.GetComponent<tk2dButton> ().ButtonPressedEvent += HandleButtonPressedEvent;
			}

			mainCamera = GameObject.Find ("tk2dCamera").GetComponent<tk2dCamera> ();

			levelSelectScreen = GameObject.Find ("LevelSelectScreen").GetComponent<LevelSelectScreen> ();
			skillSelectScreen = GameObject.Find ("SkillSelectScreen").GetComponent<SkillSelectScreen> ();
			gameOverScreen = GameObject.Find ("GameOverScreen").GetComponent<GameOverScreen> ();
			optionsScreen = GameObject.Find ("OptionsScreen").GetComponent<OptionsScreen> ();
			storeScreen = GameObject.Find ("StoreScreen").GetComponent<StoreScreen> ();
			helpScreen = GameObject.Find ("HelpScreen").GetComponent<HelpScreen> ();
			rateMeScreen = GameObject.Find ("RateMeScreen").GetComponent<RateMeScreen> ();

			mainCameraScroll = GetComponent<ScrollScript> ();
			titleSpriteScroll = GameObject.Find ("TitleSprite").GetComponent<ScrollScript> ();

			SplashScreen = GameObject.Find ("SplashScreen");
			AdBanner = GameObject.Find ("AdBanner");

			MusicSource = GameObject.Find ("MusicSource").GetComponent<AudioSource> ();
			SlideSound = GetComponent<AudioSource> ();

			// Gives the splash and rate-me overlays fixed depths of 5 and 10, leaving their x and
			// y untouched.
			SplashScreen.transform.localPosition = new Vector3 (SplashScreen.transform.localPosition.x, SplashScreen.transform.localPosition.y, 5);

			rateMeScreen.transform.localPosition = new Vector3 (rateMeScreen.transform.localPosition.x, rateMeScreen.transform.localPosition.y, 10);

			helpScreen.Hide (true);

			// GameObject.Find only returns active objects, so this screen is looked up while still
			// active, then switched off until ShowScreen turns it back on.
			GameCompleteScreen = GameObject.Find ("GameCompleteScreen");
			GameCompleteScreen.SetActive (false);

			// Removed again in OnDestroy, so the static event does not keep calling a destroyed
			// menu.
			Utils.RemoveAds += HandleUtilsRemoveAds;

			SetupScreenAndAds ();
		}

		/// <summary>
		/// When ads are removed mid-session, the camera zoom, store button and layout offsets are
		/// recomputed from the new ad flags.
		/// </summary>
		void HandleUtilsRemoveAds (object sender, System.EventArgs e)
		{
			SetupScreenAndAds ();
		}

		void OnDestroy ()
		{
			Utils.RemoveAds -= HandleUtilsRemoveAds;
		}

		private void Start ()
		{
			// The URL is lower-cased first, so the prefix test ignores case. When the API flag is
			// set and the page URL lacks the expected prefix, the loading error screen is kept and
			// given z 3; otherwise it is switched off.
			if (Utils.UseKongregateAPI && !Application.absoluteURL.ToLower ().StartsWith ("http://chat.kongregate.com")) {
				var loadingErrorScreen = GameObject.Find ("LoadingErrorScreen");

				loadingErrorScreen.transform.localPosition = new Vector3 (loadingErrorScreen.transform.localPosition.x, loadingErrorScreen.transform.localPosition.y, 3);
			} else {
				GameObject.Find ("LoadingErrorScreen").SetActive (false);
			}

			// A null game state means no level has been played since launch, so the full intro
			// runs; otherwise the player is coming back from a level.
			if (Utils.gameState == null) {
				transform.position = preTitleScreenCameraPosition;

				ShowScreen (MenuScreen.PreTitleScreen, false);

				// start with the prologue, done so that simulator skill buttons looks better (hopefully)
				Utils.gameState = LevelDefinitions.GetLevel (1);

				// The intro logo scroll passes 2.5 and 6, where the return path below passes 2 and
				// 0.
				titleSpriteScroll.ScrollVertical (titleSpritePosition, 2.5f, ScrollScript.ScrollType.EaseOut, 6f);

				// should we show the rate me popup, wait until 2nd time opening game, make sure logo has had a chance to display
				if (Utils.ShowRateMe && (!Utils.playerState.RatedVersion110 && Utils.playerState.TimesLoaded > 1)) {
					rateMeScreen.Show (9f);
				} else {
					rateMeScreen.Hide ();
				}
			} else {
				// set the title screen showing
				ShowFastTitleScreen ();
				titleSpriteScroll.ScrollVertical (titleSpritePosition, 2f, ScrollScript.ScrollType.EaseOut, 0f);

				rateMeScreen.Hide ();

				// if the player beat the level, or died in the level, show their respective screens
				// otherwise show the level select screen as they just exited from it
				if (Utils.gameState.EndState == GameState.EndGameState.None) {
					Utils.DisplayInterstitialAd ();

					ShowScreen (MenuScreen.LevelSelectScreen, false);
				} else if (Utils.gameState.EndState == GameState.EndGameState.BossKilled && Utils.gameState.LevelDefinition.LevelNumber == 45) {
					ShowScreen (MenuScreen.GameCompleteScreen, false);
				} else {
					ShowScreen (MenuScreen.GameOverScreen, false);
				}
			}

			if (Utils.playerState.PlayMusic) {
				MusicSource.Play ();
			}

			// reset it back to normal, as we don't actually show the cross-promo banners unless we are on the mobile app
			var storeBanners = GameObject.Find ("StoreBanners");
			// Shifts the banners to x -150 when mobile links show and -135 otherwise, keeping y
			// and z.
			storeBanners.transform.localPosition = new Vector3 (Utils.ShowMobileLinks ? -150 : -135, storeBanners.transform.localPosition.y, storeBanners.transform.localPosition.z);

			// determine which card to show based on platform, for cross-promotional banners
			if (Utils.ShowMobileLinks) {
				// Of the two banner titles, the one not matching the build is switched off: demo
				// builds keep StoreBannerTitleDemo, full builds keep StoreBannerTitle.
				if (Utils.DemoVersion) {
					GameObject.Find ("StoreBannerTitle").SetActive (false);
				} else {
					GameObject.Find ("StoreBannerTitleDemo").SetActive (false);
				}
			} else {
				storeBanners.SetActive (false);
			}

			if (Utils.DemoVersion) {
				var logo = GameObject.Find ("TitleSprite").GetComponent<tk2dSprite> ();
				logo.SetSprite ("TitleScreen_Logo_Demo");

				var version = GameObject.Find ("TitleVersion").GetComponent<tk2dTextMesh> ();
				version.text = "Version " + Utils.VersionNumber;
				version.Commit ();
			} else {
				GameObject.Find ("TitleCopyright").SetActive (false);
				GameObject.Find ("TitleVersion").SetActive (false);
			}

			SetupCreditsScreen ();

			Utils.FetchAndDisplayAdForMenuBottom ();
		}

		private void SetupCreditsScreen ()
		{
			var version = GameObject.Find ("L4d_VersionNumber").GetComponent<tk2dTextMesh> ();
			version.text = Utils.VersionNumber;
			version.Commit ();
		}

		void Update ()
		{
			// Unity reports the Android Back key as Escape, so this covers both the keyboard and
			// the device button.
			if (Input.GetKeyDown (KeyCode.Escape))
				HandleBackButton ();
		}

		private void HandleBackButton ()
		{
			// are we showing the rate me dialog?
			if (rateMeScreen.gameObject.activeSelf) {
				// The press is consumed only when the rate-me Hide returns true; if it returns
				// false, the press falls through to the current screen's close handler.
				if (rateMeScreen.Hide ()) {
					return;
				}
			}

			switch (currentScreen) {
				case MenuScreen.OptionsScreen:
					CloseOptions ();
					break;
				case MenuScreen.HelpScreen:
					CloseHelp ();
					break;
				case MenuScreen.Credits:
					CloseCredits ();
					break;
				case MenuScreen.StoreScreen:
					CloseStore ();
					break;
				case MenuScreen.LevelSelectScreen:
					CloseLevelSelect ();
					break;
				case MenuScreen.SkillSelectScreen:
					CloseSkillSelect ();
					break;
				case MenuScreen.GameOverScreen:
					CloseGameOver ();
					break;
				case MenuScreen.GameCompleteScreen:
					CloseGameComplete ();
					break;
				// TitleScreen quits here, as does any screen without its own case; PreTitleScreen
				// never reaches here because ShowScreen replaces it with TitleScreen.
				default:
					Debug.Log ("Application Quit");
					Application.Quit ();
					break;
			}
		}

		private void SetupScreenAndAds ()
		{
			// Zoom scales the layout to the device: on 3:2 it is width / 480, so a width of 960
			// gives 2; otherwise it is height / 800, so a height of 1600 gives 2.
			if (Utils.DeviceAspectRatio == Utils.AspectRatio.x3y2) {
				mainCamera.ZoomFactor = Utils.ScreenWidth / 480f;

				titleSpritePosition = -1080;
			} else {
				mainCamera.ZoomFactor = Utils.ScreenHeight / 800f;

				titleSpritePosition = -1100;
			}

			// The banner object is always switched off here; AdjustScreenForAds still sets its y
			// position.
			AdBanner.SetActive (false);

			// The store button is removed when there is no IAP store, or when neither banner nor
			// interstitial ads are enabled.
			if (!Utils.ShowIAPStore || (!Utils.ShowBannerAds && !Utils.ShowInterstitialAds)) {
				GameObject.Find ("TitleButton_Store").SetActive (false);
			}

			// With banner ads the menu buttons sit at y 102 and the XP bar at 155; without them at
			// 80 and 145. The banner y is -100 either way.
			if (Utils.ShowBannerAds) {
				AdjustScreenForAds (102, 155, -100);
			} else {
				AdjustScreenForAds (80, 145, -100);
			}
		}

		/// <summary>
		/// Moves every object tagged MenuButtonsParent or XPBarParent to the given local y, and the
		/// banner to bannerY, each keeping its x and z.
		/// </summary>
		private void AdjustScreenForAds (float menuButtonsY, float xpBarY, float bannerY)
		{
			foreach (var parent in GameObject.FindGameObjectsWithTag("MenuButtonsParent")) {
				parent.transform.localPosition = new Vector3 (parent.transform.localPosition.x, menuButtonsY, parent.transform.localPosition.z);
			}
              
			foreach (var parent in GameObject.FindGameObjectsWithTag("XPBarParent")) {
				parent.transform.localPosition = new Vector3 (parent.transform.localPosition.x, xpBarY, parent.transform.localPosition.z);
			}

			AdBanner.transform.localPosition = new Vector3 (AdBanner.transform.localPosition.x, bannerY, AdBanner.transform.localPosition.z);
		}

		/// <summary>
		/// Drops the splash and zeroes each fade delay under TitleButtons, so the buttons appear at
		/// once when returning from a level.
		/// </summary>
		private void ShowFastTitleScreen ()
		{
			SplashScreen.SetActive (false);

			var titleButtons = GameObject.Find ("TitleButtons");

			foreach (var script in titleButtons.transform.GetComponentsInChildren<FadeSpriteScript>()) {
				script.FadeWaitTime = 0;
			}
		}

		public void ShowScreen (MenuScreen screen, bool scroll)
		{
			// previousScreen is updated before the switch. For example, going from Title to
			// Options records Title as previous; closing Options then records Options as previous.
			previousScreen = currentScreen;
			currentScreen = screen;

			// The slide sound plays only for scrolled moves, and only when sounds are on.
			if (scroll && Utils.playerState.PlaySounds) {
				SlideSound.Play ();
			}

			switch (screen) {
				case MenuScreen.PreTitleScreen:
					// The duration is 2 when scrolling and 0 otherwise; the extra argument of 6 is
					// passed only for this case.
					mainCameraScroll.ScrollToPosition (titleScreenCameraPosition, scroll ? 2 : 0, ScrollScript.ScrollType.EaseOut, 6);
					currentScreen = MenuScreen.TitleScreen;
					break;
				case MenuScreen.TitleScreen:
					mainCameraScroll.ScrollToPosition (titleScreenCameraPosition, scroll ? 1 : 0, ScrollScript.ScrollType.EaseOut);
					break;
				case MenuScreen.LevelSelectScreen:
					levelSelectScreen.Show ();
					mainCameraScroll.ScrollToPosition (levelSelectScreenCameraPosition, scroll ? 1 : 0, ScrollScript.ScrollType.EaseOut);
					break;
				case MenuScreen.SkillSelectScreen:
					skillSelectScreen.Show ();
					mainCameraScroll.ScrollToPosition (skillSelectScreenCameraPosition, scroll ? 1 : 0, ScrollScript.ScrollType.EaseOut);
					break;
				case MenuScreen.GameOverScreen:
					gameOverScreen.Show ();
					mainCameraScroll.ScrollToPosition (gameOverScreenCameraPosition, scroll ? 1 : 0, ScrollScript.ScrollType.EaseOut);
					break;
				case MenuScreen.GameCompleteScreen:
					GameCompleteScreen.SetActive (true);
					mainCameraScroll.ScrollToPosition (gameCompleteScreenCameraPosition, scroll ? 1 : 0, ScrollScript.ScrollType.EaseOut);
					break;
				// Options, Help, Credits and Store always move with a duration of 0, ignoring the
				// scroll flag.
				case MenuScreen.OptionsScreen:
					optionsScreen.Show (false);
					mainCameraScroll.ScrollToPosition (optionsScreenCameraPosition, 0, ScrollScript.ScrollType.EaseOut);
					break;
				case MenuScreen.HelpScreen:
					helpScreen.Show ();
					mainCameraScroll.ScrollToPosition (helpScreenCameraPosition, 0, ScrollScript.ScrollType.EaseOut);
					break;
				case MenuScreen.Credits:
					mainCameraScroll.ScrollToPosition (creditsScreenCameraPosition, 0, ScrollScript.ScrollType.EaseOut);
					break;
				case MenuScreen.StoreScreen:
					storeScreen.Show ();
					mainCameraScroll.ScrollToPosition (storeScreenCameraPosition, 0, ScrollScript.ScrollType.EaseOut);
					break;
			}
		}

		private void HandleButtonPressedEvent (tk2dButton source)
		{
			// Buttons are matched by GameObject name, so a scene button with a name not listed
			// here falls to the empty default and does nothing.
			switch (source.name) {
				case "TitleButton1_Play":
					ShowScreen (MenuScreen.LevelSelectScreen, true);
					Utils.SubmitAchievements ();
					break;
				case "TitleButton2_Options":
					Utils.LogEvent ("Navigation Events", "View Menu Options", "Yes");

					ShowScreen (MenuScreen.OptionsScreen, false);
					break;
				case "TitleButton3_Help":
					Utils.LogEvent ("Navigation Events", "View Help", "Index");

					ShowScreen (MenuScreen.HelpScreen, false);
					break;
				case "TitleButton4_Credits":
					Utils.LogEvent ("Navigation Events", "View Credits", "Yes");

					ShowScreen (MenuScreen.Credits, false);
					break;
				case "TitleButton5_Quit":
					Utils.SavePlayerState ();

					Application.Quit ();
					break;
				case "TitleButton_Store":
					Utils.LogEvent ("Navigation Events", "View Menu Store", "Yes");

					ShowScreen (MenuScreen.StoreScreen, false);
					break;
				case "LevelButton1_TitleScreen":
					CloseLevelSelect ();
					break;
				case "LevelButton2_SkillScreen":
					ShowScreen (MenuScreen.SkillSelectScreen, true);
					break;
				case "SkillButton1_LevelScreen":
					CloseSkillSelect ();
					break;
				case "GameOverButton1_LevelScreen":
					// Both game-over exits show an interstitial ad before leaving the screen.
					Utils.DisplayInterstitialAd ();

					CloseGameOver ();
					break;
				case "GameOverButton2_SkillScreen":
					Utils.DisplayInterstitialAd ();

					ShowScreen (MenuScreen.SkillSelectScreen, false);
					break;
				case "GameCompleteButton_Close":
					CloseGameComplete ();
					break;
				case "OptionsButton_Close":
					CloseOptions ();
					break;
				case "HelpButton_Close":
					CloseHelp ();
					break;
				case "CreditsButton_Close":
					CloseCredits ();
					break;
				case "CreditsButton_Rate":
					// The credits Rate button shares the rate-me Yes path, which also hides the
					// rate-me dialog.
					CloseRateMeYes ();
					break;
				case "StoreButton_Close":
					CloseStore ();
					break;
				case "Contact_Email":
					Utils.LogEvent ("Navigation Events", "Credits", "Email");
					
					Utils.EmailFeedback ("mailto:feedback@studio.example?subject=CastleMine%20Feedback");
					break;
				case "Contact_Twitter":
					Utils.LogEvent ("Navigation Events", "Credits", "Twitter");
					
					Utils.OpenURL ("http://www.twitter.com/examplestudio");
					break;
				case "Contact_Facebook":
					Utils.LogEvent ("Navigation Events", "Credits", "Facebook");
					
					Utils.OpenURL ("http://www.facebook.com/pages/Example-Studio/000000000000000");
					break;
				case "Contact_Website":
					Utils.LogEvent ("Navigation Events", "Credits", "Website");
					
					Utils.OpenURL ("http://www.studio.example");
					break;
				case "RateMeButton_Yes":
					CloseRateMeYes ();
					break;
				case "RateMeButton_Later":
					CloseRateMeLater ();
					break;
				case "RateMeButton_Never":
					CloseRateMeNever ();
					break;
				case "AdBanner":
					Utils.LogEvent ("Navigation Events", "House Ad Banner", "Menu");

					Utils.OpenURL ("https://itunes.apple.com/us/app/keynote/id644848470?mt=8");
					break;
				case "WPBanner":
					Utils.OpenURL ("http://windowsphone.com/s?appid=0b6611e2-82bb-457c-abfd-df08d727b830");
					break;
				case "iOSBanner":
					Utils.OpenURL ("http://itunes.apple.com/us/app/castlemine/id662511586?mt=8&uo=4");
					break;
				case "GPBanner":
					Utils.OpenURL ("http://play.google.com/store/apps/details?id=com.examplestudio.castlemine");
					break;
				default:
					break;
			}
		}

		private void CloseOptions ()
		{
			// Settings are saved and the previous screen restored only when Hide returns true;
			// otherwise the options screen stays current.
			if (optionsScreen.Hide (false)) {
				// save out any changes to the game
				Utils.SavePlayerState ();

				// move to the previous screen
				ShowScreen (previousScreen, false);
			}
		}

		private void CloseCredits ()
		{
			ShowScreen (previousScreen, false);
		}

		private void CloseHelp ()
		{
			// Hide returns false when it only stepped back from a help page to the index
			if (helpScreen.Hide (false)) {
				// move to the previous screen
				ShowScreen (previousScreen, false);
			}
		}

		private void CloseRateMeYes ()
		{
			// Yes and Never both set RequestReview to -1 and set the rated flag; Start checks that
			// flag, so the prompt is not offered again at launch.
			Utils.playerState.RequestReview = -1;
			Utils.playerState.RatedVersion110 = true;
			Utils.SavePlayerState ();
			
			Application.OpenURL ("market://details?id=com.examplestudio.castlemine");

			rateMeScreen.Hide ();
		}

		private void CloseRateMeNever ()
		{
			Utils.playerState.RequestReview = -1;
			Utils.playerState.RatedVersion110 = true;
			Utils.SavePlayerState ();

			rateMeScreen.Hide ();
		}

		private void CloseRateMeLater ()
		{
			// Pushes the review request two loads ahead; for example, TimesLoaded 3 gives
			// RequestReview 5.
			Utils.playerState.RequestReview = Utils.playerState.TimesLoaded + 2;
			Utils.SavePlayerState ();

			rateMeScreen.Hide ();
		}

		private void CloseLevelSelect ()
		{
			ShowScreen (MenuScreen.TitleScreen, true);
		}

		private void CloseSkillSelect ()
		{
			// Player state is saved on every exit from the skill screen, whether by button or by
			// Escape.
			Utils.SavePlayerState ();

			ShowScreen (MenuScreen.LevelSelectScreen, true);
		}

		private void CloseGameOver ()
		{
			ShowScreen (MenuScreen.LevelSelectScreen, false);
		}

		private void CloseGameComplete ()
		{
			// Closing the game complete screen leads to the game over screen, not to level select.
			ShowScreen (MenuScreen.GameOverScreen, false);
		}

		private void CloseStore ()
		{
			ShowScreen (previousScreen, false);
		}
	}
}
