/*
 * Animates a countdown ring built from three child sprites, found by name in Awake. Those children
 * must exist when the component wakes. circle1 sweeps from 180 to 0 degrees. Then circle2 switches
 * to the back colour and circle3 is moved 0.5 lower in local z. circle1 then keeps sweeping to
 * -180 and stops there.
 */
using UnityEngine;

namespace Dig
{
	public class CircleTimerScript : MonoBehaviour 
	{
		private tk2dSprite circle1;
		private tk2dSprite circle2;
		private tk2dSprite circle3;
		
		private Color frontColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		private Color backColor = new Color(1.0f, 0.5f, 0.5f, 1.0f);
		
		private float angle = 180;

		void Awake ()
		{
			circle1 = transform.FindChild("LoadingCircle1").GetComponent<tk2dSprite>();
			circle2 = transform.FindChild("LoadingCircle2").GetComponent<tk2dSprite>();
			circle3 = transform.FindChild("LoadingCircle3").GetComponent<tk2dSprite>();
		}
		
		// Use this for initialization
		void Start () 
		{
			circle1.transform.localEulerAngles = new Vector3(0, 0, 180);
			circle2.transform.localEulerAngles = new Vector3(0, 0, 0);
			circle3.transform.localEulerAngles = new Vector3(0, 0, 180);
			
			circle1.color = frontColor;
			circle2.color = frontColor;
			circle3.color = backColor;
			
			angle = 180;
		}
		
		// Update is called once per frame
		void Update () 
		{
			if (angle > 0)
			{
				// 18 * 4 is 72 degrees per second, so the first half takes 2.5 seconds. The second
				// half, at 90 degrees per second, takes 2 seconds.
				angle -= (18 * 4 * Time.deltaTime);
				
				// Runs on the frame the angle crosses below zero, swapping the middle sprite's
				// colour and restacking the third.
				if (angle < 0)
				{
					circle2.color = backColor;
					circle3.transform.localPosition = new Vector3(circle3.transform.localPosition.x, circle3.transform.localPosition.y, circle3.transform.localPosition.z - 0.5f);
				}
				
				circle1.transform.localEulerAngles = new Vector3(0, 0, angle);
			}
			else if (angle > -180)
			{
				angle -= (18 * 5 * Time.deltaTime);
				
				if (angle < -180)
				{
					// Clamps so the sweep ends exactly at -180, after which neither branch runs
					// again.
					angle = -180;
				}
				
				circle1.transform.localEulerAngles = new Vector3(0, 0, angle);
			}
		}
	}
}
