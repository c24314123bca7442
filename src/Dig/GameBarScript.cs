/*
 * Top bar that shows gold, crystals, skulls and relics from the shared game state, plus pause and
 * speed buttons. Awake finds every child by name. Nothing here refreshes per frame, so the labels
 * and the speed image change only when UpdateLabels or UpdateSpeedButtonSprite is called.
 */
using Dig.Common;
using UnityEngine;

namespace Dig
{
    public class GameBarScript : MonoBehaviour
    {
        tk2dTextMesh GoldLabel;
        tk2dTextMesh CrystalLabel;
        tk2dTextMesh SkullLabel;
        tk2dTextMesh RelicLabel;

        public tk2dButton PauseButton;
        public tk2dButton SpeedButton;
        tk2dSprite SpeedSprite;
	
        // Use this for initialization
        void Awake() 
        {
            GoldLabel = this.GetComponent<Transform>().Find("GoldLabel").GetComponent<tk2dTextMesh>();
            CrystalLabel = this.GetComponent<Transform>().Find("CrystalLabel").GetComponent<tk2dTextMesh>();
            SkullLabel = this.GetComponent<Transform>().Find("SkullLabel").GetComponent<tk2dTextMesh>();
            RelicLabel = this.GetComponent<Transform>().Find("RelicLabel").GetComponent<tk2dTextMesh>();
            PauseButton = this.GetComponent<Transform>().Find("PauseButton").GetComponent<tk2dButton>();
            SpeedButton = this.GetComponent<Transform>().Find("SpeedButton").GetComponent<tk2dButton>();
            // The speed button's own sprite is kept so its image can switch between on and off.
            SpeedSprite = this.GetComponent<Transform>().Find("SpeedButton").GetComponent<tk2dSprite>();
        }

        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        public void UpdateLabels()
        {
            GoldLabel.text = Utils.gameState.Gold.ToString();
            // A tk2d text mesh shows new text only after Commit, so each label is committed right
            // after it is set.
            GoldLabel.Commit();
            CrystalLabel.text = Utils.gameState.Crystal.ToString();
            CrystalLabel.Commit();
            // Skulls show as a count over a maximum, e.g. 3/10.
            SkullLabel.text = Utils.gameState.Skulls.ToString() + "/" + Utils.gameState.SkullsMax.ToString();
            SkullLabel.Commit();
            RelicLabel.text = Utils.gameState.Relics.ToString();
            RelicLabel.Commit();
        }

        public void UpdateSpeedButtonSprite()
        {
            SpeedSprite.spriteId = SpeedSprite.GetSpriteIdByName(Utils.gameState.speedMode ? "SpeedButton_On" : "SpeedButton_Off");
        }

        /// <summary>
        /// Shifts pause left and speed right by x from where they are now, so a second call shifts
        /// them again.
        /// </summary>
        public void SetWidthAdjustment(float x)
        {
            PauseButton.transform.localPosition = PauseButton.transform.localPosition + new Vector3(-x, 0f, 0f);
            SpeedButton.transform.localPosition = SpeedButton.transform.localPosition + new Vector3(x, 0f, 0f);
        }
    }
}
