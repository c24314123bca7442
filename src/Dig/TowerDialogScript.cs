/*
 * Runs the build dialog for a selected ground tile, with three tower buttons (ice, fire,
 * lightning) and three support buttons (damage, range, XP). Start configures the buttons once as
 * unlocked level-1 entries; Show then stores the tile, resets button scales and refreshes prices.
 * Each price is 100 plus 20 for every structure of that kind already built, according to the
 * shared game state. UpdateCosts pushes the prices to the buttons and rechecks affordability, and
 * GetBuyPrice returns the same cached values, so a purchase charges what the button shows.
 */
using UnityEngine;
using System;
using Dig.Common;

namespace Dig {
	public class TowerDialogScript : MonoBehaviour
	{
		/// <summary>
		/// Set by Show and cleared by Hide, so it is null while the dialog is closed.
		/// </summary>
		public GroundTileScript SelectedTile;

		public TowerButtonScript IceButton;
		public TowerButtonScript FireButton;
		public TowerButtonScript LightningButton;
		public TowerButtonScript DamageButton;
		public TowerButtonScript RangeButton;
		public TowerButtonScript XPButton;
		public tk2dSprite TowerDialogCloseButton;
		public GameObject TutorialArrows;

		/// <summary>
		/// Starting prices only; UpdateCosts overwrites all six from the built counts.
		/// </summary>
		private int iceCost = 100;
		private int fireCost = 100;
		private int lightningCost = 100;
		private int damageCost = 100;
		private int xpCost = 100;
		private int rangeCost = 100;
		
		private void Awake()
		{
			// Any references assigned in the inspector are replaced by these child lookups.
			IceButton = transform.Find("IceButton").GetComponent<TowerButtonScript>();
			FireButton = transform.Find("FireButton").GetComponent<TowerButtonScript>();
			LightningButton = transform.Find("LightningButton").GetComponent<TowerButtonScript>();
			DamageButton = transform.Find("DamageButton").GetComponent<TowerButtonScript>();
			RangeButton = transform.Find("RangeButton").GetComponent<TowerButtonScript>();
			XPButton = transform.Find("XPButton").GetComponent<TowerButtonScript>();
			TowerDialogCloseButton = transform.Find("TowerDialogCloseButton").GetComponent<tk2dSprite>();
			TutorialArrows = transform.Find("TutorialArrows").gameObject;
		}

		private void Start()
		{
			// All buttons start unlocked at level 1, so no cost is shown as "Max".
			IceButton.ShowAsTowerButton(Dig.Common.Utils.TowerType.IceBolt, 1, true);
			FireButton.ShowAsTowerButton(Dig.Common.Utils.TowerType.Fire, 1, true);
			LightningButton.ShowAsTowerButton(Dig.Common.Utils.TowerType.Lightning, 1, true);
			RangeButton.ShowAsSupportButton(Dig.Common.Utils.SupportType.Range, true);
			XPButton.ShowAsSupportButton(Dig.Common.Utils.SupportType.XP, true);
			DamageButton.ShowAsSupportButton(Dig.Common.Utils.SupportType.Damage, true);
			
			UpdateCosts();
		}
		
		private void Update()
		{

		}
		
		public void Show(GroundTileScript tile, bool showArrows) {
			SelectedTile = tile;
			
			gameObject.SetActive(true);
			TutorialArrows.SetActive(showArrows);
			
			// Each open returns the buttons and the close button to unit scale, whatever scale
			// they were left at.
			IceButton.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			FireButton.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			LightningButton.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			DamageButton.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			RangeButton.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			XPButton.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			TowerDialogCloseButton.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			
			// Prices and affordability are refreshed on every open, reflecting structures built
			// since the last one.
			UpdateCosts();
		}
		
		public void Hide() {
			SelectedTile = null;
			
			gameObject.SetActive(false);
		}
		
		public void ShowCloseButton(bool show) {
			TowerDialogCloseButton.gameObject.SetActive(show);
		}
		
		public bool IsActive() {
			return gameObject.activeSelf;
		}
		
		private void UpdateCosts() {
			// Three ice towers built gives 100 + 3*20 = 160.
			iceCost = 100 + (Dig.Common.Utils.gameState.iceBuilt * 20);
			fireCost = 100 + (Dig.Common.Utils.gameState.fireBuilt * 20);
			lightningCost = 100 + (Dig.Common.Utils.gameState.lightningBuilt * 20);
			damageCost = 100 + (Dig.Common.Utils.gameState.damageBuilt * 20);
			xpCost = 100 + (Dig.Common.Utils.gameState.XPBuilt * 20);
			rangeCost = 100 + (Dig.Common.Utils.gameState.rangeBuilt * 20);
			
			IceButton.SetCost(iceCost);
			FireButton.SetCost(fireCost);
			LightningButton.SetCost(lightningCost);
			RangeButton.SetCost(rangeCost);
			XPButton.SetCost(xpCost);
			DamageButton.SetCost(damageCost);
			
			// Runs after every SetCost, so each button compares currency against its new price.
			UpdateAffordability();
		}
		
		/// <summary>
		/// Public so currency changes can regrey the buttons without recomputing prices.
		/// </summary>
		public void UpdateAffordability() {
			IceButton.CheckAffordability();
			FireButton.CheckAffordability();
			LightningButton.CheckAffordability();
			DamageButton.CheckAffordability();
			RangeButton.CheckAffordability();
			XPButton.CheckAffordability();
		}
		
		public int GetBuyPrice(Dig.Common.Utils.TowerType type) {
			if (type == Dig.Common.Utils.TowerType.Fire) {
				return fireCost;
			}
			else if (type == Dig.Common.Utils.TowerType.IceBolt) {
				return iceCost;
			}
			else if (type == Dig.Common.Utils.TowerType.Lightning) {
				return lightningCost;
			}
			
			// Any other tower type, such as FrostBolt, returns 0.
			return 0;
		}
		
		public int GetBuyPrice(Dig.Common.Utils.SupportType type) {
			if (type == Dig.Common.Utils.SupportType.Damage) {
				return damageCost;
			}
			else if (type == Dig.Common.Utils.SupportType.Range) {
				return rangeCost;
			}
			else if (type == Dig.Common.Utils.SupportType.XP) {
				return xpCost;
			}
			
			return 0;
		}
		
		public void PositionTutorialArrows() {
			// The bottom layout keeps the arrows upright with StartY 65 and EndY 80; otherwise
			// they are turned 180 degrees and use -65 and -55.
			if (Dig.Common.Utils.playerState.ShowBuildMenuAtBottom) {
				TutorialArrows.transform.localEulerAngles = Vector3.zero;
				
				BounceUpScript bounceScript = TutorialArrows.GetComponent<BounceUpScript>();
				
				bounceScript.StartY = 65f;
				bounceScript.EndY = 80f;
			}
			else {
				TutorialArrows.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 180.0f);
				
				BounceUpScript bounceScript = TutorialArrows.GetComponent<BounceUpScript>();
				
				bounceScript.StartY = -65.0f;
				bounceScript.EndY = -55.0f;
			}
		}
	}
}
