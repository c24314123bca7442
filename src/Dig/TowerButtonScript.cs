/*
 * Drives one build-menu button that can stand for a tower, a support, a mine, or a gold or crystal
 * sell action. Each public ShowAs method funnels into Show, which records the kind, the unlock
 * flag and the level; SetupButton then chooses the cost icon, the label and the background
 * palette. Cost arrives separately through SetCost. CheckAffordability compares it with the gold
 * or crystal in the shared game state, stores the result and reruns SetupButton, so the palette
 * greys out when the button cannot be used. SetCost should therefore run before
 * CheckAffordability, so the comparison uses the current price.
 */
using UnityEngine;

namespace Dig {
	public class TowerButtonScript : MonoBehaviour
	{
		public Dig.Common.Utils.TowerType TowerType;
		public Dig.Common.Utils.SupportType SupportType;
		/// <summary>
		/// Show overwrites all three kind fields; at most one is set away from None, and all None
		/// means a sell button.
		/// </summary>
		public Dig.Common.Utils.MineType MineType = Dig.Common.Utils.MineType.None;
		public int Cost;

		public bool Enabled
		{
			// Both flags start false, so a button reads as disabled until Show unlocks it and
			// CheckAffordability finds enough currency.
			get { return _unlocked && _canAfford; }
		}

		private tk2dSprite buttonBackground;
		private tk2dSprite costBackground;
		private tk2dTextMesh buttonLabel;
		private tk2dTextMesh costLabel;
		
		private bool showGoldSellButton;
		private bool showCrystalSellButton;
		/// <summary>
		/// Values above 3 make the cost label read "Max" regardless of the cost passed.
		/// </summary>
		private int level;

		private bool _canAfford = false;
		private bool _unlocked = false;

		private void Awake()
		{
			buttonBackground = transform.Find("ButtonBackground").GetComponent<tk2dSprite>();
			costBackground = transform.Find("CostBackground").GetComponent<tk2dSprite>();
			
			buttonLabel = transform.Find("ButtonLabel").GetComponent<tk2dTextMesh>();
			costLabel = transform.Find("CostLabel").GetComponent<tk2dTextMesh>();
		}
		
		private void Start()
		{

		}
		
		private void Update()
		{

		}
		
		public void ShowAsSellButton(bool isGoldSellButton, bool enabled) {
			// All kinds None marks this as a sell button; isGoldSellButton false gives the crystal
			// variant.
			Show(Dig.Common.Utils.TowerType.None, Dig.Common.Utils.SupportType.None, Dig.Common.Utils.MineType.None, 0, enabled, isGoldSellButton);
		}
		
		public void ShowAsTowerButton(Dig.Common.Utils.TowerType type, int towerLevel, bool enabled) {
            Show(type, Dig.Common.Utils.SupportType.None, Dig.Common.Utils.MineType.None, towerLevel, enabled, false);
		}
		
		public void ShowAsSupportButton(Dig.Common.Utils.SupportType type, bool enabled) {
            Show(Dig.Common.Utils.TowerType.None, type, Dig.Common.Utils.MineType.None, 0, enabled, false);
		}

		public void ShowAsMineButton(Dig.Common.Utils.MineType type, bool enabled)
		{
            Show(Dig.Common.Utils.TowerType.None, Dig.Common.Utils.SupportType.None, type, 0, enabled, false);
		}

		private void Show(Dig.Common.Utils.TowerType tType, Dig.Common.Utils.SupportType sType, Dig.Common.Utils.MineType mType, int towerLevel, bool  enabled, bool isGoldSellButton) {
			// Only the unlock half of Enabled is set here; _canAfford keeps whatever the last
			// CheckAffordability left.
			_unlocked = enabled;
			
            SupportType = sType;
            TowerType = tType;
            MineType = mType;
			level = towerLevel;

			// Sell flags are cleared for any real kind, so a button reused from sell mode does not
			// keep the sell layout.
			if (tType == Dig.Common.Utils.TowerType.None && sType == Dig.Common.Utils.SupportType.None && mType == Dig.Common.Utils.MineType.None) {
				showGoldSellButton = isGoldSellButton;
				showCrystalSellButton = !isGoldSellButton;
			}
			else {
				showGoldSellButton = false;
                showCrystalSellButton = false;
			}
			
			// The layout is built with the current affordability, which may be stale until
			// CheckAffordability runs again.
			SetupButton();
			
			gameObject.SetActive(true);
		}
		
		public void Hide() {
			gameObject.SetActive(false);
		}
		
		public bool IsActive() {
			return gameObject.activeSelf;
		}
		
		private void SetupButton() {
			string palette = string.Empty;
			
			// Checks run in priority order (sell, tower, support, mine), and the first match
			// decides the icon and label.
			if (showGoldSellButton) {
				costBackground.spriteId = costBackground.GetSpriteIdByName("TowerButton_Gold");
				SetLabel("Sell");
				palette = "SkillButtonGreen";
			}
			else if (showCrystalSellButton) {
				costBackground.spriteId = costBackground.GetSpriteIdByName("TowerButton_Crystal");
				SetLabel("Sell");
				palette = "SkillButtonGreen";
			}
			else if (TowerType != Dig.Common.Utils.TowerType.None) {
				// Towers are bought with gold, so they get the gold cost icon; supports and mines
				// below use crystal.
				costBackground.spriteId = costBackground.GetSpriteIdByName("TowerButton_Gold");
				
				switch (TowerType) {
				case Dig.Common.Utils.TowerType.IceBolt: {
					SetLabel("Ice Bolt");
					palette = "SkillButtonBlue";
				} break;
				case Dig.Common.Utils.TowerType.FrostBolt: {
					SetLabel("Frost Bolt");
					palette = "SkillButtonBlue";
				} break;
				case Dig.Common.Utils.TowerType.LongBolt: {
					SetLabel("Long Bolt");
					palette = "SkillButtonBlue";
				} break;
				case Dig.Common.Utils.TowerType.Fire: {
					SetLabel("Fire Ball");
					palette = "SkillButtonRed";
				} break;
				case Dig.Common.Utils.TowerType.Rapid: {
					SetLabel("Stinger");
					palette = "SkillButtonRed";
				} break;
				case Dig.Common.Utils.TowerType.Splash: {
					SetLabel("Fire Bomb");
					palette = "SkillButtonRed";
				} break;
				case Dig.Common.Utils.TowerType.Lightning: {
					SetLabel("Lightning");
					palette = "SkillButtonYellow";
				} break;
				case Dig.Common.Utils.TowerType.Branching: {
					SetLabel("Branch");
					palette = "SkillButtonYellow";
				} break;
				case Dig.Common.Utils.TowerType.Charging: {
					SetLabel("Shock");
					palette = "SkillButtonYellow";
				} break;

				}
				
				// A disabled button uses the grey form of its colour, for example
				// "SkillButtonBlue" becomes "SkillButtonBlueGrey".
				if (!Enabled && palette != string.Empty) {
					palette += "Grey";
				}
			} 
			else if (SupportType != Dig.Common.Utils.SupportType.None) {
				costBackground.spriteId = costBackground.GetSpriteIdByName("TowerButton_Crystal");
				
				switch (SupportType) {
				case Dig.Common.Utils.SupportType.Range: {
					SetLabel("Range");
					palette = "SkillButtonAqua";
				} break;
				case Dig.Common.Utils.SupportType.Damage: {
					SetLabel("Damage");
					palette = "SkillButtonGreen";
				} break;
				case Dig.Common.Utils.SupportType.XP: {
					SetLabel("XP");
					palette = "SkillButtonPurple";
				} break;
				}
				
				if (!Enabled && palette != string.Empty) {
					palette += "Grey";
				}
			} 
			else if (MineType != Dig.Common.Utils.MineType.None) {
				costBackground.spriteId = costBackground.GetSpriteIdByName("TowerButton_Crystal");
				
				switch (MineType) {
				case Dig.Common.Utils.MineType.Damage: {
					SetLabel("Damage");
					palette = "SkillButtonRed";
				} break;
				case Dig.Common.Utils.MineType.Freeze: {
					SetLabel("Freeze");
					palette = "SkillButtonBlue";
				} break;
				}

				if (!Enabled && palette != string.Empty) {
					palette += "Grey";
				}
			}
			
			
			// An empty palette means no case matched, so the button falls back to a blank
			// purple-grey look with no label or cost.
			if (palette != string.Empty) {
				buttonBackground.spriteId = costBackground.GetSpriteIdByName(palette);
				// Past level 3 the cost is replaced by the "Max" text through SetCost.
				if (level > 3) {
					SetCost(0);
				}
			}
			else {
				buttonBackground.spriteId = costBackground.GetSpriteIdByName("SkillButtonPurpleGrey");
				SetLabel(string.Empty);
				SetCost(0);
			}
		}

		private void SetLabel(string label) {
			buttonLabel.text = label;
			buttonLabel.Commit();
		}
		
		public void SetCost(int cost) {
			// Cost is stored even when the label shows "Max" or nothing, and CheckAffordability
			// compares against this stored value.
			Cost = cost;
			
			if (level > 3) {
				costLabel.text = "Max";
			}
			else if (cost > 0) {
				costLabel.text = Cost.ToString();
			}
			else {
				costLabel.text = string.Empty;
			}
			
			costLabel.Commit();
		}
		
		public void CheckAffordability() {
			// Sell buttons are always usable and show a white cost label.
			if (showGoldSellButton || showCrystalSellButton) {
				costLabel.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
				costLabel.Commit();
				
				_canAfford = true;

				SetupButton();
			}
            else if ((TowerType != Dig.Common.Utils.TowerType.None && Dig.Common.Utils.gameState.Gold >= Cost) ||
                     (SupportType != Dig.Common.Utils.SupportType.None && Dig.Common.Utils.gameState.Crystal >= Cost) ||
                     (MineType != Dig.Common.Utils.MineType.None && Dig.Common.Utils.gameState.Crystal >= Cost)) {
				// Towers are checked against gold, and supports and mines against crystal; a tower
				// costing 120 with 100 gold falls through to the red branch.
				costLabel.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
				costLabel.Commit();
				
				_canAfford = true;
				
				SetupButton();
			}
			else {
				// The red tint flags an unaffordable price, and SetupButton then applies the grey
				// palette.
				costLabel.color = new Color(1.0f, 0.25f, 0.25f, 1.0f);
				costLabel.Commit();
				
				_canAfford = false;
				
				SetupButton();
			}
		}
	}
}
