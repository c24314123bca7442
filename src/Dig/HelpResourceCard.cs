/*
 * Shows a help card for a tile type, with fixed title and description text and a sprite picked by
 * name; Awake caches the child components, Show picks the case, and Setup writes them.
 */
using UnityEngine;

namespace Dig
{
	public class HelpResourceCard : MonoBehaviour
	{
		private tk2dTextMesh Title;
		private tk2dTextMesh Description;
		
		private tk2dSprite ResourceSprite;
		
		#region Built-in Methods

		void Awake()
		{
			Title = transform.FindChild("Title").GetComponent<tk2dTextMesh>();
			Description = transform.FindChild("Description").GetComponent<tk2dTextMesh>();
			
			ResourceSprite = transform.FindChild("ResourceSprite").GetComponent<tk2dSprite>();
		}

		void Start () 
		{
		
		}
	
		void Update () 
		{
			
		}

		#endregion

		public void Show(Common.Utils.TileType resourceType)
		{
			// Only six tile types have cards; any other type falls to default and leaves the card
			// unchanged.
			switch(resourceType)
			{
			case Common.Utils.TileType.Gold:
				Setup("Gold", "Gold is used to build and upgrade defence towers.", "Dirt_Gold");
				break;
				
			case Common.Utils.TileType.Crystal:
				Setup("Crystal", "Crystal is used to build support towers and land mines.", "Dirt_Crystal");
				break;
				
			case Common.Utils.TileType.Relic:
				Setup("Relics", "Relics increase the amount of XP gained at the end of the level by 10%.", "Dirt_Relic");
				break;
			
			case Common.Utils.TileType.Skull:
				Setup("Skulls", "Skulls increase the enemy difficulty. Collecting every skull will give you an extra star rating.", "Dirt_Skull");
				break;
				
			case Common.Utils.TileType.Rock:
				// Rocks and lava use dug-tile sprites, while the diggable resources use dirt
				// sprites.
				Setup("Rocks", "Rocks cannot be dug through but towers can be built on top of them.", "Dug_Rock");
				break;
			
			case Common.Utils.TileType.Lava:
				Setup("Lava", "Lava cannot be dug through and cannot be built on.", "Dug_Lava_Bright");
				break;
			
			default:
				break;
			}	
		}
		
		/// <summary>
		/// Writes both labels and commits each so the mesh updates, then swaps the sprite by
		/// looking up its id by name.
		/// </summary>
		private void Setup(string title, string description, string spriteName)
		{
			Title.text = title;
			Title.Commit();
			
			Description.text = description;
			Description.Commit();
			
			ResourceSprite.spriteId = ResourceSprite.GetSpriteIdByName(spriteName);
		}
	}
}
