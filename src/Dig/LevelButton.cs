/*
 * Builds and updates one level-select button. The constructor instantiates the prefab under a
 * parent, names it after the level, and finds its sprites and labels by name. SetUnlockRequirement
 * sets how many stars are needed and positions the lock star, and Refresh switches between the
 * locked and unlocked looks. It is a plain class, not a component, so the caller holds it and
 * calls Refresh when star totals change.
 */
using UnityEngine;

namespace Dig
{
	public class LevelButton 
	{
		public GameObject Prefab;
		public int LevelNumber;
		/// <summary>
		/// Defaults to 0 until SetUnlockRequirement is called, so Refresh treats the button as
		/// unlocked before then.
		/// </summary>
		public int UnlockRequirement;
		
		private GameObject go;
		private tk2dSprite buttonBorderSprite;
		private tk2dSprite LockedStarSprite;
		private tk2dTextMesh Text_LevelNumber_Locked;
		private tk2dTextMesh Text_LevelNumber_Unlocked;
		private tk2dTextMesh Text_LockNumber;
		
		public LevelButton(GameObject prefab, Transform parent, Vector3 position, int levelNumber)
		{
			Prefab = prefab;
			LevelNumber = levelNumber;
			
			go = (GameObject)Object.Instantiate(prefab);
			go.name = levelNumber.ToString();
			
			go.transform.parent = parent;
			go.transform.localPosition = position;
			
			buttonBorderSprite = go.GetComponent<tk2dSprite>();
			
			// Children are matched by exact name; if one of the named text meshes is missing, the
			// text lines below throw.
			foreach(tk2dSprite sprite in go.GetComponentsInChildren<tk2dSprite>())
			{
				if(sprite.name == "LockedStarSprite")
				{
					LockedStarSprite = sprite;
				}
			}
			foreach(tk2dTextMesh textMesh in go.GetComponentsInChildren<tk2dTextMesh>())
			{
				if(textMesh.name == "Text_LevelNumber_Unlocked")
				{
					Text_LevelNumber_Unlocked = textMesh;
				}
				else if(textMesh.name == "Text_LevelNumber_Locked")
				{
					Text_LevelNumber_Locked = textMesh;
				}
				else if(textMesh.name == "Text_LockNumber")
				{
					Text_LockNumber = textMesh;
				}
			}
			
			Text_LevelNumber_Locked.text = LevelNumber.ToString();
			Text_LevelNumber_Locked.Commit();
			
			Text_LevelNumber_Unlocked.text = LevelNumber.ToString();
			Text_LevelNumber_Unlocked.Commit();
		}
		
		public void SetUnlockRequirement(int stars)
		{
			UnlockRequirement = stars;
			
			Text_LockNumber.text = UnlockRequirement.ToString();
			Text_LockNumber.Commit();
			
			// Moves the lock star right as the number gains digits, so it clears the text; e.g. 7
			// puts it at x 9, 25 at x 14 and 120 at x 18.
			if(UnlockRequirement < 10)
			{
				LockedStarSprite.transform.localPosition = new Vector3(9, LockedStarSprite.transform.localPosition.y, LockedStarSprite.transform.localPosition.z);
			}
			else if(UnlockRequirement < 100)
			{
				LockedStarSprite.transform.localPosition = new Vector3(14, LockedStarSprite.transform.localPosition.y, LockedStarSprite.transform.localPosition.z);
			}
			else
			{
				LockedStarSprite.transform.localPosition = new Vector3(18, LockedStarSprite.transform.localPosition.y, LockedStarSprite.transform.localPosition.z);
			}
		}
		
		public void Refresh(int levelStars, int totalStars)
		{
			// The level is unlocked once the player's total reaches the requirement, e.g. 30 total
			// stars against a requirement of 30.
			if(totalStars >= UnlockRequirement)
			{
				Text_LevelNumber_Unlocked.gameObject.SetActive(true);
				Text_LevelNumber_Locked.gameObject.SetActive(false);
				Text_LockNumber.gameObject.SetActive(false);
				LockedStarSprite.gameObject.SetActive(false);
				
				// The border shows the level's own stars, e.g. 2 picks "LevelButtonBorder_2Stars".
				buttonBorderSprite.spriteId = buttonBorderSprite.GetSpriteIdByName("LevelButtonBorder_" + levelStars + "Stars");
			}
			else
			{
				Text_LevelNumber_Unlocked.gameObject.SetActive(false);
				Text_LevelNumber_Locked.gameObject.SetActive(true);
				Text_LockNumber.gameObject.SetActive(true);
				LockedStarSprite.gameObject.SetActive(true);
				
				buttonBorderSprite.spriteId = buttonBorderSprite.GetSpriteIdByName("LevelButton_Locked");
			}
		}
	}
}
