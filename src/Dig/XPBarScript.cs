/*
 * Shows the player's level, XP within the level and available skill points, and can animate the
 * bar from the XP held at Show to the XP held at StartXPBarAnimation. Show must come first because
 * it records the starting XP. The later call records the target, and Update then steps toward it
 * each frame. While skill points are available, the label pulses.
 */
using UnityEngine;
using Dig;
using static Dig.Common.Utils;
using Dig.Common;

namespace Dig
{
	public class XPBarScript : MonoBehaviour
	{
		private tk2dTextMesh XPBarXP;
		private tk2dTextMesh XPBarLevel;
		private tk2dTextMesh XPBarSkillPoints;

		private tk2dSlicedSprite XPBarForeground;
		private bool pulsingWhite;
		private bool animateXPBar;

		private int oldXP;
		private int newXP;

		/// <summary>
		/// Added to every width, so the bar is 5 units wide at zero and 457 when full.
		/// </summary>
		private float XPBarBaseWidth = 5f;
		private float XPBarMaxWidth = 452f;

		private Color pulseColor = new Color (1f, 1f, 1f, 1f);

		// Use this for initialization
		void Awake ()
		{
			XPBarXP = transform.FindChild ("XPBarXP").GetComponent<tk2dTextMesh> ();
			XPBarLevel = transform.FindChild ("XPBarLevel").GetComponent<tk2dTextMesh> ();
			XPBarSkillPoints = transform.FindChild ("XPBarSkillPoints").GetComponent<tk2dTextMesh> ();

			XPBarForeground = transform.FindChild ("XPBarForeground").GetComponent<tk2dSlicedSprite> ();
		}

		// Use this for initialization
		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{
			if (animateXPBar) {
				AnimateXPBar ();
			}

			if (XPBarSkillPoints.gameObject.activeSelf) {
				if (pulsingWhite) {
					// Blue moves by one per second between 0 and 1 while red and green stay at 1,
					// so the color swings from white to yellow and back over two seconds. It only
					// reaches the label while points are available.
					pulseColor.b += Time.deltaTime;

					if (pulseColor.b >= 1) {
						pulseColor.b = 1;
						pulsingWhite = false;
					}
				} else {
					pulseColor.b -= Time.deltaTime;
					if (pulseColor.b <= 0) {
						pulseColor.b = 0;
						pulsingWhite = true;
					}
				}

				if (playerState.AvailableSkillPoints > 0) {
					XPBarSkillPoints.color = pulseColor;
					XPBarSkillPoints.Commit ();
				}
			}
		}

		public void Show ()
		{
			animateXPBar = false;

			oldXP = playerState.XP;

			UpdateXPBar (oldXP);

			pulsingWhite = true;
			pulseColor = new Color (1f, 1f, 1f, 1f);

			UpdateSkillPointLabel ();

			gameObject.SetActive (true);

		}

		public void Hide ()
		{
			gameObject.SetActive (false);
		}

		public void HideSkillPoints ()
		{
			XPBarSkillPoints.gameObject.SetActive (false);
		}

		public void StartXPBarAnimation ()
		{
			newXP = playerState.XP;
			animateXPBar = true;
		}

		private void UpdateXPBar (int xp)
		{
			int level = 0;

			double thisLevelXP = 0;
			double requiredXP = 0;

			GetPlayerXPValues (xp, out level, out thisLevelXP, out requiredXP);

			// An in-level XP of -1 from GetPlayerXPValues marks the top level: a full bar and a
			// "MAX" text, with its own text at level 15.
			if (thisLevelXP == -1) {
				if (level == 15) { 
					XPBarXP.text = "MAX (Trial Version)";
					XPBarXP.Commit ();
				} else {
					XPBarXP.text = "MAX";
					XPBarXP.Commit ();
				}

				XPBarForeground.dimensions = new Vector2 (XPBarMaxWidth + XPBarBaseWidth, XPBarForeground.dimensions.y);
			} else {

				XPBarXP.text = thisLevelXP.ToString () + " / " + requiredXP.ToString ();
				XPBarXP.Commit ();

				// Example: 30 of 120 gives 452 × 0.25 + 5 = 118 units.
				XPBarForeground.dimensions = new Vector2 ((float)(XPBarMaxWidth * (thisLevelXP / requiredXP) + XPBarBaseWidth), XPBarForeground.dimensions.y);
			}

			XPBarLevel.text = level.ToString ();
			XPBarLevel.Commit ();
		}

		private void AnimateXPBar ()
		{
			// Steps oldXP forward by an amount GetPlayerXPValuesPlusPercent derives from deltaTime
			// × 25. A result of -1, or reaching newXP, ends the animation, snaps the bar to newXP
			// and refreshes the skill point label.
			oldXP = GetPlayerXPValuesPlusPercent (oldXP, Time.deltaTime * 25);

			if (oldXP == -1 || oldXP >= newXP) {
				oldXP = newXP;

				animateXPBar = false;

				UpdateSkillPointLabel ();

				UpdateXPBar (newXP);
			} else {
				UpdateXPBar (oldXP);
			}
		}

		public void UpdateSkillPointLabel ()
		{
			// Zero points resets the color to white, so a pulse color does not stay on the label.
			if (playerState.AvailableSkillPoints == 0) {
				XPBarSkillPoints.gameObject.SetActive (true);

				XPBarSkillPoints.text = "0 Skill Points Available";
				XPBarSkillPoints.color = Color.white;
				XPBarSkillPoints.Commit ();
			} else if (playerState.AvailableSkillPoints == 1) {
				XPBarSkillPoints.gameObject.SetActive (true);

				XPBarSkillPoints.text = "1 Skill Point Available!";
				XPBarSkillPoints.Commit ();
			} else {
				XPBarSkillPoints.gameObject.SetActive (true);

				XPBarSkillPoints.text = playerState.AvailableSkillPoints.ToString () + " Skill Points Available!";
				XPBarSkillPoints.Commit ();
			}
		}
	}
}
