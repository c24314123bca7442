/*
 * Shows a loading overlay with the current level number and one gameplay tip, then fades it in,
 * holds it, and fades it out. Awake finds the two child text meshes and builds the tip list. Start
 * moves the saved tip index on by one so each load shows the next tip, then saves player state.
 * Update runs three phases in order: fade-in, a timed hold that ends by raising
 * LoadingAlmostComplete, and fade-out that ends in Hide. Hide raises LoadingComplete and
 * deactivates the object, so listeners must subscribe to both events before the hold ends.
 */
using System;
using System.Collections.Generic;
using Dig.Common;
using UnityEngine;

namespace Dig
{
    public class LoadingScreen : MonoBehaviour
    {
        private tk2dTextMesh LevelNumber;
        private tk2dTextMesh TipMessage;
        /// <summary>
        /// Seconds to hold at full opacity; Update counts it down only after fadingIn has turned
        /// false.
        /// </summary>
        private float waitCounter = 5.0f;
        /// <summary>
        /// Alpha tracker shared by all phases; it starts at 0 so the content begins invisible, and
        /// its alpha stays between 0 and 1.
        /// </summary>
        private Color alphaColor;
        private List<string> TipMessages;
        /// <summary>
        /// Phase flag: true during fade-in, then false for the hold and the fade-out.
        /// </summary>
        private bool fadingIn = true;
        public delegate void LoadingAlmostCompleteEventHandler(object sender, EventArgs e);
        /// <summary>
        /// Raised once, on the frame the hold timer first reaches zero, before fade-out begins.
        /// </summary>
        public event LoadingAlmostCompleteEventHandler LoadingAlmostComplete;
        public delegate void LoadingCompleteEventHandler(object sender, EventArgs e);
        /// <summary>
        /// Raised from Hide, after fade-out finishes.
        /// </summary>
        public event LoadingCompleteEventHandler LoadingComplete;

        private void Awake()
        {
            // Both children must exist under these exact names with tk2dTextMesh components, since
            // Start writes to them.
            LevelNumber = transform.FindChild("LevelNumber").GetComponent<tk2dTextMesh>();
            TipMessage = transform.FindChild("TipMessage").GetComponent<tk2dTextMesh>();
            alphaColor = new Color(1f, 1f, 1f, 0f);
            // The order of this list sets the tip rotation, and the saved LastTipMessage value
            // indexes into it.
            TipMessages = new List<string>();
            TipMessages.Add("Drag up and down to scroll");
            TipMessages.Add("You can increase the game speed with the yellow speed button at the top of the screen");
            TipMessages.Add("For a 3 star rating you must collect every skull and kill every enemy!");
            TipMessages.Add("Check out the help section for more information on tower types");
            TipMessages.Add("The cost of each type of tower goes up by 20 each time you build");
            TipMessages.Add("Are the enemies getting past your defences too quickly? Try digging a longer path");
            TipMessages.Add("You can build towers on top of resources if you don't want to dig them up");
            TipMessages.Add("Be careful while digging. If you get stuck in a dead-end it's game over!");
            TipMessages.Add("Support towers give bonuses to defence towers next to them but not diagonally");
            TipMessages.Add("Build land mines by tapping on the path you have dug");
            TipMessages.Add("You can combine support tower bonuses of different types, but bonuses of the same type do not stack ");
            TipMessages.Add("Lightning towers have short range. They are best placed on bends where they can attack for longer");
            TipMessages.Add("Frost towers can help slow a fast enemy");
            TipMessages.Add("Shock towers build a charge when not firing. Their first attack is the strongest in the game!");
            TipMessages.Add("2 damage support towers will have the same effect as 1. The effect does not stack!");
            TipMessages.Add("Sometimes the perfect tower position is on top of a gold deposit. How much is that gold really worth?");
            TipMessages.Add("Don't like your skills? Reset them and pick again!");
            TipMessages.Add("Is collecting the skulls too difficult? Collect them later once you have upgraded more skills!");
            TipMessages.Add("Deselect towers and mines by tapping on them again!");
            TipMessages.Add("Use XP support to quickly get towers to their maximum level, then sell the XP tower!");
            TipMessages.Add("Range support towers can greatly increase the effectiveness of lightning towers!");
            TipMessages.Add("Don't waste support towers. Make them support as many defence towers as possible!");
            TipMessages.Add("Got too much crystal? Buy land mines!");
            TipMessages.Add("You cannot place a land mine where another one has already exploded");
            TipMessages.Add("Digging into a dead end is not game over if you can sell a tower and continue on");
            TipMessages.Add("Land mines are great in an emergency but support towers provide longer benefits!");
            TipMessages.Add("Sometimes the difference between defeat and victory is a well-placed support tower");
        }

        private void Start()
        {
            // Increment, then wrap. With 27 tips, a saved index of 26 becomes 27, fails the range
            // check and resets to 0, so the rotation restarts at the first entry.
            Utils.playerState.LastTipMessage++;
            if (Utils.playerState.LastTipMessage >= TipMessages.Count)
            {
                Utils.playerState.LastTipMessage = 0;
            }
            LevelNumber.text = "LEVEL " + Utils.gameState.LevelDefinition.LevelNumber.ToString();
            LevelNumber.Commit();
            TipMessage.text = TipMessages[Utils.playerState.LastTipMessage];
            TipMessage.Commit();
            // Saving here lets the next loading screen continue the rotation from this tip.
            Utils.SavePlayerState();
        }

        private void Update()
        {
            if (fadingIn)
            {
                // Alpha rises by 1 per second, so fade-in lasts about one second; at 60 fps each
                // frame adds about 0.017.
                alphaColor.a += Time.deltaTime * 1f;
                // Clamp to exactly 1 and leave fade-in, so the hold phase starts on the next
                // frame.
                if (alphaColor.a >= 1f)
                {
                    // fade complete
                    alphaColor.a = 1f;
                    fadingIn = false;
                }
                // fade images
                foreach (tk2dSprite sprite in transform.GetComponentsInChildren<tk2dSprite>())
                {
                    // Plain sprites peak below full opacity: 1 divided by 1.5 gives about 0.67.
                    sprite.color = new Color(1f, 1f, 1f, alphaColor.a / 1.5f);
                }
                // fade sliced sprites
                foreach (tk2dSlicedSprite sprite in transform.GetComponentsInChildren<tk2dSlicedSprite>())
                {
                    // The background is skipped here, so it keeps its current colour during
                    // fade-in. The fade-out loop does change it.
                    if (sprite.name != "LoadingBackground")
                    {
                        sprite.color = alphaColor;
                    }
                }
                // fade text
                foreach (tk2dTextMesh text in transform.GetComponentsInChildren<tk2dTextMesh>())
                {
                    text.color = alphaColor;
                    // Commit rebuilds the text mesh so the new colour shows.
                    text.Commit();
                }
            }
            // Wait a few seconds
            else if (waitCounter > 0f)
            {
                waitCounter -= Time.deltaTime;

                // True only on the frame the timer crosses zero. Later frames fall to the fade-out
                // branch, so the event fires once.
                if (waitCounter <= 0f)
                {
                    LoadingAlmostComplete(this, new EventArgs());
                }
            }
            else
            {
                // Fade-out mirrors fade-in: alpha falls from 1 to 0 over about one second, and at
                // zero Hide runs.
                alphaColor.a -= Time.deltaTime * 1f;
                if (alphaColor.a <= 0f)
                {
                    // fade complete
                    Hide();
                }
                else
                {
                    // fade images
                    foreach (tk2dSprite sprite in transform.GetComponentsInChildren<tk2dSprite>())
                    {
                        // Plain sprites use half the shared alpha during fade-out, so they start
                        // at 0.5 and reach zero with everything else.
                        sprite.color = new Color(1f, 1f, 1f, alphaColor.a / 2f);
                    }
                    // fade sliced sprites
                    foreach (tk2dSlicedSprite sprite in transform.GetComponentsInChildren<tk2dSlicedSprite>())
                    {
                        // Unlike fade-in, every sliced sprite is faded here, including
                        // LoadingBackground.
                        sprite.color = alphaColor;
                    }
                    // fade text
                    foreach (tk2dTextMesh text in transform.GetComponentsInChildren<tk2dTextMesh>())
                    {
                        text.color = alphaColor;
                        text.Commit();
                    }
                }
            }
        }

        public void Hide()
        {
            // The event is raised before deactivation, so handlers run while this object is still
            // active.
            LoadingComplete(this, new EventArgs());
            // A deactivated object gets no Update calls, so the phase logic stops here.
            gameObject.SetActive(false);
        }

    }
}
