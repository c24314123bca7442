/*
 * Shows a help card for a support tower type, with a title, a description quoting the player's
 * current bonus as a percentage, and its sprite; Show picks the text for each type and Setup
 * writes it to the children cached in Awake.
 */
using UnityEngine;

namespace Dig
{
	public class HelpSupportCard : MonoBehaviour
	{
		private tk2dTextMesh Title;
		private tk2dTextMesh Description;
		
		private tk2dSprite SupportSprite;
		
		#region Built-in Methods

		void Awake()
		{
			Title = transform.FindChild("Title").GetComponent<tk2dTextMesh>();
			Description = transform.FindChild("Description").GetComponent<tk2dTextMesh>();
			
			SupportSprite = transform.FindChild("SupportSprite").GetComponent<tk2dSprite>();
		}

		void Start () 
		{
		
		}
	
		void Update () 
		{
			
		}

		#endregion

		public void Show(Common.Utils.SupportType supportType)
		{
			switch(supportType)
			{
			case Common.Utils.SupportType.Damage:
				// The bonus is a fraction turned into a percent, e.g. 0.25 becomes 25 and reads
				// "25%".
				Setup("Damage Support", "Increases adjacent defence tower damage by " + (Common.Utils.playerState.GetSupportDamageBonus()*100d) + "%.", "Support_Damage");
				break;
				
			case Common.Utils.SupportType.Range:
				Setup("Range Support", "Increases adjacent defence tower range by " + (Common.Utils.playerState.GetSupportRangeBonus()*100d) + "%.", "Support_Range");
				break;
				
			case Common.Utils.SupportType.XP:
				Setup("XP Support", "Increases adjacent defence tower XP by " + (Common.Utils.playerState.GetSupportXPBonus()*100d) + "%.", "Support_XP");
				break;
			
			// Unlisted types leave the card unchanged.
			default:
				break;
			}	
		}
		
		private void Setup(string title, string description, string spriteName)
		{
			Title.text = title;
			Title.Commit();
			
			Description.text = description;
			Description.Commit();
			
			SupportSprite.spriteId = SupportSprite.GetSpriteIdByName(spriteName);
		}
	}
}
