/*
 * Drives one button on the skill screen. InitializeButton sets its tree, index, level requirement
 * and icon. Each SetupButton call then works out its rank text, whether it can take a point, its
 * colour and its selection border. The colour follows the tree (blue ice, red fire, yellow
 * lightning) and turns grey when the button is locked. A button flagged IsUpgradeButton has its
 * own enabled rule and never shows the border.
 */
using UnityEngine;
using Dig.Common;

namespace Dig
{
	public class SkillButtonScript : MonoBehaviour
	{
		public enum SkillButtonType
		{
			Ice,
			Fire,
			Lightning
		}

		public SkillButtonType ButtonType;
		public int Index;
		public int Level;
		public int OriginalLevelRequirement;
		public bool PassedLevelRequirement;
		public bool IsUpgradeButton;

		public bool Enabled
		{
			get { return _enabled; }
		}

		private tk2dSprite buttonBackground;
		private tk2dSprite buttonIcon;
		private tk2dSprite buttonBorder;
		private tk2dTextMesh rankText;

		private bool _enabled = false;
		private bool _selected = false;

		/// <summary>
		/// The button must have children named Background, Icon, Border and RankText, or these
		/// lookups throw.
		/// </summary>
		private void Awake()
		{
			buttonBackground = transform.Find("Background").GetComponent<tk2dSprite>();
			buttonIcon = transform.Find("Icon").GetComponent<tk2dSprite>();
			buttonBorder = transform.Find("Border").GetComponent<tk2dSprite>();
			rankText = transform.Find("RankText").GetComponent<tk2dTextMesh>();
		}

		public void InitializeButton(SkillButtonType type, int levelRequirement, int index)
		{
			ButtonType = type;
			OriginalLevelRequirement = levelRequirement;
			Index = index;

			switch (ButtonType)
			{
				case SkillButtonType.Ice:
					SetButtonIcon(Utils.IceIconSpriteNames[Index]);
					break;
				case SkillButtonType.Fire:
					SetButtonIcon(Utils.FireIconSpriteNames[Index]);
					break;
				case SkillButtonType.Lightning:
					SetButtonIcon(Utils.LightningIconSpriteNames[Index]);
					break;
			}
		}

		public void SetupButton(bool availablePoints, int pointsInTree, int rank)
		{
			Level = rank;
			// Example: with a requirement of 5 and 4 points spent in the tree, the button stays
			// locked and grey. At 5 points it unlocks, and it takes a point only while one is free
			// and its rank is below 5.
			PassedLevelRequirement = pointsInTree >= OriginalLevelRequirement;
			_enabled = PassedLevelRequirement && availablePoints && Level < 5;

			rankText.text = Level.ToString() + "/5";
			rankText.Commit();

			UpdateBackground();
			UpdateBorder();
		}

		public void SetSelected(bool selected)
		{
			_selected = selected;
			UpdateBorder();
		}

		public void UpdateBorder()
		{
			buttonBorder.gameObject.SetActive(_selected && !IsUpgradeButton);
		}

		public void SetColor(SkillButtonType type)
		{
			ButtonType = type;
			SetBackground();
		}

		public void UpdateBackground()
		{
			// For an upgrade button, this overwrites the enabled state SetupButton just set, so
			// only the level requirement counts.
			if (IsUpgradeButton)
			{
				_enabled = PassedLevelRequirement;
			}
			SetBackground();
		}

		public void SetButtonIcon(string spriteName)
		{
			buttonIcon.spriteId = buttonIcon.GetSpriteIdByName(spriteName);
		}

		public void SetEnabled(bool enabled)
		{
			_enabled = enabled;
			SetBackground();
		}

		private void SetBackground()
		{
			string palette;
			switch (ButtonType)
			{
				case SkillButtonType.Fire:
					palette = "SkillButtonRed";
					break;
				case SkillButtonType.Lightning:
					palette = "SkillButtonYellow";
					break;
				default:
					palette = "SkillButtonBlue";
					break;
			}

			// A normal button turns grey only when locked, so at rank 5 or with no free points it
			// keeps its colour while disabled.
			if ((IsUpgradeButton && !_enabled) || (!IsUpgradeButton && !PassedLevelRequirement))
			{
				palette += "Grey";
			}

			buttonBackground.spriteId = buttonBackground.GetSpriteIdByName(palette);
		}
	}
}
