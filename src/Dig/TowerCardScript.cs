/*
 * Fills an information card for a mine, a tower support or a tower. ShowMine and ShowTowerSupport
 * write a description into SupportLabel and hide the TowerStats group. ShowTower instead fills the
 * stats group with damage, fire rate, range and up to two special abilities, and hides the
 * description. Values raised by a bonus use the enhanced text colour. ShowTower also stores the
 * bonus-adjusted damage and whether a bonus applied, and UpdateOverChargeDamage reuses both, so it
 * should be called only after ShowTower.
 */
using UnityEngine;
using Dig.Common;

namespace Dig
{
	public class TowerCardScript : MonoBehaviour
	{
		private GameObject TowerStats;
		private tk2dTextMesh TitleLabel;
		private tk2dTextMesh DamageLabel;
		private tk2dTextMesh FireRateLabel;
		private tk2dTextMesh RangeLabel;
		private tk2dTextMesh SpecialLabel1;
		private tk2dTextMesh SpecialLabel2;
		private tk2dTextMesh SupportLabel;

		/// <summary>
		/// Damage after the support bonus, kept so overcharge updates can scale it without
		/// reapplying the bonus.
		/// </summary>
		private double baseDamage;
		/// <summary>
		/// Remembers the colour choice, so clearing overcharge restores the enhanced or normal
		/// colour.
		/// </summary>
		private bool hasDamageBonus;

		private void Awake()
		{
			// Child names must match the card layout, or Awake throws on the null result.
			TitleLabel = transform.FindChild("TitleLabel").gameObject.GetComponent<tk2dTextMesh>();
			SupportLabel = transform.FindChild("SupportLabel").gameObject.GetComponent<tk2dTextMesh>();
			
			// Damage, rate, range and special labels live under TowerStats, so one SetActive
			// toggles them all.
			TowerStats = transform.FindChild("TowerStats").gameObject;
			DamageLabel = TowerStats.transform.FindChild("DamageLabel").gameObject.GetComponent<tk2dTextMesh>();
			FireRateLabel = TowerStats.transform.FindChild("FireRateLabel").gameObject.GetComponent<tk2dTextMesh>();
			RangeLabel = TowerStats.transform.FindChild("RangeLabel").gameObject.GetComponent<tk2dTextMesh>();
			SpecialLabel1 = TowerStats.transform.FindChild("SpecialLabel1").gameObject.GetComponent<tk2dTextMesh>();
			SpecialLabel2 = TowerStats.transform.FindChild("SpecialLabel2").gameObject.GetComponent<tk2dTextMesh>();
		}
		
		private void Start()
		{

		}
		
		private void Update()
		{

		}
		
		public void ShowMine(Dig.Common.Utils.MineType Type, bool showBackground) {
			switch (Type) {
            case Dig.Common.Utils.MineType.Damage: {
					SetText(TitleLabel, "LAND MINE");
                    SetText(SupportLabel, "When triggered explodes for " + Dig.Common.Utils.playerState.GetDamageMineDamage().ToString() + " damage in a small radius");
				} break;
            case Dig.Common.Utils.MineType.Freeze: {
				SetText(TitleLabel, "FREEZE MINE");
                    SetText(SupportLabel, "When triggered freezes all enemies in a small radius for " + Dig.Common.Utils.playerState.GetFreezeMineDuration().ToString() + " seconds");
			} break;
            // Exploded has no title and explains why no further mine can be placed.
            case Dig.Common.Utils.MineType.Exploded: {
					SetText(TitleLabel, string.Empty);
					SetText(SupportLabel, "The ground is too unstable to\nplace another mine");
				} break;
			}
			
			// Description shown and stats hidden, the opposite of ShowTower.
			SupportLabel.gameObject.SetActive(true);
			TowerStats.SetActive(false);
			
			gameObject.SetActive(true);
		}

		public void ShowTowerSupport(Dig.Common.Utils.SupportType Type, bool showBackground) {
			// Stays empty for a type with no branch below, which leaves the number missing from
			// the text.
			string bonus = string.Empty;
			
			if (Type == Dig.Common.Utils.SupportType.Damage) {
                // Bonuses come as fractions, so 0.15 becomes "15" and reads as "by 15%".
                bonus = (Dig.Common.Utils.playerState.GetSupportDamageBonus() * 100).ToString();
			}
			else if (Type == Dig.Common.Utils.SupportType.Range) {
                bonus = (Dig.Common.Utils.playerState.GetSupportRangeBonus() * 100).ToString();
			}
			else if (Type == Dig.Common.Utils.SupportType.XP) {
                bonus = (Dig.Common.Utils.playerState.GetSupportXPBonus() * 100).ToString();
			}
			
            SetText(TitleLabel, Dig.Common.Utils.GetTowerSupportName(Type).ToUpper() + " SUPPORT");
            SetText(SupportLabel, "Increases Adjacent Tower\n" + Dig.Common.Utils.GetTowerSupportName(Type) + " by " + bonus + "%");
						
			SupportLabel.gameObject.SetActive(true);
			TowerStats.SetActive(false);
			
			gameObject.SetActive(true);
		}

        public void ShowTower(Dig.Common.Utils.TowerType Type, int Level, bool showBackground, double damageBonus, double rangeBonus)
		{
            SetText(TitleLabel, Dig.Common.Utils.GetTowerName(Type, Level));
			
			// Recorded before the damage is changed, so UpdateOverChargeDamage can pick the same
			// colour later.
			hasDamageBonus = (damageBonus > 0.0);
            baseDamage = Dig.Common.Utils.GetTowerDamage(Type, Level);
			// Damage = base*(1+bonus): base 40 with bonus 0.25 gives 50, shown in the enhanced
			// colour.
			baseDamage += baseDamage * damageBonus;
			// Convert.ToInt32 rounds to the nearest integer, with halves going to the even
			// neighbour.
			SetText(DamageLabel, System.Convert.ToInt32(baseDamage).ToString(), (damageBonus > 0.0) ? Dig.Common.Utils.EnhancedTextColor : Dig.Common.Utils.NormalTextColor);
			
            // Shots per second is the reciprocal of the cooldown, so a 0.5 s cooldown gives 2,
            // passed to ZeroPadNumber with 2.
            SetText(FireRateLabel, Dig.Common.Utils.ZeroPadNumber(1 / Dig.Common.Utils.GetTowerCooldown(Type, Level), 2));
	
			double range = Dig.Common.Utils.GetTowerRange(Type, Level);
			// Range is scaled the same way as damage, so 100 with a 0.2 bonus shows 120.
			SetText(RangeLabel, System.Convert.ToInt32(range + (range * rangeBonus)).ToString(), (rangeBonus > 0.0) ? Dig.Common.Utils.EnhancedTextColor : Dig.Common.Utils.NormalTextColor);
			
			// Reset first so specials from a previously shown tower don't remain when this type
			// sets fewer.
			SetText(SpecialLabel1, "None");
			SetText(SpecialLabel2, string.Empty);
			
			switch (Type) {
			case Dig.Common.Utils.TowerType.IceBolt: {
                    // Upgrade-dependent specials appear only once the player's level for them is
                    // above zero.
                    if (Dig.Common.Utils.playerState.IceFreezeLevel > 0) {
						SetText(SpecialLabel1, "Freeze");
					}
				} break;
			case Dig.Common.Utils.TowerType.FrostBolt: {
					SetText(SpecialLabel1, "Slow");
                    if (Dig.Common.Utils.playerState.IceFreezeLevel > 0)
                    {
						SetText(SpecialLabel2, "Freeze");
					}
				} break;
			case Dig.Common.Utils.TowerType.LongBolt: {
                    if (Dig.Common.Utils.playerState.IceFreezeLevel > 0)
                    {
						SetText(SpecialLabel1, "Freeze");
					}
				} break;
			case Dig.Common.Utils.TowerType.Fire: {
                    if (Dig.Common.Utils.playerState.IgniteLevel > 0)
                    {
						SetText(SpecialLabel1, "Ignite");
					}
				} break;
			case Dig.Common.Utils.TowerType.Rapid: {
                    if (Dig.Common.Utils.playerState.IgniteLevel > 0) {
						SetText(SpecialLabel1, "Ignite");
					}
				} break;
			case Dig.Common.Utils.TowerType.Splash: {
					SetText(SpecialLabel1, "Splash Damage");
                    if (Dig.Common.Utils.playerState.IgniteLevel > 0) {
						SetText(SpecialLabel2, "Ignite");
					}
				} break;
			case Dig.Common.Utils.TowerType.Lightning: {
					SetText(SpecialLabel1, "Targets x 2");
                    if (Dig.Common.Utils.playerState.CriticalStrikeLevel > 0) {
						SetText(SpecialLabel2, "Critical Strike");
					}
				} break;
			case Dig.Common.Utils.TowerType.Branching: {
					SetText(SpecialLabel1, "Targets x 4");
                    if (Dig.Common.Utils.playerState.CriticalStrikeLevel > 0) {
						SetText(SpecialLabel2, "Critical Strike");
					}
				} break;
			case Dig.Common.Utils.TowerType.Charging: {
					SetText(SpecialLabel1, "Overcharge");
                    if (Dig.Common.Utils.playerState.CriticalStrikeLevel > 0) {
						SetText(SpecialLabel2, "Critical Strike");
					}
				} break;
			}
			
			// Stats shown and description hidden, the opposite of the mine and support views.
			SupportLabel.gameObject.SetActive(false);
			TowerStats.SetActive(true);
						
			gameObject.SetActive(true);
		}
		
		public void UpdateOverChargeDamage(double overChargeDamage) {
			// Overcharge multiplies the bonus-adjusted damage: 50 with 0.5 overcharge shows 75 in
			// the overcharge colour.
			if (overChargeDamage > 0.0) {
				SetText(DamageLabel, System.Convert.ToInt32(baseDamage + (baseDamage * overChargeDamage)).ToString(), Dig.Common.Utils.OverChargeTextColor);
			}
			else {
                SetText(DamageLabel, System.Convert.ToInt32(baseDamage).ToString(), (hasDamageBonus) ? Dig.Common.Utils.EnhancedTextColor : Dig.Common.Utils.NormalTextColor);
			}
		}
		
		private void SetText(tk2dTextMesh label, string text) {
			label.text = text;
			// Commit rebuilds the text mesh so the new text shows.
			label.Commit();
		}
		
		private void SetText(tk2dTextMesh label, string text, Color color) {
			label.text = text;
			label.color = color;
			label.Commit();
		}
		
		public void Hide() {
			gameObject.SetActive(false);
		}
	}
}
