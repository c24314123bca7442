/*
 * Bobs the object up and down along local y between StartY and EndY, keeping its x and z. Each leg
 * is eased with Mathfx.Hermite and lasts BounceDuration seconds. Update advances a 0-to-1 progress
 * value along the current leg. When the leg's end value is reached, it reverses direction and
 * resets progress. Activate restarts the motion from StartY going up and shows the object.
 */
using UnityEngine;

namespace Dig
{
	public class BounceUpScript : MonoBehaviour 
	{
		/// <summary>
		/// Progress through the current leg, from 0 to 1; it is reset to 0 at every turn.
		/// </summary>
		private float distance;

		public float StartY = -25;
		public float EndY = -20;
		public float BounceDuration = 2.0f;

		private Vector3 currentPosition = Vector3.zero;

        public bool travellingUp = true;

		// Use this for initialization
		void Start () 
		{
			// Only y is taken from StartY; x and z keep whatever the object was placed with.
			currentPosition = new Vector3(transform.localPosition.x, StartY, transform.localPosition.z);
		}
		
		// Update is called once per frame
		void Update () 
		{
            // Example: with BounceDuration 2, a 60 fps frame adds about 0.0083, so one leg takes
            // about 120 frames.
            distance += (Time.deltaTime / BounceDuration);


            if (travellingUp)
            {
                currentPosition.y = Mathfx.Hermite(StartY, EndY, distance);

                if (currentPosition.y >= EndY)
                {
                    travellingUp = false;
                    distance = 0;
                }
            }
            else
            {
                currentPosition.y = Mathfx.Hermite(EndY, StartY, distance);
                
                if (currentPosition.y <= StartY)
                {
                    travellingUp = true;
                    distance = 0;
                }
            }
			
			transform.localPosition = currentPosition;

			return;
		}

        public void Activate()
        {
            currentPosition = new Vector3(transform.localPosition.x, StartY, transform.localPosition.z);
            travellingUp = true;
            distance = 0.0f;

            gameObject.SetActive(true);
        }

        public void Deactivate()
        {
            gameObject.SetActive(false);
        }

        public bool IsActive()
        {
            return gameObject.activeSelf;
        }
	}
}
