/*
 * Shows one help panel at a time from under a shared TutorialBox child. Awake looks up every
 * panel, the close button and the checkbox once, so Show and Hide never search. Show records the
 * requested topic, but activates this object and its one matching panel only when the topic is not
 * None and the shared game state has tips on. Hide turns the object off and returns the recorded
 * topic, and the checkbox flips the tips flag that Show reads.
 */
using UnityEngine;

namespace Dig
{
	//Help/tips that appear sporadically as the player progresses through the game for the first time.

	public class TutorialScreen : MonoBehaviour
	{
		public enum DisplayType
		{
			None,
			Welcome,
			Towers,
			Digging,
			Gold,
			Special,
			Crystal,
			Support,
			Upgrade,
			Mines,
			MinesReminder1,
			MinesReminder2
		}

		GameObject WelcomeScreen;
		GameObject TowersScreen;
		GameObject DiggingScreen;
		GameObject GoldScreen;
		GameObject SpecialScreen;
		GameObject CrystalScreen;
		GameObject SupportScreen;
		GameObject UpgradeScreen;
		GameObject MinesScreen;
		GameObject MinesReminder1Screen;
		GameObject MinesReminder2Screen;

		GameObject TutorialButton_Close;
		GameObject TutorialCheckIcon;
		tk2dButton TutorialCheckBox;


		/// <summary>
		/// Show sets this on every call, even when it displays nothing, so Hide can return a topic
		/// that never appeared.
		/// </summary>
		DisplayType nowShowing;

		// Use this for initialization
		void Awake()
		{
			// A missing child path makes FindChild return null, and the .gameObject access then
			// throws here.
			WelcomeScreen = transform.FindChild("TutorialBox/Tutorial01_WelcomeScreen").gameObject;
			TowersScreen = transform.FindChild("TutorialBox/Tutorial02_TowersScreen").gameObject;
			DiggingScreen = transform.FindChild("TutorialBox/Tutorial03_DiggingScreen").gameObject;
			GoldScreen = transform.FindChild("TutorialBox/Tutorial04_GoldScreen").gameObject;
			SpecialScreen = transform.FindChild("TutorialBox/Tutorial05_SpecialScreen").gameObject;
			CrystalScreen = transform.FindChild("TutorialBox/Tutorial06_CrystalScreen").gameObject;
			SupportScreen = transform.FindChild("TutorialBox/Tutorial06_SupportScreen").gameObject;
			UpgradeScreen = transform.FindChild("TutorialBox/Tutorial07_UpgradeScreen").gameObject;
			MinesScreen = transform.FindChild("TutorialBox/Tutorial08_MinesScreen").gameObject;
			MinesReminder1Screen = transform.FindChild("TutorialBox/Tutorial09_MinesReminder1Screen").gameObject;
			MinesReminder2Screen = transform.FindChild("TutorialBox/Tutorial10_MinesReminder2Screen").gameObject;

			TutorialButton_Close = transform.FindChild("TutorialBox/TutorialButton_Close").gameObject;
			TutorialCheckBox = transform.FindChild("TutorialBox/TutorialCheckBox").gameObject.GetComponent<tk2dButton>();
			TutorialCheckIcon = transform.FindChild("TutorialBox/TutorialCheckBox/TutorialCheckIcon").gameObject;

			TutorialCheckBox.ButtonPressedEvent += HandleTutorialCheckBoxButtonPressedEvent;
		}

		void Start()
		{
		}

		void Update()
		{
		}

		public void Show(DisplayType type, float deltaTime)
		{
			nowShowing = type;

			if (type != DisplayType.None && Common.Utils.gameState.tutorial_ShowTutorials)
			{
				// Each panel is compared against the requested type, so a panel left on by an
				// earlier call is switched off.
				gameObject.SetActive(true);

				WelcomeScreen.SetActive(type == DisplayType.Welcome);
				TowersScreen.SetActive(type == DisplayType.Towers);
				DiggingScreen.SetActive(type == DisplayType.Digging);
				GoldScreen.SetActive(type == DisplayType.Gold);
				SpecialScreen.SetActive(type == DisplayType.Special);
				CrystalScreen.SetActive(type == DisplayType.Crystal);
				SupportScreen.SetActive(type == DisplayType.Support);
				UpgradeScreen.SetActive(type == DisplayType.Upgrade);
				MinesScreen.SetActive(type == DisplayType.Mines);
				MinesReminder1Screen.SetActive(type == DisplayType.MinesReminder1);
				MinesReminder2Screen.SetActive(type == DisplayType.MinesReminder2);


				TutorialButton_Close.transform.localScale = new Vector3(1f, 1f, 1f);
			}
		}

		public DisplayType Hide()
		{
			// Panels keep their on or off state underneath until the next Show that displays
			// something.
			gameObject.SetActive(false);
			return nowShowing;
		}

		void HandleTutorialCheckBoxButtonPressedEvent(tk2dButton source)
		{
			// The icon is visible exactly when tips are on after the toggle.
			Common.Utils.gameState.tutorial_ShowTutorials = !Common.Utils.gameState.tutorial_ShowTutorials;
			TutorialCheckIcon.SetActive(Common.Utils.gameState.tutorial_ShowTutorials);
		}
	}
}
