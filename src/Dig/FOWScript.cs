/*
 * Lowers the fog of war over the shaft. MoveDown starts an 80-unit drop, and MoveDownBoss a
 * 160-unit drop that also fades the flames and both backgrounds out, then disables the object.
 * Both record the start and destination and reset progress, and Update then eases y toward the
 * destination each frame while running the fade alongside.
 */
using Dig.Common;
using UnityEngine;

namespace Dig
{
    public class FOWScript : MonoBehaviour
    {
        private tk2dSprite FOWFlames1;
        private tk2dSprite FOWFlames2;
        private tk2dSlicedSprite FOWRedBackground;
        private tk2dSlicedSprite FOWBlackBackground;
        private Vector3 startPosition = Vector3.zero;
        private Vector3 currentPosition = Vector3.zero;
        private Vector3 destinationPosition = Vector3.zero;
        private Vector3 normalMoveDistance = new Vector3(0, -80, 0);
        private Vector3 bossMoveDistance = new Vector3(0, -160f, 0);
        private bool movingDown = false;

        private bool fadeOut = false;
        private float fadeAlpha = 1f;
        private Color fadeColor = new Color(1, 1, 1, 1);
        private float distance = 0f;

        // Use this for initialization
        private void Awake()
        {
            FOWFlames1 = transform.FindChild("FOWFlames1").GetComponent<tk2dSprite>();
            FOWFlames2 = transform.FindChild("FOWFlames2").GetComponent<tk2dSprite>();
            FOWRedBackground = transform.FindChild("FOWRedBackground").GetComponent<tk2dSlicedSprite>();
            FOWBlackBackground = transform.FindChild("FOWBlackBackground").GetComponent<tk2dSlicedSprite>();
        }

        private void Start() { }

        // Update is called once per frame
        private void Update()
        {
            if (movingDown)
            {
                // Progress grows by one every 2.5 seconds. Because the current y, not the start,
                // is fed in as the first point, each step covers a growing share of the remaining
                // gap.
                distance += Time.deltaTime / 2.5f;
                currentPosition.y = Mathfx.Hermite(currentPosition.y, destinationPosition.y, distance);
                transform.localPosition = currentPosition;

                // Unity's Vector3 equality allows a tiny tolerance, so the drop ends once y is
                // close enough to the destination.
                if (currentPosition == destinationPosition)
                {
                    movingDown = false;
                }
            }

            if (fadeOut)
            {
                // Alpha counts down from 1 over three seconds, and the object is disabled once it
                // reaches 0.
                fadeAlpha -= Time.deltaTime / 3f;

                if (fadeAlpha > 0f)
                {
                    // The remaining alpha is passed through Hermite and applied to all four
                    // sprites together, so they fade as one.
                    fadeColor.a = Mathfx.Hermite(0, 1, fadeAlpha);
                    FOWFlames1.color = fadeColor;
                    FOWFlames2.color = fadeColor;
                    FOWRedBackground.color = fadeColor;
                    FOWBlackBackground.color = fadeColor;
                }
                else
                {
                    gameObject.SetActive(false);
                }
            }
        }

        public void MoveDown()
        {
            startPosition = transform.localPosition;
            currentPosition = startPosition;
            destinationPosition = startPosition + normalMoveDistance;
            distance = 0f;
            movingDown = true;
        }

        public void MoveDownBoss()
        {
            startPosition = transform.localPosition;
            currentPosition = startPosition;
            destinationPosition = startPosition + bossMoveDistance;
            distance = 0f;
            movingDown = true;
            fadeAlpha = 1f;
            fadeOut = true;
        }
    }
}
