/*
 * Plays the closing banner when a game ends. Activate reads the end state from the shared game
 * state and picks green victory bars or red defeat or dead-end sprites. SetupForAnimation then
 * resets the timer, places the text off to the left and the bars off to the right, and shows the
 * object. Update slides both pieces into place and darkens the backdrop over half a second, then
 * raises EndGameScreenComplete once three seconds have passed. The timer and the start and end
 * poses are the state shared between setup and the per-frame animation.
 */
using System;
using Dig.Common;
using UnityEngine;

namespace Dig
{
    public class EndGameScreenScript : MonoBehaviour
    {
        private tk2dSlicedSprite EndGameBackground;
        private tk2dSprite EndGameBarsSprite;
        private tk2dSprite EndGameTextSprite;
        private float timeCounter = 0f;
        private bool showAnimation = false;
        private Vector3 textEndPosition = Vector3.zero;
        private Vector3 barsEndPosition = Vector3.zero;
        private Vector3 textStartPosition = Vector3.zero;
        private Vector3 barsStartPosition = Vector3.zero;
        private Color startColor = new Color(0, 0, 0, 0);
        /// <summary>
        /// The backdrop fades from fully clear black to black at 40 percent opacity.
        /// </summary>
        private Color endColor = new Color(0, 0, 0, 0.4f);

        public event EndGameScreenCompleteEventHandler EndGameScreenComplete;
        public delegate void EndGameScreenCompleteEventHandler(object sender, System.EventArgs e);

        // Use this for initialization
        private void Awake()
        {
            EndGameBackground = transform.FindChild("EndGameBackground").GetComponent<tk2dSlicedSprite>();
            EndGameBarsSprite = transform.FindChild("EndGameBarsSprite").GetComponent<tk2dSprite>();
            EndGameTextSprite = transform.FindChild("EndGameTextSprite").GetComponent<tk2dSprite>();
        }

        private void Start() { }

        // Update is called once per frame
        private void Update()
        {
            if (showAnimation)
            {
                timeCounter += Time.deltaTime;

                // Nothing moves after the first half second; between 0.5 and 3 seconds the pieces
                // only hold their end poses.
                if (timeCounter > 3)
                {
                    EndGameScreenComplete(this, new EventArgs());
                }
                else
                {
                    // Progress is clamped at 0.5 s and divided by 0.5, giving a value from 0 to 1.
                    // E.g. at 0.25 s the text sits midway, at x 0 between -240 and 240, and from
                    // 0.5 s on all three pieces keep their end values.
                    EndGameTextSprite.transform.localPosition = Vector3.Lerp(textStartPosition, textEndPosition, (timeCounter > 0.5f ? 0.5f : timeCounter) / 0.5f);
                    EndGameBarsSprite.transform.localPosition = Vector3.Lerp(barsStartPosition, barsEndPosition, (timeCounter > 0.5f ? 0.5f : timeCounter) / 0.5f);
                    EndGameBackground.color = Color.Lerp(startColor, endColor, (timeCounter > 0.5f ? 0.5f : timeCounter) / 0.5f);
                }
            }
        }

        public void Deactivate()
        {
            gameObject.SetActive(false);
        }

        public bool IsActive()
        {
            return gameObject.activeSelf;
        }

        public void Activate()
        {
            // End states other than these three change no sprites and start no animation.
            if (Utils.gameState.EndState == GameState.EndGameState.BossKilled)
            {
                EndGameBarsSprite.spriteId = EndGameBarsSprite.GetSpriteIdByName("EndGameBars_Green");
                EndGameTextSprite.spriteId = EndGameTextSprite.GetSpriteIdByName("EndGameText_Victory");

                SetupForAnimation();
            }
            else if (Utils.gameState.EndState == GameState.EndGameState.StonesZero)
            {
                EndGameBarsSprite.spriteId = EndGameBarsSprite.GetSpriteIdByName("EndGameBars_Red");
                EndGameTextSprite.spriteId = EndGameTextSprite.GetSpriteIdByName("EndGameText_Defeat");

                SetupForAnimation();
            }
            else if (Utils.gameState.EndState == GameState.EndGameState.DeadEnd)
            {
                EndGameBarsSprite.spriteId = EndGameBarsSprite.GetSpriteIdByName("EndGameBars_Red");
                EndGameTextSprite.spriteId = EndGameTextSprite.GetSpriteIdByName("EndGameText_DeadEnd");

                SetupForAnimation();
            }
        }

        private void SetupForAnimation()
        {
            timeCounter = 0f;
            // Only x is set here, so y and z keep whatever the scene gave: text enters from -240,
            // bars from 720, and both end at 240.
            textStartPosition = new Vector3(-240f, EndGameTextSprite.transform.localPosition.y, EndGameTextSprite.transform.localPosition.z);
            textEndPosition = new Vector3(240f, EndGameTextSprite.transform.localPosition.y, EndGameTextSprite.transform.localPosition.z);
            barsStartPosition = new Vector3(720f, EndGameBarsSprite.transform.localPosition.y, EndGameBarsSprite.transform.localPosition.z);
            barsEndPosition = new Vector3(240f, EndGameBarsSprite.transform.localPosition.y, EndGameBarsSprite.transform.localPosition.z);
            EndGameBackground.color = startColor;
            EndGameTextSprite.transform.localPosition = textStartPosition;
            EndGameBarsSprite.transform.localPosition = barsStartPosition;
            showAnimation = true;
            // Activation comes last, so the first Update already sees the reset timer and the
            // start poses.
            gameObject.SetActive(true);
        }
    }
}
