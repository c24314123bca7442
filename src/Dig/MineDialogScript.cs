/*
 * Runs the mine dialog for a ground tile. On an empty tile it offers land and freeze mines; on a
 * tile that already has one it shows a sell button and a description. Awake finds the buttons and
 * labels by child name, Start sets their look and prices and hides the sell button, and Show and
 * Hide open and close the dialog while keeping SelectedTile pointing at the tile being edited.
 * Either mine costs mineCost and sells for half of it.
 */
using UnityEngine;

namespace Dig
{
	public class MineDialogScript : MonoBehaviour 
	{
		/// <summary>
		/// The tile the open dialog acts on; Show sets it and Hide clears it to null.
		/// </summary>
		public GroundTileScript SelectedTile;
		
		public TowerButtonScript LandMineButton;
		public TowerButtonScript FreezeMineButton;
		public TowerButtonScript SellMineButton;
		
		public tk2dSprite MineDialogCloseButton;
		
		public tk2dTextMesh LandMineLabel;
		public tk2dTextMesh FreezeMineLabel;
		public tk2dTextMesh MineDescriptionLabel;
		
		/// <summary>
		/// Buy price of either mine; the sell price is half, so 50 gives 25.
		/// </summary>
		int mineCost = 50;
		
		#region Built-in Methods
		
		void Awake()
		{
			LandMineButton = this.transform.Find("LandMineButton").GetComponent<TowerButtonScript>();
			FreezeMineButton = this.transform.Find("FreezeMineButton").GetComponent<TowerButtonScript>();
			SellMineButton = this.transform.Find("SellMineButton").GetComponent<TowerButtonScript>();
			
			LandMineLabel = this.transform.Find("LandMineLabel").GetComponent<tk2dTextMesh>();
			FreezeMineLabel = this.transform.Find("FreezeMineLabel").GetComponent<tk2dTextMesh>();
			MineDescriptionLabel = this.transform.Find("MineDescriptionLabel").GetComponent<tk2dTextMesh>();
			
			MineDialogCloseButton = this.transform.Find("MineDialogCloseButton").GetComponent<tk2dSprite>();
		}
		
		void Start () 
		{
			LandMineButton.ShowAsMineButton(Common.Utils.MineType.Damage, true);
			FreezeMineButton.ShowAsMineButton(Common.Utils.MineType.Freeze, true);
			SellMineButton.ShowAsSellButton(false, true);
			
			LandMineButton.SetCost(mineCost);
			FreezeMineButton.SetCost(mineCost);
			// Integer halving rounds down for odd costs, e.g. 51 would sell for 25.
			SellMineButton.SetCost(mineCost/2);
			
			SellMineButton.gameObject.SetActive(false);
			
			UpdateAffordability();
		}
		
		void Update () 
		{
		}
		
		#endregion
		
		public bool IsActive()
		{
			return this.gameObject.activeSelf;
		}
		
		public void Show(GroundTileScript tile)
		{
			// Resets the button scales to 1 each time the dialog opens, undoing any scaling left
			// from an earlier showing.
			LandMineButton.transform.localScale = new Vector3(1,1,1);
			FreezeMineButton.transform.localScale = new Vector3(1,1,1);
			SellMineButton.transform.localScale = new Vector3(1,1,1);
			MineDialogCloseButton.transform.localScale = new Vector3(1,1,1);
			
			// An empty tile offers both mines and refreshes the buy buttons before the dialog
			// appears; a mine of any type other than Damage or Freeze matches neither branch, so
			// the dialog stays as it was and SelectedTile is unchanged.
			if(tile.CurrentMine == null)
			{
				LandMineButton.gameObject.SetActive(true);
				FreezeMineButton.gameObject.SetActive(true);
				SellMineButton.gameObject.SetActive(false);
				
				LandMineLabel.text = "LAND MINE";
				LandMineLabel.Commit();
				
				FreezeMineLabel.text = "FREEZE MINE";
				FreezeMineLabel.Commit();
				
				MineDescriptionLabel.gameObject.SetActive(false);
				
				UpdateAffordability();
				
				this.gameObject.SetActive(true);
				SelectedTile = tile;
			}
			else if(tile.CurrentMine.CurrentType == Common.Utils.MineType.Damage || tile.CurrentMine.CurrentType == Common.Utils.MineType.Freeze)
			{
				LandMineButton.gameObject.SetActive(false);
				FreezeMineButton.gameObject.SetActive(false);
				SellMineButton.gameObject.SetActive(true);
				
				// The freeze label slot is reused as the sell button's caption, and the land label
				// slot names the current mine.
				FreezeMineLabel.text = "SELL MINE";
				FreezeMineLabel.Commit();
				
				MineDescriptionLabel.gameObject.SetActive(true);
				
				if(tile.CurrentMine.CurrentType == Common.Utils.MineType.Damage)
				{
					LandMineLabel.text = "LAND MINE";
					MineDescriptionLabel.text = "When triggered explodes for "+Common.Utils.playerState.GetDamageMineDamage()+" damage in a small radius";
				}
				else if(tile.CurrentMine.CurrentType == Common.Utils.MineType.Freeze)
				{
					LandMineLabel.text = "FREEZE MINE";
					MineDescriptionLabel.text = "When triggered freezes all enemies in a small radius for "+Common.Utils.playerState.GetFreezeMineDuration()+" seconds";
				}
				
				LandMineLabel.Commit();
				MineDescriptionLabel.Commit();
				
				this.gameObject.SetActive(true);
				SelectedTile = tile;
			}
		}
		
		public void Hide()
		{
			SelectedTile = null;
			this.gameObject.SetActive(false);
		}
		
		public void ShowCloseButton(bool show)
		{
			MineDialogCloseButton.gameObject.SetActive(show);
		}
		
		/// <summary>
		/// Returns the same price whatever the type.
		/// </summary>
		public int GetBuyPrice(Common.Utils.MineType type)
		{
			return mineCost;
		}
		
		public int GetSellPrice()
		{
			return mineCost/2;
		}
		
		/// <summary>
		/// Only the two buy buttons are checked; the sell button is left alone.
		/// </summary>
		public void UpdateAffordability()
		{
			LandMineButton.CheckAffordability();
			FreezeMineButton.CheckAffordability();
		}
	}
}
