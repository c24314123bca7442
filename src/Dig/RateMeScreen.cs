/*
 * Animates a popup in. Show makes the dimmed background transparent, shrinks the box to zero scale
 * and arms a delay. Update then counts the delay down and, while scaleSize is below 1, grows it by
 * two units per second, so the box scale and the background alpha both rise over about half a
 * second. Hide refuses to close while the box is still at zero scale.
 */
using Dig.Common;

namespace Dig
{
    public class RateMeScreen : UnityEngine.MonoBehaviour
    {
        private tk2dSlicedSprite BlackBackground;
        private tk2dSlicedSprite PopupBox;

        private bool show;
        private float delayCounter;
        private float scaleSize;

        void Awake()
        {
            BlackBackground = this.transform.Find("BlackBackground").GetComponent<tk2dSlicedSprite>();
            PopupBox = this.transform.Find("PopupBox").GetComponent<tk2dSlicedSprite>();
        }

        void Start()
        {
        }

        void Update()
        {
            if (show == true)
            {
                if (delayCounter > 0f)
                {
                    delayCounter -= UnityEngine.Time.deltaTime;
                }
                else
                {
                    if (scaleSize < 1f)
                    {
                        scaleSize += UnityEngine.Time.deltaTime * 2f;
                        // Clamped so the final frame lands exactly on scale 1 and alpha 0.85
                        // instead of overshooting.
                        if (scaleSize > 1f) { scaleSize = 1f; }
                        BlackBackground.color = new UnityEngine.Color(1f, 1f, 1f, scaleSize * .85f);
                        PopupBox.transform.localScale = new UnityEngine.Vector3(scaleSize, scaleSize, 1f);
                    }
                }
            }
        }

        public void Show(float delayTime)
        {
            BlackBackground.color = new UnityEngine.Color(1f, 1f, 1f, 0f);
            PopupBox.transform.localScale = new UnityEngine.Vector3(0f, 0f, 1f);
            delayCounter = delayTime;
            show = true;
        }

        public bool Hide()
        {
            if (this.gameObject.activeSelf == true)
            {
                // While the delay is still running the box is at scale 0, so a hide request made
                // then is ignored and returns false.
                if (PopupBox.transform.localScale.x == 0f) { return false; }
            }
            this.gameObject.SetActive(false);
            return true;
        }
    }
}
