/*
 * Fills an enemy help card with one enemy type's stats at one level, or with placeholders if the
 * player has not yet met that enemy. Awake caches the child text meshes and sprite once. Show
 * looks up the enemy data, reads the matching seen flag from the player state, and writes either
 * the real title, gold value, health, speed and sprite, or question marks with the sprite hidden.
 * Awake must have run before Show, because Show writes through the cached fields.
 */
using UnityEngine;

namespace Dig
{
	public class HelpEnemyCard : MonoBehaviour
	{
		
		/// <summary>
		/// These are found by child name in Awake; each named child must exist under this object,
		/// or the GetComponent call on the null lookup throws.
		/// </summary>
		private tk2dTextMesh Title;
		private tk2dTextMesh EnemyHealth;
		private tk2dTextMesh EnemySpeed;
		private tk2dTextMesh EnemyValue;
		
		private tk2dSprite EnemySprite;
		
		#region Built-in Methods

		void Awake()
		{
			Title = transform.FindChild("Title").GetComponent<tk2dTextMesh>();
			EnemyHealth = transform.FindChild("EnemyHealth").GetComponent<tk2dTextMesh>();
			EnemySpeed = transform.FindChild("EnemySpeed").GetComponent<tk2dTextMesh>();
			EnemyValue = transform.FindChild("EnemyValue").GetComponent<tk2dTextMesh>();
			
			EnemySprite = transform.FindChild("EnemySprite").GetComponent<tk2dSprite>();
		}

		void Start () 
		{
		
		}
	
		void Update () 
		{
			
		}

		#endregion

		/// <summary>
		/// Each call overwrites every label, so one card can be reused for another enemy.
		/// </summary>
		public void Show(Common.Utils.EnemyType enemyType, int level)
		{
			Common.EnemyData data = Common.EnemyDefinitions.GetEnemyData(enemyType, level);
			
			// Stays false for any type or level the switch does not match, such as a level outside
			// 1 to 3, so such enemies show as unknown.
			bool hasSeen = false;
			
			switch(enemyType)
			{
			case Common.Utils.EnemyType.Water:
				// The seen flag is chosen by data.Level from the lookup, while the title and
				// sprite below use the level argument.
				if(data.Level == 1) hasSeen = Common.Utils.playerState.SeenWater1;
				else if(data.Level == 2) hasSeen = Common.Utils.playerState.SeenWater2;
				else if(data.Level == 3) hasSeen = Common.Utils.playerState.SeenWater3;
				break;
				
			case Common.Utils.EnemyType.Grass:
				if(data.Level == 1) hasSeen = Common.Utils.playerState.SeenGrass1;
				else if(data.Level == 2) hasSeen = Common.Utils.playerState.SeenGrass2;
				else if(data.Level == 3) hasSeen = Common.Utils.playerState.SeenGrass3;
				break;
				
			case Common.Utils.EnemyType.Lightning:
				if(data.Level == 1) hasSeen = Common.Utils.playerState.SeenLightning1;
				else if(data.Level == 2) hasSeen = Common.Utils.playerState.SeenLightning2;
				else if(data.Level == 3) hasSeen = Common.Utils.playerState.SeenLightning3;
				break;
				
			case Common.Utils.EnemyType.Fire:
				if(data.Level == 1) hasSeen = Common.Utils.playerState.SeenFire1;
				else if(data.Level == 2) hasSeen = Common.Utils.playerState.SeenFire2;
				else if(data.Level == 3) hasSeen = Common.Utils.playerState.SeenFire3;
				break;
				
			case Common.Utils.EnemyType.Earth:
				if(data.Level == 1) hasSeen = Common.Utils.playerState.SeenEarth1;
				else if(data.Level == 2) hasSeen = Common.Utils.playerState.SeenEarth2;
				else if(data.Level == 3) hasSeen = Common.Utils.playerState.SeenEarth3;
				break;
				
			case Common.Utils.EnemyType.Ultimate:
				if(data.Level == 1) hasSeen = Common.Utils.playerState.SeenUltimate1;
				else if(data.Level == 2) hasSeen = Common.Utils.playerState.SeenUltimate2;
				else if(data.Level == 3) hasSeen = Common.Utils.playerState.SeenUltimate3;
				break;
				
			default:
				break;
			}
			
			if(hasSeen)
			{
				Title.text = enemyType.ToString() + " - Level " + level;
				Title.Commit();
				
				EnemyValue.text = data.GoldValue.ToString();
				EnemyValue.Commit();
				
				EnemyHealth.text = "Health: " + data.MaxHealth.ToString();
				EnemyHealth.Commit();
				
				EnemySpeed.text = "Speed: " + Common.EnemyDefinitions.GetSpeedDescription(data.Speed);
				EnemySpeed.Commit();
				
				// The sprite name joins type and level, e.g. Water at level 2 gives "E_Water_2".
				EnemySprite.spriteId = EnemySprite.GetSpriteIdByName("E_" + enemyType.ToString() + "_" + level);
				EnemySprite.gameObject.SetActive(true);
			}
			else
			{
				Title.text = "Unknown";
				Title.Commit();
				
				EnemyValue.text = "?";
				EnemyValue.Commit();
				
				EnemyHealth.text = "Health: ?";
				EnemyHealth.Commit();
				
				EnemySpeed.text = "Speed: ?";
				EnemySpeed.Commit();
				
				// Hides the sprite entirely; a later call for a seen enemy activates it again.
				EnemySprite.gameObject.SetActive(false);
			}
		}

	}
}
