/*
 * Builds and plays the end-of-level screen. Show runs once per finished level: it computes the XP
 * for each row from the game state, awards stars and level flags, records the player's XP and
 * stars, saves and submits achievements, then starts a timed reveal. Update reveals the rows one
 * by one with a sound and finally starts the XP bar animation. The bar's Show runs before
 * playerState.AddXP, so the bar starts from the old XP, and the animation started later takes the
 * new XP as its target.
 */
using UnityEngine;
using System;
using Dig;
using static Dig.Common.Utils;
using Dig.Common;

namespace Dig
{
	public class GameOverScreen : MonoBehaviour
	{
		/// <summary>
		/// Star rating from 0 to 3, set in Show. A boss kill gives one star, with one more each for
		/// all skulls and for all stones; a defeat gives none.
		/// </summary>
		private int stars;

		/// <summary>
		/// Seconds since Show started the reveal; the thresholds in Update are measured against it.
		/// </summary>
		private float effectsCounter;
		private bool animate;

		private tk2dSprite EndGameBackgroundSprite;
		private tk2dSprite EndGameTitleSprite;
		private tk2dSprite EndGameBarsSprite;
		
		private tk2dTextMesh EnemiesKilledCount;
		private tk2dTextMesh EnemiesKilledXP;

		private tk2dTextMesh StonesRemainingCount;
		private tk2dTextMesh StonesRemainingXP;

		private tk2dTextMesh SkullsCollectedCount;
		private tk2dTextMesh SkullsCollectedXP;

		private tk2dTextMesh RelicsCollectedCount;
		private tk2dTextMesh RelicsCollectedXP;

		private tk2dTextMesh TotalXP;
		private tk2dTextMesh RatingLabel;
		private tk2dTextMesh RatingHint;

		private AudioSource BangSound;

		private GameObject EnemiesKilledParent;
		private GameObject StonesRemainingParent;
		private GameObject SkullsCollectedParent;
		private GameObject RelicsCollectedParent;
		private GameObject TotalXPParent;
		private GameObject RatingParent;

		private GameObject Star1;
		private GameObject Star2;
		private GameObject Star3;

		private XPBarScript XPBar;

		// Use this for initialization
		void Awake ()
		{
			EndGameBackgroundSprite = GameObject.Find ("EndGameBackgroundSprite").GetComponent<tk2dSprite> ();
			EndGameTitleSprite = GameObject.Find ("EndGameTitleSprite").GetComponent<tk2dSprite> ();
			EndGameBarsSprite = GameObject.Find ("EndGameBarsSprite").GetComponent<tk2dSprite> ();

			XPBar = GameObject.Find ("GameOverXPBar").GetComponent<XPBarScript> ();

			EnemiesKilledCount = GameObject.Find ("EnemiesKilledCount").GetComponent<tk2dTextMesh> ();
			EnemiesKilledXP = GameObject.Find ("EnemiesKilledXP").GetComponent<tk2dTextMesh> ();
			
			StonesRemainingCount = GameObject.Find ("StonesRemainingCount").GetComponent<tk2dTextMesh> ();
			StonesRemainingXP = GameObject.Find ("StonesRemainingXP").GetComponent<tk2dTextMesh> ();
			
			SkullsCollectedCount = GameObject.Find ("SkullsCollectedCount").GetComponent<tk2dTextMesh> ();
			SkullsCollectedXP = GameObject.Find ("SkullsCollectedXP").GetComponent<tk2dTextMesh> ();
			
			RelicsCollectedCount = GameObject.Find ("RelicsCollectedCount").GetComponent<tk2dTextMesh> ();
			RelicsCollectedXP = GameObject.Find ("RelicsCollectedXP").GetComponent<tk2dTextMesh> ();
			
			TotalXP = GameObject.Find ("TotalXP").GetComponent<tk2dTextMesh> ();

			RatingLabel = GameObject.Find ("RatingLabel").GetComponent<tk2dTextMesh> ();
			RatingHint = GameObject.Find ("RatingHint").GetComponent<tk2dTextMesh> ();
			
			EnemiesKilledParent = GameObject.Find ("EnemiesKilledParent");
			StonesRemainingParent = GameObject.Find ("StonesRemainingParent");
			SkullsCollectedParent = GameObject.Find ("SkullsCollectedParent");
			RelicsCollectedParent = GameObject.Find ("RelicsCollectedParent");
			TotalXPParent = GameObject.Find ("TotalXPParent");
			RatingParent = GameObject.Find ("RatingParent");
			
			Star1 = GameObject.Find ("Star1");
			Star2 = GameObject.Find ("Star2");
			Star3 = GameObject.Find ("Star3");

			BangSound = GetComponent<AudioSource> ();
		}

		// Use this for initialization
		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{
			// Each row appears once its time is reached: 1.0, 1.3, 1.6, 1.9 and 2.2 seconds for
			// the four XP rows and the total, 3.5 for the rating with a louder bang, and 4.4 to
			// start the XP bar. The activeSelf checks make each step fire once, and a long frame
			// can reveal several rows at once.
			if (animate) {
				effectsCounter += Time.deltaTime;

				if (effectsCounter >= 1f && !EnemiesKilledParent.activeSelf) {
					PlayBangSound (1f, 0.5f);

					EnemiesKilledParent.SetActive (true);
				}

				if (effectsCounter >= 1.3f && !StonesRemainingParent.activeSelf) {
					PlayBangSound (1f, 0.5f);

					StonesRemainingParent.SetActive (true);
				}

				if (effectsCounter >= 1.6f && !SkullsCollectedParent.activeSelf) {
					PlayBangSound (1f, 0.5f);

					SkullsCollectedParent.SetActive (true);
				}

				if (effectsCounter >= 1.9f && !RelicsCollectedParent.activeSelf) {
					PlayBangSound (1f, 0.5f);

					RelicsCollectedParent.SetActive (true);
				}

				if (effectsCounter >= 2.2f && !TotalXPParent.activeSelf) {
					PlayBangSound (1f, 0.5f);

					TotalXPParent.SetActive (true);
				}

				if (effectsCounter >= 3.5f && !RatingParent.activeSelf) {
					PlayBangSound (1f, 1f);

					RatingParent.SetActive (true);
				}

				// Clearing animate stops the counter, so the bar animation starts only once per
				// Show.
				if (effectsCounter >= 4.4f) {
					XPBar.StartXPBarAnimation ();
					animate = false;
				}
			}
		}

		private void PlayBangSound (float pitch, float volume)
		{
			// Nothing plays when the player has sounds off; pitch and volume are set on every
			// call.
			if (playerState.PlaySounds) {
				BangSound.pitch = pitch;
				BangSound.volume = volume;

				BangSound.Play ();
			}
		}

		public void Show ()
		{
			// All rows start hidden so Update can reveal them in order.
			EnemiesKilledParent.SetActive (false);
			StonesRemainingParent.SetActive (false);
			SkullsCollectedParent.SetActive (false);
			RelicsCollectedParent.SetActive (false);
			TotalXPParent.SetActive (false);
			RatingParent.SetActive (false);

			effectsCounter = 0f;
			stars = 0;

			bool beatBoss = (gameState.EndState == GameState.EndGameState.BossKilled);
			string hint = string.Empty;

			int xp = 0;
			int rowXP = 0;

			EndGameBackgroundSprite.spriteId = EndGameBackgroundSprite.GetSpriteIdByName (beatBoss ? "Background_Green_Large" : "Background_Red_Large");
			EndGameTitleSprite.spriteId = EndGameTitleSprite.GetSpriteIdByName (beatBoss ? "EndGameText_Victory" : "EndGameText_Defeat");
			EndGameBarsSprite.spriteId = EndGameBarsSprite.GetSpriteIdByName (beatBoss ? "EndGameBars_Green" : "EndGameBars_Red");

			// Enemy XP is the share of the level's possible XP that was earned, times 60 × level
			// number, times one plus the player's XP bonus. Example: 400 of 800 on level 5 with a
			// 0.1 bonus gives 0.5 × 300 × 1.1 = 165. Convert.ToInt32 rounds halves to even.
			rowXP = Convert.ToInt32 (gameState.EnemiesKilledXP / Convert.ToDouble (gameState.LevelDefinition.GetTotalPossibleXP ()) * (60 * gameState.LevelDefinition.LevelNumber) * (1 + playerState.GetPlayerXPBonus ()));

			xp += rowXP;

			SetText (EnemiesKilledXP, rowXP.ToString () + " XP");
			SetText (EnemiesKilledCount, gameState.EnemiesKilled.ToString ());
			
			// Skull XP is the share of skulls collected times 10 × level number; 3 of 4 on level 5
			// gives 37.5, which rounds to 38. SkullsMax must be nonzero, because a NaN or infinite
			// quotient makes Convert.ToInt32 throw.
			rowXP = Convert.ToInt32 (Convert.ToDouble (gameState.Skulls) / gameState.SkullsMax * (10 * gameState.LevelDefinition.LevelNumber));
			xp += rowXP;
			SetText (SkullsCollectedXP, rowXP.ToString () + " XP");
			SetText (SkullsCollectedCount, gameState.Skulls.ToString () + "/" + gameState.SkullsMax.ToString ());

			// Stones only pay on a boss kill: the share kept times 40 × level number. On a defeat
			// the row shows 0 XP but still lists the count.
			if (beatBoss) {
				rowXP = Convert.ToInt32 (Convert.ToDouble (gameState.SummoningStones) / gameState.SummoningStonesMax * (40 * gameState.LevelDefinition.LevelNumber));
				xp += rowXP;
				SetText (StonesRemainingXP, rowXP.ToString () + " XP");
				SetText (StonesRemainingCount, gameState.SummoningStones.ToString () + "/" + gameState.SummoningStonesMax.ToString ());

				// A boss kill on level 15, 30, 45 or 60 sets the matching flag on the player state
				// before it is saved below.
				switch (gameState.LevelDefinition.LevelNumber) {
				case 15:
					playerState.FinishedLevel15 = true;
					break;
				case 30:
					playerState.FinishedLevel30 = true;
					break;
				case 45:
					playerState.FinishedLevel45 = true;
					break;
				case 60:
					playerState.FinishedLevel60 = true;
					break;
				}

			} else {
				SetText (StonesRemainingXP, "0 XP");
				SetText (StonesRemainingCount, gameState.SummoningStones.ToString () + "/" + gameState.SummoningStonesMax.ToString ());
			}

			// Relic XP is 10 percent of the XP summed so far, rounded, for each relic, so it
			// depends on the rows above. Example: 203 XP and 2 relics give 20 × 2 = 40, for a
			// total of 243.
			rowXP = gameState.Relics * Convert.ToInt32 (0.1 * xp);
			xp += rowXP;
			
			SetText (RelicsCollectedXP, rowXP.ToString () + " XP");
			SetText (RelicsCollectedCount, gameState.Relics.ToString ());

			SetText (TotalXP, xp.ToString () + " XP");

			// When both skulls and stones are short, the stones hint is assigned last and is the
			// one shown. With three stars the hint stays empty.
			if (beatBoss) {
				stars++;
				
				if (gameState.Skulls == gameState.SkullsMax) {
					stars++;
				} else {
					hint = "Collect all skulls for a bonus star";
				}
				
				if (gameState.SummoningStones == gameState.SummoningStonesMax) {
					stars++;
				} else {
					hint = "Save all stones for a bonus star";
				}
			}
			
			// This runs on a defeat too, with zero stars.
			playerState.UpdateLevelStars (gameState.LevelDefinition.LevelNumber, stars);

			// Show reads playerState.XP before AddXP below, so the bar starts from the pre-award
			// XP; skill points are hidden on this screen.
			XPBar.Show ();
			XPBar.HideSkillPoints ();

			Star1.SetActive (stars >= 1);
			Star2.SetActive (stars >= 2);
			Star3.SetActive (stars >= 3);

			// The label and stars move with the star count so the visible stars are centred: one
			// at x 0, two at ±20, three at -40, 0 and 40.
			switch (stars) {
			case 0:
				SetText (RatingLabel, "Level Failed!");
				RatingLabel.transform.localPosition = new Vector3(0, 0, -1.0f);
				break;
			case 1:
				SetText (RatingLabel, "Good!");
				RatingLabel.transform.localPosition = new Vector3(0, 30, -1.0f);
				Star1.transform.localPosition = new Vector3(0, -5, -1.0f);
				break;
			case 2:
				SetText (RatingLabel, "Excellent!");
				RatingLabel.transform.localPosition = new Vector3(0, 30, -1.0f);
				Star1.transform.localPosition = new Vector3(-20, -5, -1.0f);
				Star2.transform.localPosition = new Vector3(20, -5, -1.0f);
				break;
			case 3:
				SetText (RatingLabel, "Brilliant!");
				RatingLabel.transform.localPosition = new Vector3(0, 20, -1.0f);
				Star1.transform.localPosition = new Vector3(-40, -20, -1.0f);
				Star2.transform.localPosition = new Vector3(0, -20, -1.0f);
				Star3.transform.localPosition = new Vector3(40, -20, -1.0f);
				break;
			}

			SetText (RatingHint, hint);
			
			// Added after the bar has read its start value and before saving, so the saved state
			// includes this level's XP, stars and flags.
			playerState.AddXP (xp);
			
			gameObject.SetActive (true);

			// The reveal begins on the next Update, with effectsCounter already reset to zero.
			animate = true;

			SavePlayerState ();
			SubmitAchievements ();
		}

		public void Hide ()
		{
			gameObject.SetActive (false);
		}
		
		/// <summary>
		/// Each change is committed so the text mesh shows the new string.
		/// </summary>
		public void SetText (tk2dTextMesh textMesh, string text)
		{
			textMesh.text = text;
			textMesh.Commit ();
		}
	}
}
