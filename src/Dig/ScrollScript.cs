/*
 * Moves an object in local x and y to a target after an optional delay, easing with one of three
 * Mathfx curves. The public scroll calls record the start, target, duration and delay, then set
 * scroll. Update counts the delay down, then advances progress by 1/duration per second and eases
 * each axis. When progress reaches 1 it snaps to the target. The vertical and horizontal calls add
 * to the last target, not to the current position, so repeated calls accumulate.
 */
using UnityEngine;

namespace Dig
{
	public class ScrollScript : MonoBehaviour
	{
		private float duration = 1.0f;
		private float distance;
		private float waitTimer;
		private bool scroll;
		/// <summary>
		/// None makes ScrollToPosition jump straight to the target.
		/// </summary>
		private ScrollType scrollType = ScrollType.None;
		
		/// <summary>
		/// Only x and y are kept; during easing, z is taken from the current transform.
		/// </summary>
		private Vector2 startPosition = Vector2.zero;
		/// <summary>
		/// The last target. Vector3.zero is read as "no target yet" by the offset calls.
		/// </summary>
		private Vector3 destinationPosition = Vector3.zero;
		
		public enum ScrollType
		{
			None,
			EaseInAndOut,
			EaseOut,
			EaseIn
		}
		
		void Awake()
		{
		}
		
		// Use this for initialization
		void Start () 
		{
		}
		
		// Update is called once per frame
		void Update () 
		{
			if (scroll)
			{
				if (waitTimer > 0)
				{
					waitTimer -= Time.deltaTime;
				}
				else
				{
					distance += (Time.deltaTime / duration);
					
					// The snap also applies the destination's z, while the eased frames keep the
					// current z.
					if (distance >= 1.0f)
					{
						transform.localPosition = destinationPosition;
						scroll = false;
					}
					else
					{
						// If None arrives through ScrollVertical or ScrollHorizontal, no branch
						// matches. The object then stays put until progress reaches 1 and jumps.
						if (scrollType == ScrollType.EaseInAndOut)
						{
							transform.localPosition = new Vector3(Mathfx.Hermite(startPosition.x, destinationPosition.x, distance), Mathfx.Hermite(startPosition.y, destinationPosition.y, distance), transform.localPosition.z);
						}
						else if (scrollType == ScrollType.EaseOut)
						{
							transform.localPosition = new Vector3(Mathfx.Sinerp(startPosition.x, destinationPosition.x, distance), Mathfx.Sinerp(startPosition.y, destinationPosition.y, distance), transform.localPosition.z);
						}
						else if (scrollType == ScrollType.EaseIn)
						{
							transform.localPosition = new Vector3(Mathfx.Coserp(startPosition.x, destinationPosition.x, distance), Mathfx.Coserp(startPosition.y, destinationPosition.y, distance), transform.localPosition.z);
						}
					}
				}
			}
		}
		
		public void ScrollToPosition(Vector3 destination, float scrollDuration, ScrollType type)
		{
			ScrollToPosition(destination, scrollDuration, type, 0);
		}
		
		public void ScrollToPosition(Vector3 destination, float scrollDuration, ScrollType type, float wait)
		{
			if (destinationPosition == Vector3.zero)
			{
				startPosition = transform.localPosition;
				destinationPosition = transform.localPosition;
			}
			
			duration = scrollDuration;
			scrollType = type;
			waitTimer = wait;
			startPosition = transform.localPosition;
			destinationPosition = destination;
			
			distance = 0;
			
			// A zero duration or None moves the object at once, and Update never divides by a zero
			// duration.
			if (duration == 0 || scrollType == ScrollType.None)
			{
				transform.localPosition = destination;
				scroll = false;
			}
			else
			{
				scroll = true;
			}
		}
		
		public void ScrollVertical(float scrollYOffset, float scrollDuration, ScrollType type)
		{
			ScrollVertical(scrollYOffset, scrollDuration, type, 0);
		} 
		
		public void ScrollVertical(float scrollYOffset, float scrollDuration, ScrollType type, float wait)
		{
			// With no target yet, the destination is seeded from the current position so the
			// offset applies from there. A last target exactly at the origin is reseeded the same
			// way.
			if (destinationPosition == Vector3.zero)
			{
				startPosition = transform.localPosition;
				destinationPosition = transform.localPosition;
			}
			
			duration = scrollDuration;
			scrollType = type;
			waitTimer = wait;
			startPosition = transform.localPosition;
			// Example: a last target y of 100 with an offset of -50 aims for y 50, even if the
			// earlier scroll hasn't finished.
			destinationPosition.y+=scrollYOffset;
			
			distance = 0;
			
			scroll = true;
		}
		
		/// <summary>
		/// There is no wait argument and waitTimer is not reset, so any delay left from an earlier
		/// call still runs first.
		/// </summary>
		public void ScrollHorizontal(float scrollXOffset, float scrollDuration, ScrollType type)
		{
			if (destinationPosition == Vector3.zero)
			{
				startPosition = transform.localPosition;
				destinationPosition = transform.localPosition;
			}
			
			duration = scrollDuration;
			scrollType = type;
			
			startPosition = transform.localPosition;
			destinationPosition.x+=scrollXOffset;
			
			distance = 0;
			
			scroll = true;
		}
	}
}
