/*
 * Flashes a white sliced sprite. Activate sets its alpha to FlashStartingAlpha and shows the
 * object. Update lowers the alpha by 1/FlashTime per second and deactivates the object once it
 * reaches zero.
 */
using UnityEngine;

namespace Dig
{
	public class FlashScript : MonoBehaviour 
	{
		private tk2dSlicedSprite sprite;
		
		/// <summary>
		/// Alpha starts at 0, so an object left active without calling Activate hides itself on its
		/// first frame.
		/// </summary>
		private Color flashColor = new Color(1, 1, 1, 0);
		
		public float FlashTime = 1.0f;
		public float FlashStartingAlpha = 0.75f;

		void Awake ()
		{
			sprite = GetComponent<tk2dSlicedSprite>();
		}
		
		// Use this for initialization
		void Start () 
		{
		}
		
		// Update is called once per frame
		void Update () 
		{
            // Example: starting at 0.75 with FlashTime 1, the flash lasts 0.75 seconds.
            flashColor.a -= (Time.deltaTime / FlashTime);

            if (flashColor.a > 0)
            {
                sprite.color = flashColor;
            }
            else
            {
                gameObject.SetActive(false);
            }
		}

        public void Activate()
        {
            flashColor.a = FlashStartingAlpha;
            sprite.color = flashColor;
            gameObject.SetActive(true);
        }
	}
}
