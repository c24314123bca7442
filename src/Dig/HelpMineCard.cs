/*
 * Shows a help card for a mine type, with a title, a description built from the player's current
 * mine stats, and the mine's sprite; Awake caches the child components that Show writes through
 * Setup.
 */
using UnityEngine;

namespace Dig
{
	public class HelpMineCard : MonoBehaviour
	{
		private tk2dTextMesh Title;
		private tk2dTextMesh Description;
		
		private tk2dSprite MineSprite;
		
		#region Built-in Methods

		void Awake()
		{
			Title = transform.FindChild("Title").GetComponent<tk2dTextMesh>();
			Description = transform.FindChild("Description").GetComponent<tk2dTextMesh>();
			
			MineSprite = transform.FindChild("MineSprite").GetComponent<tk2dSprite>();
		}

		void Start () 
		{
		
		}
	
		void Update () 
		{
			
		}

		#endregion

		public void Show(Common.Utils.MineType mineType)
		{
			// Types other than Damage and Freeze match no case, so the card keeps its previous
			// contents.
			switch(mineType)
			{
			case Common.Utils.MineType.Damage:
				Setup("Land Mine", "Does " + Common.Utils.playerState.GetDamageMineDamage() + " damage to all enemies in a small area.", "Mine_Damage");
				break;
				
			case Common.Utils.MineType.Freeze:
				Setup("Freeze Mine", "Freezes all enemies in a small area for " + Common.Utils.playerState.GetFreezeMineDuration() + " seconds.", "Mine_Freeze");
				break;
			}	
		}

		/// <summary>
		/// Commit after each text change makes the mesh show the new string.
		/// </summary>
		private void Setup(string title, string description, string spriteName)
		{
			Title.text = title;
			Title.Commit();
			
			Description.text = description;
			Description.Commit();
			
			MineSprite.spriteId = MineSprite.GetSpriteIdByName(spriteName);
		}
	}
}
