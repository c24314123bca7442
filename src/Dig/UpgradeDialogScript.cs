/*
 * Drives the dialog opened on a placed tower or support. Show reads the tile's tower or support,
 * picks the upgrade path, fills the buttons, cost, sale value and card, then activates the object.
 * While it is active, Update redraws the tower's XP progress each frame and, for a Charging tower,
 * its overcharge damage. The selected tile, tower, upgrade types, level, Cost and Sell are set
 * only by Show, Hide clears the tile, tower and support, and the getters hand them to callers, so
 * they only mean something between Show and Hide. A tower and a support are exclusive: whichever
 * one Show fills, the other is null.
 */
using UnityEngine;
using System;
using Dig.Common;
using static Dig.Common.Utils;

namespace Dig
{
	public class UpgradeDialogScript : MonoBehaviour
	{
		public GroundTileScript SelectedTile;

		private TowerType UpgradeType1;
		private TowerType UpgradeType2;

		private int UpgradeLevel;
		private int Cost;

		private TowerScript SelectedTower;
		private SupportScript SelectedSupport;

		private TowerButtonScript UpgradeTowerButton1;
		private TowerButtonScript UpgradeTowerButton2;
		private TowerButtonScript SellTowerButton;

		private tk2dTextMesh UpgradeLabel;
		private tk2dTextMesh TowerXPLabel;
		private tk2dSlicedSprite TowerXPProgressBar;

		private TowerCardScript CurrentTowerCard;

		private GameObject TowerXPBar;

		public tk2dSprite UpgradeDialogCloseButton;

		/// <summary>
		/// Added to every computed bar width, so an empty bar is 3 units wide and a full one is
		/// 463.
		/// </summary>
		private float xpBarBaseWidth = 3f;
		private float xpBarMaxWidth = 460f;

		private int Sell;

		private double requiredXP;

		/// <summary>
		/// The last in-level XP that UpdateXPBar drew. Show resets it to -1, which the clamped
		/// difference does not take while XP is at least the previous level's requirement, so the
		/// first frame after Show redraws.
		/// </summary>
		private double adjustedXP = -1;

		// Use this for initialization
		void Awake ()
		{
			// Child names must match the prefab; a missing child makes FindChild return null, and
			// the GetComponent call then throws.
			UpgradeTowerButton1 = transform.FindChild ("UpgradeTowerButton1").GetComponent<TowerButtonScript> ();
			UpgradeTowerButton2 = transform.FindChild ("UpgradeTowerButton2").GetComponent<TowerButtonScript> ();
			SellTowerButton = transform.FindChild ("SellTowerButton").GetComponent<TowerButtonScript> ();

			UpgradeLabel = transform.FindChild ("UpgradeLabel").GetComponent<tk2dTextMesh> ();

			CurrentTowerCard = transform.FindChild ("CurrentTowerCard").GetComponent<TowerCardScript> ();

			UpgradeDialogCloseButton = transform.Find ("UpgradeDialogCloseButton").GetComponent<tk2dSprite> ();

			TowerXPBar = transform.FindChild ("TowerXPBar").gameObject;
			TowerXPLabel = TowerXPBar.transform.FindChild ("TowerXPLabel").GetComponent<tk2dTextMesh> ();
			TowerXPProgressBar = TowerXPBar.transform.FindChild ("TowerXPProgressBar").GetComponent<tk2dSlicedSprite> ();
		}

		// Use this for initialization
		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{
			UpdateXPBar ();

			// Refreshed every frame, not only in Show, so the card follows whatever
			// GetChargingDamage returns while the dialog stays open.
			if (SelectedTower != null && SelectedTower.Type == TowerType.Charging) {
				CurrentTowerCard.UpdateOverChargeDamage (SelectedTower.GetChargingDamage ());
			}
		}

		public bool IsActive ()
		{
			return gameObject.activeSelf;
		}

		public void Show (GroundTileScript gts)
		{
			// Forces the next UpdateXPBar to redraw, even if the new tower's in-level XP equals
			// the last value drawn.
			adjustedXP = -1;

			// Reset the localScale for all the buttons
			UpgradeTowerButton1.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
			UpgradeTowerButton2.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
			SellTowerButton.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
			UpgradeDialogCloseButton.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);

			// A tower takes precedence over a support on the same tile. If neither is present and
			// active, nothing changes and the dialog keeps its previous state.
			if (gts.CurrentTower != null && gts.CurrentTower.IsActive ()) {
				SelectedTile = gts;
				SelectedTower = gts.CurrentTower;
				SelectedSupport = null;

				UpgradeLabel.text = "UPGRADE / SELL";
				UpgradeLabel.Commit ();

				TowerXPBar.SetActive (true);

				// The label uses the enhanced color while the tower has any XP bonus.
				TowerXPLabel.color = SelectedTower.CurrentXPBonus > 0 ? EnhancedTextColor : NormalTextColor;

				Sell = GetTowerSaleValue (SelectedTower.Type, SelectedTower.Level);

				SellTowerButton.ShowAsSellButton (true, true);
				SellTowerButton.SetCost (Sell);

				CurrentTowerCard.ShowTower (SelectedTower.Type, SelectedTower.Level, false, SelectedTower.CurrentDamageBonus, SelectedTower.CurrentRangeBonus);
				CurrentTowerCard.UpdateOverChargeDamage (SelectedTower.GetChargingDamage ());

				Cost = 0;
				UpgradeType1 = TowerType.None;
				UpgradeType2 = TowerType.None;

				// Whether the upgrade can be bought now, taken from CanUpgrade with the tower's
				// type, level and XP; the last branch below overrides it to false.
				bool affordable = CanUpgrade (SelectedTower.Type, SelectedTower.Level, SelectedTower.XP);

				// At levels 1 and 2 the upgrade is the same type one level up, e.g. a level 2 Fire
				// tower offers Fire level 3. At level 3 the three base types branch into two
				// specialised types at level 1. Any other type falls to the last branch, which
				// shows its next level, never as affordable, and hides the XP bar.
				if (SelectedTower.Level < 3) {
					UpgradeType1 = SelectedTower.Type;
					UpgradeLevel = SelectedTower.Level + 1;
				} else if (SelectedTower.Type == TowerType.IceBolt) {
					UpgradeLevel = 1;
					UpgradeType1 = TowerType.FrostBolt;
					UpgradeType2 = TowerType.LongBolt;
				} else if (SelectedTower.Type == TowerType.Fire) {
					UpgradeLevel = 1;
					UpgradeType1 = TowerType.Rapid;
					UpgradeType2 = TowerType.Splash;
				} else if (SelectedTower.Type == TowerType.Lightning) {
					UpgradeLevel = 1;
					UpgradeType1 = TowerType.Branching;
					UpgradeType2 = TowerType.Charging;
				} else {
					UpgradeType1 = SelectedTower.Type;
					UpgradeLevel = SelectedTower.Level + 1;

					affordable = false;
					TowerXPBar.SetActive (false);
				}

				// Both buttons show this one cost, computed from UpgradeType1 and the shared
				// UpgradeLevel, so a branch upgrade is priced by its first option.
				Cost = GetTowerUpgradeCost (UpgradeType1, UpgradeLevel);
				UpgradeTowerButton1.ShowAsTowerButton (UpgradeType1, UpgradeLevel, affordable);
				UpgradeTowerButton1.SetCost (Cost);

				// With one upgrade, upgrade 1 and sell sit at x 80 and 160. With two upgrades they
				// sit at 45 and 195. The sell button copies its y and z from upgrade 1.
				if (UpgradeType2 == TowerType.None) {
					UpgradeTowerButton2.Hide ();

					//Center the upgrade1 button
					UpgradeTowerButton1.transform.localPosition = new Vector3 (80.0f, UpgradeTowerButton1.transform.localPosition.y, UpgradeTowerButton1.transform.localPosition.z);
					SellTowerButton.transform.localPosition = new Vector3 (160.0f, UpgradeTowerButton1.transform.localPosition.y, UpgradeTowerButton1.transform.localPosition.z);
				} else {
					UpgradeTowerButton2.ShowAsTowerButton (UpgradeType2, UpgradeLevel, affordable);
					UpgradeTowerButton2.SetCost (Cost);

					//Center the two upgrade buttons
					UpgradeTowerButton1.transform.localPosition = new Vector3 (45.0f, UpgradeTowerButton1.transform.localPosition.y, UpgradeTowerButton1.transform.localPosition.z);
					SellTowerButton.transform.localPosition = new Vector3 (195.0f, UpgradeTowerButton1.transform.localPosition.y, UpgradeTowerButton1.transform.localPosition.z);
				}

				// Called last, after both buttons have their type, level and cost.
				UpdateAffordability ();

				gameObject.SetActive (true);
			} else if (gts.CurrentSupport != null && gts.CurrentSupport.IsActive ()) {

				SelectedTile = gts;
				SelectedTower = null;
				SelectedSupport = gts.CurrentSupport;

				UpgradeLabel.text = "SELL";
				UpgradeLabel.Commit ();

				TowerXPBar.SetActive (false);

				Sell = 50;

				SellTowerButton.ShowAsSellButton (false, true);
				SellTowerButton.SetCost (Sell);

				UpgradeTowerButton1.Hide ();
				UpgradeTowerButton2.Hide ();

				//Center the Sell button
				SellTowerButton.transform.localPosition = new Vector3 (120.0f, UpgradeTowerButton1.transform.localPosition.y, UpgradeTowerButton1.transform.localPosition.z);

				CurrentTowerCard.ShowTowerSupport (SelectedSupport.Type, false);

				gameObject.SetActive (true);
			}
		}

		public void Hide ()
		{
			// Clearing SelectedTower makes UpdateXPBar and the overcharge refresh do nothing until
			// the next Show.
			SelectedTile = null;
			SelectedTower = null;
			SelectedSupport = null;

			gameObject.SetActive (false);
		}

		public void ShowCloseButton (bool show)
		{
			UpgradeDialogCloseButton.gameObject.SetActive (show);
		}

		/// <summary>
		/// Draws the tower's progress within its current level as a bar and an "xp / required"
		/// label. Example: previous requirement 100, next 300 and XP 150 give 50 of 200, a width of
		/// 0.25 × 460 + 3 = 118 and the label "50 / 200". XP past the next requirement is clamped
		/// to a full bar and marks the tower as maxed.
		/// </summary>
		public void UpdateXPBar ()
		{
			if (SelectedTower != null) {
				// A next-level requirement of zero or less shows a full bar with "MAX", redrawn
				// every frame.
				if (SelectedTower.XPRequirement_NextLevel > 0) {
					bool maxed = false;

					double thisLevelXP = SelectedTower.XP - SelectedTower.XPRequirement_PreviousLevel;
					requiredXP = SelectedTower.XPRequirement_NextLevel - SelectedTower.XPRequirement_PreviousLevel;

					if (thisLevelXP > requiredXP) {
						thisLevelXP = requiredXP;
						maxed = true;
					}

					// Drawing happens only when the in-level XP differs from the value last drawn,
					// so the maxed block below runs once per fill.
					if (thisLevelXP != adjustedXP) {
						adjustedXP = thisLevelXP;

						TowerXPProgressBar.dimensions = new Vector2 ((float)(adjustedXP / requiredXP) * xpBarMaxWidth + xpBarBaseWidth, TowerXPProgressBar.dimensions.y);
						TowerXPLabel.text = Convert.ToInt32 (Math.Floor (adjustedXP)).ToString () + " / " + Convert.ToInt32 (requiredXP).ToString ();
						TowerXPLabel.Commit ();

						// Once XP fills the level, the visible upgrade buttons are shown again as
						// affordable, with the same type, level and cost, whatever CanUpgrade said
						// in Show.
						if (maxed) {
							//Update affordability
							if (UpgradeTowerButton1.IsActive ()) {
								UpgradeTowerButton1.ShowAsTowerButton (UpgradeType1, UpgradeLevel, true);
								UpgradeTowerButton1.SetCost (Cost);
							}

							if (UpgradeTowerButton2.IsActive ()) {
								UpgradeTowerButton2.ShowAsTowerButton (UpgradeType2, UpgradeLevel, true);
								UpgradeTowerButton2.SetCost (Cost);
							}
						}

					}
				} else {
					TowerXPProgressBar.dimensions = new Vector2 (xpBarMaxWidth + xpBarBaseWidth, TowerXPProgressBar.dimensions.y);
					TowerXPLabel.text = "MAX";
					TowerXPLabel.Commit ();
				}
			}
		}

		public void UpdateAffordability ()
		{
			UpgradeTowerButton1.CheckAffordability ();
			UpgradeTowerButton2.CheckAffordability ();
		}

		/// <summary>
		/// Both sell getters return the same Sell that Show set: 50 for a support,
		/// GetTowerSaleValue for a tower.
		/// </summary>
		public int GetSupportSellPrice ()
		{
			return Sell;
		}

		public int GetTowerSellPrice ()
		{
			return Sell;
		}

		/// <summary>
		/// Returns None for any number other than 1 or 2, or when the chosen button is not Enabled.
		/// </summary>
		public TowerType GetUpgradeType (int upgradeNumber)
		{
			if (upgradeNumber == 1) {
				if (UpgradeTowerButton1.Enabled)
					return UpgradeType1;
			} else if (upgradeNumber == 2) {
				if (UpgradeTowerButton2.Enabled)
					return UpgradeType2;
			}

			return TowerType.None;
		}

		public int GetUpgradeCost ()
		{
			return Cost;
		}

		public int GetUpgradeLevel ()
		{
			return UpgradeLevel;
		}
	}
}
