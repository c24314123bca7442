/*
 * Fills a tower help card with a name and description for the tower type, a table of damage,
 * range, fire rate and cost for levels 1 to 3, and a live tower model. Awake caches twelve stat
 * labels, two text labels and the dirt sprite by child name. Show writes the text through SetText,
 * then instantiates the given prefab under the dirt sprite and puts the tower into its help-menu
 * mode. Show needs Awake to have run and the prefab to carry a TowerScript.
 */
using UnityEngine;

namespace Dig
{
	public class HelpTowerCard : MonoBehaviour 
	{
		private tk2dTextMesh Title;
		private tk2dTextMesh Description;
		
		/// <summary>
		/// One label per stat and upgrade level; the suffix 1 to 3 is the level passed to the stat
		/// lookups in Show.
		/// </summary>
		private tk2dTextMesh LabelCost1;
		private tk2dTextMesh LabelCost2;
		private tk2dTextMesh LabelCost3;
		private tk2dTextMesh LabelRange1;
		private tk2dTextMesh LabelRange2;
		private tk2dTextMesh LabelRange3;
		private tk2dTextMesh LabelDamage1;
		private tk2dTextMesh LabelDamage2;
		private tk2dTextMesh LabelDamage3;
		private tk2dTextMesh LabelFireRate1;
		private tk2dTextMesh LabelFireRate2;
		private tk2dTextMesh LabelFireRate3;
		
		private tk2dSprite DirtSprite;
		
		#region Built-in Methods

		void Awake()
		{
			Title = transform.FindChild("Title").GetComponent<tk2dTextMesh>();
			Description = transform.FindChild("Description").GetComponent<tk2dTextMesh>();
			
			LabelCost1 = transform.FindChild("LabelCost1").GetComponent<tk2dTextMesh>();
			LabelCost2 = transform.FindChild("LabelCost2").GetComponent<tk2dTextMesh>();
			LabelCost3 = transform.FindChild("LabelCost3").GetComponent<tk2dTextMesh>();
			
			LabelRange1 = transform.FindChild("LabelRange1").GetComponent<tk2dTextMesh>();
			LabelRange2 = transform.FindChild("LabelRange2").GetComponent<tk2dTextMesh>();
			LabelRange3 = transform.FindChild("LabelRange3").GetComponent<tk2dTextMesh>();
			
			LabelDamage1 = transform.FindChild("LabelDamage1").GetComponent<tk2dTextMesh>();
			LabelDamage2 = transform.FindChild("LabelDamage2").GetComponent<tk2dTextMesh>();
			LabelDamage3 = transform.FindChild("LabelDamage3").GetComponent<tk2dTextMesh>();
			
			LabelFireRate1 = transform.FindChild("LabelFireRate1").GetComponent<tk2dTextMesh>();
			LabelFireRate2 = transform.FindChild("LabelFireRate2").GetComponent<tk2dTextMesh>();
			LabelFireRate3 = transform.FindChild("LabelFireRate3").GetComponent<tk2dTextMesh>();
			
			DirtSprite = transform.FindChild("DirtSprite").GetComponent<tk2dSprite>();
		}

		void Start () 
		{
		
		}
	
		void Update () 
		{
			
		}

		#endregion

		public void Show(Common.Utils.TowerType towerType, GameObject Prefab_Tower)
		{
			// Types without a case keep the previous title and description, but the stat rows
			// below are still written for them.
			switch(towerType)
			{
			case Common.Utils.TowerType.IceBolt:
				SetText(Title, "Ice Bolt");
				SetText(Description, "Slow firing but has a long range. Can be placed further away than other towers.");
				break;
				
			case Common.Utils.TowerType.FrostBolt:
				SetText(Title, "Frost Bolt");
				SetText(Description, "Slows down the movement speed of the enemy it is targeting.");
				break;
				
			case Common.Utils.TowerType.LongBolt:
				SetText(Title, "Long Bolt");
				SetText(Description, "Extremely long range and good damage.");
				break;
			
			case Common.Utils.TowerType.Fire: 
				SetText(Title, "Fire Ball");
				SetText(Description, "Fast firing but low damage. Good against single targets."); 
				break; 
			
			case Common.Utils.TowerType.Rapid: 
				SetText(Title, "Stinger");
				SetText(Description, "Low damage but extremely fast firing. Very powerful against single targets."); 
				break; 
			
			case Common.Utils.TowerType.Splash: 
				SetText(Title, "Fire Bomb");
				SetText(Description, "Shots explode and can damage multiple targets in a small area.");
				break; 
			
			case Common.Utils.TowerType.Lightning: 
				SetText(Title, "Lightning");
				SetText(Description, "Very short range but can attack 2 targets at once."); 
				break; 
			
			case Common.Utils.TowerType.Branching: 
				SetText(Title, "Branch");
				SetText(Description, "Short range but can attack up to 4 targets at once."); 
				break; 
			
			case Common.Utils.TowerType.Charging: 
				SetText(Title, "Shock");
				SetText(Description, "Builds a charge when not firing and does extra damage to the first enemy it hits.");
				break; 
			
			default:
				break;
			}
			
			// "G15" prints the damage in general format with up to 15 significant digits, so whole
			// values show without a decimal part.
			SetText(LabelDamage1, Common.Utils.GetTowerDamage(towerType, 1).ToString("G15"));
			SetText(LabelDamage2, Common.Utils.GetTowerDamage(towerType, 2).ToString("G15"));
			SetText(LabelDamage3, Common.Utils.GetTowerDamage(towerType, 3).ToString("G15"));
			
			// Range uses "G7", up to 7 significant digits.
			SetText(LabelRange1, Common.Utils.GetTowerRange(towerType, 1).ToString("G7"));
			SetText(LabelRange2, Common.Utils.GetTowerRange(towerType, 2).ToString("G7"));
			SetText(LabelRange3, Common.Utils.GetTowerRange(towerType, 3).ToString("G7"));
			
			// Fire rate is the inverse of the cooldown, e.g. a 0.5 second cooldown gives 2 shots
			// per second.
			SetText(LabelFireRate1, Common.Utils.ZeroPadNumber(1f / Common.Utils.GetTowerCooldown(towerType, 1), 2));
			SetText(LabelFireRate2, Common.Utils.ZeroPadNumber(1f / Common.Utils.GetTowerCooldown(towerType, 2), 2));
			SetText(LabelFireRate3, Common.Utils.ZeroPadNumber(1f / Common.Utils.GetTowerCooldown(towerType, 3), 2));
			
			// Each level's cost comes from the upgrade cost lookup for that level.
			SetText(LabelCost1, Common.Utils.GetTowerUpgradeCost(towerType, 1).ToString());
			SetText(LabelCost2, Common.Utils.GetTowerUpgradeCost(towerType, 2).ToString());
			SetText(LabelCost3, Common.Utils.GetTowerUpgradeCost(towerType, 3).ToString());
			
			// Each call creates a new tower instance; a prefab without a TowerScript leaves tower
			// null, and the next line throws.
			TowerScript tower = ((GameObject)Instantiate(Prefab_Tower)).GetComponent<TowerScript>();
			
			tower.transform.parent = DirtSprite.transform;
			// Centres the tower on the dirt sprite and sets it 0.001 units apart on z, so the two
			// do not sit at the same depth.
			tower.transform.localPosition = new Vector3(0, 0, -0.001f);
			
			// Shows the tower at level 1 in its help-menu mode.
			tower.ActivateForHelpMenu(towerType, 1);
		}
		
		/// <summary>
		/// Commit after setting the text rebuilds the mesh so the change shows.
		/// </summary>
		private void SetText(tk2dTextMesh textMesh, string text)
		{
			textMesh.text = text;
			textMesh.Commit();
		}
	}
}
