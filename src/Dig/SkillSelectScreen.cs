/*
 * Runs a skill tree of three elements, each a column of eleven SkillButtonScript buttons, where
 * the player inspects a skill and spends skill points on it. Awake finds every label, box and
 * button by scene name, hooks the skill buttons' ButtonDownEvent to selection, and hooks the
 * upgrade and reset buttons to their actions. SetupButtons rebuilds every button from
 * Utils.playerState, and SelectButton fills the description panel for the chosen skill and decides
 * whether the upgrade button is usable; SelectedButton is the state they share. Upgrade and reset
 * change playerState, then call SetupButtons and refresh the XP bar's skill point label.
 */
using System;
using System.Linq;
using Dig.Common;

namespace Dig
{
    public class SkillSelectScreen : UnityEngine.MonoBehaviour
    {
        private XPBarScript XPBar;
        
        private tk2dSlicedSprite IceBackground;
        private tk2dSlicedSprite FireBackground;
        private tk2dSlicedSprite LightningBackground;

        private tk2dTextMesh SkillNameLabel;
        private tk2dTextMesh SkillDescriptionLabel;
        private tk2dTextMesh RequirementLabel;
        private tk2dTextMesh SkillBonusTypeLabel;
		private tk2dTextMesh SkillRank1;
		private tk2dTextMesh SkillRank2;
		private tk2dTextMesh SkillRank3;
		private tk2dTextMesh SkillRank4;
		private tk2dTextMesh SkillRank5;
		private tk2dTextMesh SkillRank1Label;
		private tk2dTextMesh SkillRank2Label;
		private tk2dTextMesh SkillRank3Label;
		private tk2dTextMesh SkillRank4Label;
		private tk2dTextMesh SkillRank5Label;

        private UnityEngine.GameObject SkillDescriptionParent;
        private tk2dSlicedSprite SkillDescriptionBackground;
        private tk2dSlicedSprite SkillBonusTypeBox;
        private tk2dSlicedSprite SkillRank1Box;
        private tk2dSlicedSprite SkillRank2Box;
        private tk2dSlicedSprite SkillRank3Box;
        private tk2dSlicedSprite SkillRank4Box;
        private tk2dSlicedSprite SkillRank5Box;

        /// <summary>
        /// Index i in each array is bound to the scene object named after the element plus i (Ice0
        /// to Ice10), and the same index selects the skill definition and the playerState entry.
        /// </summary>
        private SkillButtonScript[] IceButtons = new SkillButtonScript[11];
        private SkillButtonScript[] FireButtons = new SkillButtonScript[11];
        private SkillButtonScript[] LightningButtons = new SkillButtonScript[11];
        /// <summary>
        /// A SkillButtonScript reused as the buy button; SelectButton sets its colour, icon and
        /// requirement flag to match the current selection.
        /// </summary>
        private SkillButtonScript UpgradeButton;
        /// <summary>
        /// The currently selected skill, or null. SetupButtons reselects it so the detail panel
        /// shows the new levels after points change.
        /// </summary>
        private SkillButtonScript SelectedButton;

        /// <summary>
        /// Shown by Show only when the player has points and has spent none of them; the first
        /// skill selection hides it.
        /// </summary>
        private UnityEngine.GameObject TutorialArrows;
        /// <summary>
        /// Rank boxes the selected skill has reached get the green colour, the others stay black.
        /// </summary>
        private UnityEngine.Color highlightedColor = new UnityEngine.Color(.3f, 1f, .3f, 1f);
        private UnityEngine.Color notHighlightedColor = new UnityEngine.Color(0f, 0f, 0f, 1f);

        void Awake()
        {
            XPBar = UnityEngine.GameObject.Find("SkillSelectXPBar").GetComponent<XPBarScript>();

            SkillNameLabel = UnityEngine.GameObject.Find("SkillNameLabel").GetComponent<tk2dTextMesh>();
            SkillDescriptionLabel = UnityEngine.GameObject.Find("SkillDescriptionLabel").GetComponent<tk2dTextMesh>();
            RequirementLabel = UnityEngine.GameObject.Find("RequirementLabel").GetComponent<tk2dTextMesh>();
            SkillBonusTypeLabel = UnityEngine.GameObject.Find("SkillBonusTypeLabel").GetComponent<tk2dTextMesh>();

            SkillRank1 = UnityEngine.GameObject.Find("SkillRank1").GetComponent<tk2dTextMesh>();
            SkillRank2 = UnityEngine.GameObject.Find("SkillRank2").GetComponent<tk2dTextMesh>();
            SkillRank3 = UnityEngine.GameObject.Find("SkillRank3").GetComponent<tk2dTextMesh>();
            SkillRank4 = UnityEngine.GameObject.Find("SkillRank4").GetComponent<tk2dTextMesh>();
            SkillRank5 = UnityEngine.GameObject.Find("SkillRank5").GetComponent<tk2dTextMesh>();
            SkillRank1Label = UnityEngine.GameObject.Find("SkillRank1Label").GetComponent<tk2dTextMesh>();
            SkillRank2Label = UnityEngine.GameObject.Find("SkillRank2Label").GetComponent<tk2dTextMesh>();
            SkillRank3Label = UnityEngine.GameObject.Find("SkillRank3Label").GetComponent<tk2dTextMesh>();
            SkillRank4Label = UnityEngine.GameObject.Find("SkillRank4Label").GetComponent<tk2dTextMesh>();
            SkillRank5Label = UnityEngine.GameObject.Find("SkillRank5Label").GetComponent<tk2dTextMesh>();
            
            UpgradeButton = UnityEngine.GameObject.Find("UpgradeButton").GetComponent<SkillButtonScript>();
            UpgradeButton.GetComponent<tk2dButton>().ButtonPressedEvent += HandleUpgradeButtonPressedEvent;

            TutorialArrows = UnityEngine.GameObject.Find("TutorialArrows");

            SkillBonusTypeBox = UnityEngine.GameObject.Find("SkillBonusTypeBox").GetComponent<tk2dSlicedSprite>();
            SkillRank1Box = UnityEngine.GameObject.Find("SkillRank1Box").GetComponent<tk2dSlicedSprite>();
            SkillRank2Box = UnityEngine.GameObject.Find("SkillRank2Box").GetComponent<tk2dSlicedSprite>();
            SkillRank3Box = UnityEngine.GameObject.Find("SkillRank3Box").GetComponent<tk2dSlicedSprite>();
            SkillRank4Box = UnityEngine.GameObject.Find("SkillRank4Box").GetComponent<tk2dSlicedSprite>();
            SkillRank5Box = UnityEngine.GameObject.Find("SkillRank5Box").GetComponent<tk2dSlicedSprite>();

            IceBackground = UnityEngine.GameObject.Find("IceBackground").GetComponent<tk2dSlicedSprite>();
            FireBackground = UnityEngine.GameObject.Find("FireBackground").GetComponent<tk2dSlicedSprite>();
            LightningBackground = UnityEngine.GameObject.Find("LightningBackground").GetComponent<tk2dSlicedSprite>();

            SkillDescriptionParent = UnityEngine.GameObject.Find("SkillDescriptionParent");
            SkillDescriptionBackground = UnityEngine.GameObject.Find("SkillDescriptionBackground").GetComponent<tk2dSlicedSprite>();
            UnityEngine.GameObject.Find("SkillButton2_ResetSkills").GetComponent<tk2dButton>().ButtonPressedEvent += HandleResetButtonPressedEvent;

            // Each heading is tinted once with its element's text colour, and Commit makes the
            // text mesh rebuild with that colour.
            tk2dTextMesh textMesh = UnityEngine.GameObject.Find("IceHeading").GetComponent<tk2dTextMesh>();
            textMesh.color2 = Utils.IceTextColor;
            textMesh.Commit();
            textMesh = UnityEngine.GameObject.Find("FireHeading").GetComponent<tk2dTextMesh>();
            textMesh.color2 = Utils.FireTextColor;
            textMesh.Commit();
            textMesh = UnityEngine.GameObject.Find("LightningHeading").GetComponent<tk2dTextMesh>();
            textMesh.color2 = Utils.LightningTextColor;
            textMesh.Commit();

            // Skill buttons report ButtonDownEvent, while the upgrade and reset buttons use
            // ButtonPressedEvent.
            for (int i = 0; i < IceButtons.Length; i++)
            {
                IceButtons[i] = UnityEngine.GameObject.Find("Ice" + i.ToString()).GetComponent<SkillButtonScript>();
                IceButtons[i].GetComponent<tk2dButton>().ButtonDownEvent += HandleSkillButtonPressedEvent;
            }
            for (int i = 0; i < FireButtons.Length; i++)
            {
                FireButtons[i] = UnityEngine.GameObject.Find("Fire" + i.ToString()).GetComponent<SkillButtonScript>();
                FireButtons[i].GetComponent<tk2dButton>().ButtonDownEvent += HandleSkillButtonPressedEvent;
            }
            for (int i = 0; i < LightningButtons.Length; i++)
            {
                LightningButtons[i] = UnityEngine.GameObject.Find("Lightning" + i.ToString()).GetComponent<SkillButtonScript>();
                LightningButtons[i].GetComponent<tk2dButton>().ButtonDownEvent += HandleSkillButtonPressedEvent;
            }
        }

        void HandleSkillButtonPressedEvent(tk2dButton source)
        {
            // All 33 skill buttons share this handler; the sender's SkillButtonScript identifies
            // the element and index.
            this.SelectButton(source.gameObject.GetComponent<SkillButtonScript>());
        }

        void HandleUpgradeButtonPressedEvent(tk2dButton source)
        {
            this.UpgradeSkill();
        }

        void HandleResetButtonPressedEvent(tk2dButton source)
        {
            // After the reset, the buttons and label are rebuilt from playerState; SelectedButton
            // stays selected and its panel is refreshed through SetupButtons.
            Utils.playerState.ResetSkillPoints();
            SetupButtons();
            XPBar.UpdateSkillPointLabel();
        }

        void Start()
        {
        }

        void Update()
        {
        }

        /// <summary>
        /// Order matters: SetupButtons reselects the previous selection, then SelectButton(null)
        /// clears it, so the screen opens with no skill selected and the panel hidden. The tutorial
        /// arrows are decided last, so a reselection inside SetupButtons cannot leave them hidden.
        /// </summary>
        public void Show()
        {
			XPBar.Show();
            this.SetupButtons();
            this.SelectButton(null);

            // Example: TotalSkillPoints 3 with AvailableSkillPoints 3 shows the arrows; after
            // spending one (3 against 2), or with 0 total points, they are hidden.
            if (Utils.playerState.TotalSkillPoints > 0 && Utils.playerState.TotalSkillPoints == Utils.playerState.AvailableSkillPoints)
            {
                TutorialArrows.SetActive(true);
            }
            else
            {
                TutorialArrows.SetActive(false);
            }
        }
        
        /// <summary>
        /// Recomputes all 33 buttons from playerState. Each button gets its element, level
        /// requirement and index, then whether any point is available, its element's total spent
        /// points and its own level.
        /// </summary>
        private void SetupButtons()
        {
            // The element totals are computed once before the loop, because every button of an
            // element is given the same total.
            bool availablePoints = Utils.playerState.AvailableSkillPoints > 0;
            int iceCount = Utils.playerState.GetTotalIcePoints();
            int fireCount = Utils.playerState.GetTotalFirePoints();
            int lightningCount = Utils.playerState.GetTotalLightningPoints();
            
            for (int i = 0; i < 11; i++)
            {
                IceButtons[i].InitializeButton(SkillButtonScript.SkillButtonType.Ice, GetLevelRequirement(i), i);
                FireButtons[i].InitializeButton(SkillButtonScript.SkillButtonType.Fire, GetLevelRequirement(i), i);
                LightningButtons[i].InitializeButton(SkillButtonScript.SkillButtonType.Lightning, GetLevelRequirement(i), i);

                IceButtons[i].SetupButton(availablePoints, iceCount, Utils.playerState.GetIceByIndex(i));
                FireButtons[i].SetupButton(availablePoints, fireCount, Utils.playerState.GetFireByIndex(i));
                LightningButtons[i].SetupButton(availablePoints, lightningCount, Utils.playerState.GetLightningByIndex(i));
            }
            // The upgrade button is reset to unselected and flagged as the upgrade button before
            // its border is redrawn; the reselection below then sets it up for the current skill.
            UpgradeButton.SetSelected(false);
            UpgradeButton.IsUpgradeButton = true;
            UpgradeButton.UpdateBorder();
            // Reselecting the stored button refreshes the description and rank boxes with the new
            // levels; when SelectedButton is null this only hides the panel.
            this.SelectButton(SelectedButton);
        }

        /// <summary>
        /// Deselects the previous button first. For null it hides the panel and unhighlights all
        /// three backgrounds; otherwise it highlights only the chosen element's background and
        /// fills the panel. SelectedButton is assigned last, so at the start it still holds the old
        /// selection.
        /// </summary>
        private void SelectButton(SkillButtonScript newSelectedbutton)
        {
            if (SelectedButton != null)
            {
                SelectedButton.SetSelected(false);
            }

            if (newSelectedbutton == null)
            {
                SkillDescriptionParent.SetActive(false);
                UpdateSkillBackground(IceBackground, false);
                UpdateSkillBackground(FireBackground, false);
                UpdateSkillBackground(LightningBackground, false);
            }
            else if (newSelectedbutton != null)
            {
                if (TutorialArrows.activeSelf == true)
                {
                    TutorialArrows.SetActive(false);
                }

                SkillDescriptionParent.SetActive(true);


                // Any button type other than Ice or Fire is handled as Lightning.
                SkillDefinition skill;
                // Element name used in the unlock message further down.
                string levelRequirementString = string.Empty;
                if (newSelectedbutton.ButtonType == SkillButtonScript.SkillButtonType.Ice)
                {
                    skill = Utils.IceSkillDefinitions[newSelectedbutton.Index];
                    levelRequirementString = "Ice";
                    UpgradeButton.SetColor(SkillButtonScript.SkillButtonType.Ice);
                    UpdateDescriptionColours(Utils.IceTextColor);
                    UpdateSkillBackground(IceBackground, true);
                    UpdateSkillBackground(FireBackground, false);
                    UpdateSkillBackground(LightningBackground, false);
                    // The description panel takes on the colour of the highlighted element's
                    // background.
                    SkillDescriptionBackground.color = IceBackground.color;
                }
                else if (newSelectedbutton.ButtonType == SkillButtonScript.SkillButtonType.Fire)
                {
                    skill = Utils.FireSkillDefinitions[newSelectedbutton.Index];
                    levelRequirementString = "Fire";
                    UpgradeButton.SetColor(SkillButtonScript.SkillButtonType.Fire);
                    UpdateDescriptionColours(Utils.FireTextColor);
                    UpdateSkillBackground(IceBackground, false);
                    UpdateSkillBackground(FireBackground, true);
                    UpdateSkillBackground(LightningBackground, false);
                    SkillDescriptionBackground.color = FireBackground.color;
                }
                else
                {
                    skill = Utils.LightningSkillDefinitions[newSelectedbutton.Index];
                    levelRequirementString = "Lightning";
                    UpgradeButton.SetColor(SkillButtonScript.SkillButtonType.Lightning);
                    UpdateDescriptionColours(Utils.LightningTextColor);
                    UpdateSkillBackground(IceBackground, false);
                    UpdateSkillBackground(FireBackground, false);
                    UpdateSkillBackground(LightningBackground, true);
                    SkillDescriptionBackground.color = LightningBackground.color;
                }

                newSelectedbutton.SetSelected(true);
                SetLabel(SkillNameLabel, skill.SkillName);
                SetLabel(SkillDescriptionLabel, skill.SkillDescription);
				SetLabel(SkillBonusTypeLabel, skill.SkillType);
                // LevelText is read at indexes 1 to 5, one per rank, so each definition needs at
                // least six entries.
                SetLabel(SkillRank1, skill.LevelText[1]);
                SetLabel(SkillRank2, skill.LevelText[2]);
                SetLabel(SkillRank3, skill.LevelText[3]);
                SetLabel(SkillRank4, skill.LevelText[4]);
                SetLabel(SkillRank5, skill.LevelText[5]);
                // A box lights once the skill's level reaches its rank, and the bonus type box
                // lights from level 1. Example: level 3 lights the bonus box and ranks 1 to 3,
                // leaving ranks 4 and 5 black.
                SkillBonusTypeBox.color = newSelectedbutton.Level >= 1 ? highlightedColor : notHighlightedColor;
                SkillRank1Box.color = newSelectedbutton.Level >= 1 ? highlightedColor : notHighlightedColor;
                SkillRank2Box.color = newSelectedbutton.Level >= 2 ? highlightedColor : notHighlightedColor;
                SkillRank3Box.color = newSelectedbutton.Level >= 3 ? highlightedColor : notHighlightedColor;
                SkillRank4Box.color = newSelectedbutton.Level >= 4 ? highlightedColor : notHighlightedColor;
                SkillRank5Box.color = newSelectedbutton.Level >= 5 ? highlightedColor : notHighlightedColor;

                // Below the maximum level the buy icon is shown. The upgrade counts as allowed
                // only if the skill passed its level requirement and at least one point is
                // available.
                if (newSelectedbutton.Level < 5)
                {
                    UpgradeButton.SetButtonIcon("Icon_Buy");

                    if (newSelectedbutton.PassedLevelRequirement == false || Utils.playerState.AvailableSkillPoints == 0)
                    {
                        UpgradeButton.PassedLevelRequirement = false;
                    }
                    else
                    {
                        UpgradeButton.PassedLevelRequirement = true;
                    }
                    UpgradeButton.UpdateBackground();
                }
                else
                {
                    // At level 5 the button shows the max icon and is disabled.
                    UpgradeButton.SetButtonIcon("Icon_Max");
                    UpgradeButton.SetEnabled(false);
                }

                
                
                // The unlock message appears only for a locked skill. Example: an Ice button with
                // OriginalLevelRequirement 10 shows "Spend 10 points in ice to unlock".
                if (newSelectedbutton.PassedLevelRequirement == true)
                {
                    RequirementLabel.gameObject.SetActive(false);
                }
                else
                {
                    RequirementLabel.gameObject.SetActive(true);
                    SetLabel(RequirementLabel, "Spend " + newSelectedbutton.OriginalLevelRequirement.ToString() + " points in " + levelRequirementString.ToLower() + " to unlock");
                }
            }

            // Stored after the panel is filled, so the next call can deselect this button.
            SelectedButton = newSelectedbutton;
        }
        
        /// <summary>
        /// A selected background uses the plain border sprite with 0.25 top and bottom borders; the
        /// others use the gradient sprite with 0.05. Build is then called to rebuild the sprite
        /// with these settings.
        /// </summary>
        private void UpdateSkillBackground(tk2dSlicedSprite sprite, bool selected)
        {
            sprite.spriteId = sprite.GetSpriteIdByName(selected == true ? "WhiteBorder_1px" : "WhiteGradientBorder_1px");
            sprite.borderTop = selected == true ? .25f : .05f;
            sprite.borderBottom = selected == true ? .25f : .05f;
            sprite.Build();
        }

        /// <summary>
        /// Spends one point on the selected skill. It acts only when a skill is selected and that
        /// button is Enabled, skips skills already at level 5, and deducts a point only when the
        /// increment call reports success. Example: Fire index 2 at level 1 becomes level 2, and
        /// AvailableSkillPoints drops by one.
        /// </summary>
        private void UpgradeSkill()
        {
            if (SelectedButton != null && SelectedButton.Enabled == true)
            {
                switch (SelectedButton.ButtonType)
                {
                    case SkillButtonScript.SkillButtonType.Ice:
                        if (Utils.playerState.GetIceByIndex(SelectedButton.Index) < 5)
                        {
                            if (Utils.playerState.IncrementIceByIndex(SelectedButton.Index) == true)
                            {
                                Utils.playerState.AvailableSkillPoints -= 1;
                            }
                        }
                        break;
                    case SkillButtonScript.SkillButtonType.Fire:
                        if (Utils.playerState.GetFireByIndex(SelectedButton.Index) < 5)
                        {
                            if (Utils.playerState.IncrementFireByIndex(SelectedButton.Index) == true)
                            {
                                Utils.playerState.AvailableSkillPoints -= 1;
                            }
                        }
                        break;
                    case SkillButtonScript.SkillButtonType.Lightning:
                        if (Utils.playerState.GetLightningByIndex(SelectedButton.Index) < 5)
                        {
                            if (Utils.playerState.IncrementLightningByIndex(SelectedButton.Index) == true)
                            {
                                Utils.playerState.AvailableSkillPoints -= 1;
                            }
                        }
                        break;
                }

                // Rebuilding also reselects SelectedButton, which refreshes the rank boxes and the
                // upgrade button for the new level.
                SetupButtons();
                XPBar.UpdateSkillPointLabel();
            }
        }

        /// <summary>
        /// Maps a button index to the points its element needs, in pairs: 0-1 need 0, 2-3 need 5,
        /// 4-5 need 10, 6-7 need 15, 8-9 need 20, and 10 or more need 25. Example: index 7 returns
        /// 15, and any negative index returns 0.
        /// </summary>
        private int GetLevelRequirement(int index)
        {
            if (index <= 1) { return 0; }
            else if (index <= 3) { return 5; }
            else if (index <= 5) { return 10; }
            else if (index <= 7) { return 15; }
            else if (index <= 9) { return 20; }
            else { return 25; }
        }
        
		/// <summary>
		/// Tints the name, the bonus type and the five rank caption labels with the element colour;
		/// the rank value labels and the description keep their own colours.
		/// </summary>
		private void UpdateDescriptionColours(UnityEngine.Color newColor)
		{
			SkillNameLabel.color2 = newColor;
			SkillNameLabel.Commit();
			SkillBonusTypeLabel.color2 = newColor;
			SkillBonusTypeLabel.Commit();

            SkillRank1Label.color2 = newColor;
            SkillRank1Label.Commit();
            SkillRank2Label.color2 = newColor;
            SkillRank2Label.Commit();
            SkillRank3Label.color2 = newColor;
            SkillRank3Label.Commit();
            SkillRank4Label.color2 = newColor;
            SkillRank4Label.Commit();
            SkillRank5Label.color2 = newColor;
            SkillRank5Label.Commit();
		}

		/// <summary>
		/// Commit follows every text change so the mesh displays the new string.
		/// </summary>
		private void SetLabel(tk2dTextMesh textMesh, string text)
		{
			textMesh.text = text;
			textMesh.Commit();
		}
    }
}
