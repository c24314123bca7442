/*
 * Plays a looping menu walk. The object stays hidden for StartDelay seconds, grows in and walks
 * 160 units left over 5 seconds. It then turns to face up within a quarter second and walks 320
 * units up over 10 seconds. At the top it spawns the optional end effects, jumps back to its start
 * position and rotation, and grows in again. A GrowInScript and a renderer must be on the same
 * object. The start position is read in Awake, so the object must already be placed by then.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Dig
{
	public class MoveMenuEnemyScript : MonoBehaviour 
	{
		private bool movingNorth;
		private float timer;
		private bool okGo;
		
		/// <summary>
		/// The path's corners: the start, 160 left of it, and 320 above that.
		/// </summary>
		private Vector3 position1;
		private Vector3 position2;
		private Vector3 position3;
		
		/// <summary>
		/// Facing while walking left (90 degrees) and while walking up (0 degrees).
		/// </summary>
		private Vector3 rotate1 = new Vector3(0, 0, 90);
		private Vector3 rotate2 = new Vector3(0, 0, 0);
		
		public float StartDelay;
		
		public GameObject Prefab_EndEffect1;
		public GameObject Prefab_EndEffect2;
		
		private GrowInScript growScript;
		
		void Awake ()
		{
			position1 = transform.localPosition;
			position2 = position1 + new Vector3(-160, 0, 0);
			position3 = position2 + new Vector3(0, 320, 0);
			
			growScript = GetComponent<GrowInScript>();
		}
		
		// Use this for initialization
		void Start () 
		{
			StartCoroutine(WaitBeforeStart());
		}
		
		private IEnumerator WaitBeforeStart()
		{
			// Hidden during the delay; GrowIn is only called once the delay ends.
			renderer.enabled = false;
			
			yield return new WaitForSeconds(StartDelay);
			
			renderer.enabled = true;
			
            okGo = true;
			growScript.GrowIn();
		}
		
		// Update is called once per frame
		void Update () 
		{
			if (okGo)
			{
				timer += (Time.deltaTime);
				
				if (movingNorth)
				{
					// Vector3.Lerp clamps t, so once timer passes 10 the position equals position3
					// and the check below fires. The turn completes after 0.25 seconds.
					transform.localPosition = Vector3.Lerp(position2, position3, timer / 10.0f);
					transform.localEulerAngles = Vector3.Lerp(rotate1, rotate2, timer / 0.25f);
					
					if (transform.localPosition == position3)
					{
						ShowGotThroughEffect();
						
						transform.localPosition = position1;
						transform.localEulerAngles = rotate1;
						
						movingNorth = false;
						timer = 0;
						
                        growScript.GrowIn();
					}
				}
				else
				{
					// The same clamping ends the left walk after 5 seconds, exactly at position2.
					transform.localPosition = Vector3.Lerp(position1, position2, timer / 5.0f);
					
					if (transform.localPosition == position2)
					{
						movingNorth = true;
						timer = 0;
					}
				}
			}
		}

		/// <summary>
		/// Each effect is placed under the same parent at this object's current local position.
		/// </summary>
		private void ShowGotThroughEffect()
		{
			if (Prefab_EndEffect1 != null)
			{
				GameObject o = (GameObject) Instantiate(Prefab_EndEffect1);
		        o.transform.parent = transform.parent;
		        o.transform.localPosition = transform.localPosition;
				
				// Scheduled destruction removes the effect after 2 seconds with no further
				// tracking here.
				Destroy(o, 2.0f);
			}

			if (Prefab_EndEffect2 != null)
			{
				GameObject o = (GameObject) Instantiate(Prefab_EndEffect2);
		        o.transform.parent = transform.parent;
		        o.transform.localPosition = transform.localPosition;
				
				Destroy(o, 2.0f);
			}
		}
	}
}
