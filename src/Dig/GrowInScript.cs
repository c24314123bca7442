/*
 * Scales an object uniformly in x and y between 0 and 1 over GrowDuration seconds, keeping z at 1.
 * GrowIn and GrowOut set the starting scale at once and enable the component. Update steps the
 * scale, clamps it at the end and disables the component, so it costs nothing until the next call.
 */
using UnityEngine;

namespace Dig
{
	public class GrowInScript : MonoBehaviour 
	{
		public float GrowDuration = 1.0f;
		
		/// <summary>
		/// Starts at 1 with growIn true, so an enabled component that was never called clamps at 1
		/// and disables itself on its first frame.
		/// </summary>
		private float currentScale = 1.0f;
		
		private bool growIn = true;
		
		// Use this for initialization
		void Start () 
		{
		}
		
		// Update is called once per frame
		void Update () 
		{
            if (growIn)
            {
                // Example: GrowDuration 1 at 60 fps adds about 0.017 per frame, taking about 60
                // frames from 0 to 1.
                currentScale += Time.deltaTime / GrowDuration;

                // Clamping makes the exact equality check below reachable.
                if (currentScale > 1)
                {
                    currentScale = 1.0f;
                }

                transform.localScale = new Vector3(currentScale, currentScale, 1.0f);
	
				if (currentScale == 1.0f)
				{
					enabled = false;
				}
            }
            else
            {
                currentScale -= Time.deltaTime / GrowDuration;

                if (currentScale < 0)
                {
                    currentScale = 0.0f;
                }

                transform.localScale = new Vector3(currentScale, currentScale, 1.0f);

				if (currentScale == 0.0f)
				{
					enabled = false;
				}
            }
		}
		
		public void GrowIn()
		{
            this.growIn = true;

			currentScale = 0.0f;
			
			transform.localScale = new Vector3(currentScale, currentScale, 1.0f);
			
			enabled = true;
		}
		
		public void GrowOut()
		{
			growIn = false;
			
			currentScale = 1.0f;
			
			transform.localScale = new Vector3(currentScale, currentScale, 1.0f);
			
			enabled = true;
		}
	}
}
