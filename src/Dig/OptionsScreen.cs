/*
 * Drives an options panel whose four check icons both display and hold the player's music, sound,
 * vibration and build-menu choices. Awake looks up every control by scene object name and wires
 * the press handlers. Show copies the current Utils.playerState flags onto the icons before
 * activating the panel, and each toggle handler flips its icon and writes the new value back to
 * playerState. These changes stay in memory until a non-forced Hide saves them; the delete flow
 * instead replaces playerState, saves at once and reloads the main menu scene. LaunchedFromGame,
 * set by Show, only affects whether turning music on starts MusicSource.
 */
using System;
using Dig.Common;

namespace Dig
{
    public class OptionsScreen : UnityEngine.MonoBehaviour
    {
	    /// <summary>
	    /// The four boxes are the tap targets; the active state of each matching check icon is the
	    /// current value of that option and is read back by the toggle handlers.
	    /// </summary>
	    private tk2dButton OptionsMusicBox;
		private tk2dButton OptionsSoundsBox;
		private tk2dButton OptionsVibrationsBox;
        private tk2dButton OptionsBuildMenuBox;
		private tk2dSprite OptionsMusicCheckIcon;
		private tk2dSprite OptionsSoundsCheckIcon;
		private tk2dSprite OptionsVibrationsCheckIcon;
        private tk2dSprite OptionsBuildMenuCheckIcon;

        private tk2dButton OptionsButton_CancelDelete;
        private tk2dButton OptionsButton_ConfirmDelete;
        private tk2dButton OptionsButton_DeleteSave;

        /// <summary>
        /// Confirmation overlay for deleting progress; Hide treats it as an inner layer that a
        /// non-forced close dismisses before the panel itself.
        /// </summary>
        private UnityEngine.GameObject ConfirmDeleteScreen;

        /// <summary>
        /// The music toggle plays or pauses this source directly, so the change is heard while the
        /// panel is still open.
        /// </summary>
        private UnityEngine.AudioSource MusicSource;
        
        /// <summary>
        /// Stored by Show; when true, enabling music only sets the flag and does not call Play on
        /// MusicSource.
        /// </summary>
        private bool LaunchedFromGame = false;

        void Awake()
        {
            // GameObject.Find only returns active objects, so each named object must be active
            // when Awake runs, otherwise GetComponent is called on null and throws.
            OptionsMusicBox = UnityEngine.GameObject.Find("OptionsMusicBox").GetComponent<tk2dButton>();
			OptionsSoundsBox = UnityEngine.GameObject.Find("OptionsSoundsBox").GetComponent<tk2dButton>();
			OptionsVibrationsBox = UnityEngine.GameObject.Find("OptionsVibrationsBox").GetComponent<tk2dButton>();
            OptionsBuildMenuBox = UnityEngine.GameObject.Find("OptionsBuildMenuBox").GetComponent<tk2dButton>();
			OptionsMusicCheckIcon = UnityEngine.GameObject.Find("OptionsMusicCheckIcon").GetComponent<tk2dSprite>();
			OptionsSoundsCheckIcon = UnityEngine.GameObject.Find("OptionsSoundsCheckIcon").GetComponent<tk2dSprite>();
			OptionsVibrationsCheckIcon = UnityEngine.GameObject.Find("OptionsVibrationsCheckIcon").GetComponent<tk2dSprite>();
            OptionsBuildMenuCheckIcon = UnityEngine.GameObject.Find("OptionsBuildMenuCheckIcon").GetComponent<tk2dSprite>();
            MusicSource = UnityEngine.GameObject.Find("MusicSource").GetComponent<UnityEngine.AudioSource>();
            // The overlay is found here while it is still active and is hidden later in Start,
            // since Find could not locate it once it is inactive.
            ConfirmDeleteScreen = UnityEngine.GameObject.Find("ConfirmDeleteScreen");
            
			OptionsMusicBox.ButtonPressedEvent += HandleOptionsMusicBoxButtonPressedEvent;
			OptionsSoundsBox.ButtonPressedEvent += HandleOptionsSoundsBoxButtonPressedEvent;
			OptionsVibrationsBox.ButtonPressedEvent += HandleOptionsVibrationsBoxButtonPressedEvent;
            OptionsBuildMenuBox.ButtonPressedEvent += HandleOptionsBuildMenuBoxButtonPressedEvent;

            OptionsButton_CancelDelete = UnityEngine.GameObject.Find("OptionsButton_CancelDelete").GetComponent<tk2dButton>();
            OptionsButton_ConfirmDelete = UnityEngine.GameObject.Find("OptionsButton_ConfirmDelete").GetComponent<tk2dButton>();
            OptionsButton_DeleteSave = UnityEngine.GameObject.Find("OptionsButton_DeleteSave").GetComponent<tk2dButton>();

            OptionsButton_CancelDelete.ButtonPressedEvent += HandleOptionsButton_CancelDeleteButtonPressedEvent;
            OptionsButton_ConfirmDelete.ButtonPressedEvent += HandleOptionsButton_ConfirmDeleteButtonPressedEvent;
            OptionsButton_DeleteSave.ButtonPressedEvent += HandleOptionsButton_DeleteSaveButtonPressedEvent;
        }

        /// <summary>
        /// Only shows the confirmation overlay; nothing is deleted until the confirm button is
        /// pressed.
        /// </summary>
        void HandleOptionsButton_DeleteSaveButtonPressedEvent(tk2dButton source)
        {
            ConfirmDeleteScreen.SetActive(true);
        }

        /// <summary>
        /// Order matters: a new PlayerState is assigned before saving so that the reset state is
        /// what gets written, and gameState is cleared before the menu scene loads.
        /// </summary>
        void HandleOptionsButton_ConfirmDeleteButtonPressedEvent(tk2dButton source)
        {
            Utils.LogEvent("Navigation Events", "Delete Progress", "Yes");
            Utils.playerState = new PlayerState();
            Utils.SavePlayerState();
            Utils.gameState = null;
            UnityEngine.Application.LoadLevel("MainMenuScene");
        }

        void HandleOptionsButton_CancelDeleteButtonPressedEvent(tk2dButton source)
        {
            ConfirmDeleteScreen.SetActive(false);
        }

        void Start()
        {
            // Hidden only after Awake has kept a reference to it, so the overlay starts closed but
            // can still be reactivated by the delete button.
            ConfirmDeleteScreen.SetActive(false);
        }

        void Update()
        {

        }

		/// <summary>
		/// Must run after Awake. It syncs each icon from playerState, so the icons show the same
		/// values the toggle handlers will flip, including toggles made earlier but not yet saved.
		/// </summary>
		public void Show(bool launchedFromGame)
		{
            LaunchedFromGame = launchedFromGame;
			
            OptionsMusicCheckIcon.gameObject.SetActive(Utils.playerState.PlayMusic);
			OptionsSoundsCheckIcon.gameObject.SetActive(Utils.playerState.PlaySounds);
			OptionsVibrationsCheckIcon.gameObject.SetActive(Utils.playerState.PlayVibrations);
            OptionsBuildMenuCheckIcon.gameObject.SetActive(Utils.playerState.ShowBuildMenuAtBottom);

			this.gameObject.SetActive(true);
		}

		/// <summary>
		/// Returns whether the panel actually closed. With forceHide true it closes both layers and
		/// skips saving. Otherwise a visible confirm overlay is closed on its own and false is
		/// returned, so a second call is needed to close the panel, and that call saves
		/// playerState.
		/// </summary>
		public bool Hide(bool forceHide)
		{
            if (forceHide == true)
            {
                ConfirmDeleteScreen.SetActive(false);
                this.gameObject.SetActive(false);
                return true;
            }
            else
            {
                if (ConfirmDeleteScreen.activeSelf == true)
                {
                    ConfirmDeleteScreen.SetActive(false);
                    return false;
                }
                else
                {
                    // The only save on the non-forced path: toggle changes made while the panel
                    // was open are written here, and a forced hide leaves them unsaved by this
                    // method.
                    Utils.SavePlayerState();
                    this.gameObject.SetActive(false);
                    return true;
                }
            }
		}

        void HandleOptionsVibrationsBoxButtonPressedEvent(tk2dButton source)
        {
            // The new value is taken from the icon's current state rather than from playerState,
            // which works because Show keeps the two in sync.
            bool checkIconActive = !this.OptionsVibrationsCheckIcon.gameObject.activeSelf;
            OptionsVibrationsCheckIcon.gameObject.SetActive(checkIconActive);
            Utils.playerState.PlayVibrations = checkIconActive;
        }

        void HandleOptionsSoundsBoxButtonPressedEvent(tk2dButton source)
        {
            bool checkIconActive = !this.OptionsSoundsCheckIcon.gameObject.activeSelf;
            OptionsSoundsCheckIcon.gameObject.SetActive(checkIconActive);
            Utils.playerState.PlaySounds = checkIconActive;
        }

        void HandleOptionsBuildMenuBoxButtonPressedEvent(tk2dButton source)
        {
            bool checkIconActive = !this.OptionsBuildMenuCheckIcon.gameObject.activeSelf;
            OptionsBuildMenuCheckIcon.gameObject.SetActive(checkIconActive);
            Utils.playerState.ShowBuildMenuAtBottom = checkIconActive;
        }
		
		/// <summary>
		/// Example: with music off and the panel opened from the menu (LaunchedFromGame false), a
		/// tap shows the icon, sets PlayMusic true and calls Play. Opened from a game, the same tap
		/// sets the flag but leaves MusicSource silent. Turning music off pauses MusicSource in
		/// both cases.
		/// </summary>
		void HandleOptionsMusicBoxButtonPressedEvent(tk2dButton source)
		{
			bool checkIconActive = !this.OptionsMusicCheckIcon.gameObject.activeSelf;
			OptionsMusicCheckIcon.gameObject.SetActive(checkIconActive);
            Utils.playerState.PlayMusic = checkIconActive;
            
            if (checkIconActive == true)
            {
                if (LaunchedFromGame == false)
                {
                    MusicSource.Play();
                }
            }
            else
            {
                MusicSource.Pause();
            }
		}
    }
}
