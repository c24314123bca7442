/*
 * Moves a title-screen sprite through two straight legs in a loop after a hidden StartDelay. It
 * goes left from (160,120) to (0,120) over 5 seconds rotated 90 degrees, then up to (0,440) over
 * 10 seconds unrotated, then jumps back to the first leg's start.
 */
using UnityEngine;
using System.Collections;

public class TitleScreenEnemyScript : MonoBehaviour
{
	public float StartDelay;

	private bool movingNorth;
	private Vector3 startPosition;
	private Vector3 endPosition;
	
	private Vector3 currentPosition;
	
	private float timer;
	private float timerEnd;
	
	private bool okGo;

	// Use this for initialization
	void Start ()
	{
		UpdateForNextMove (false);
		StartCoroutine (WaitBeforeStart ());
	}

	private IEnumerator WaitBeforeStart ()
	{
		renderer.enabled = false;
		yield return new WaitForSeconds (StartDelay);
		renderer.enabled = true;
		// Update does nothing until this flag is set, so the sprite stays still and hidden for
		// StartDelay seconds.
		okGo = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (okGo) {
			timer += Time.deltaTime;
			
			// Lerp clamps its fraction to 1, so once timer reaches timerEnd the result equals
			// endPosition exactly and the next leg begins. That frame places the sprite at the
			// next leg's start instead of the end.
			currentPosition = Vector3.Lerp (startPosition, endPosition, timer / timerEnd);
		
			if (currentPosition == endPosition) {
				UpdateForNextMove (!movingNorth);
			} else {
				transform.position = currentPosition;
			}
		}
	}
	
	private void UpdateForNextMove (bool north)
	{
		movingNorth = north;
		
		if (movingNorth) {
			startPosition = new Vector3 (0, 120, 5.0f);
			endPosition = new Vector3 (0, 440, 5.0f);
			
			transform.position = startPosition;
			transform.rotation = Quaternion.Euler (0, 0, 0);
			currentPosition = startPosition;
			
			timer = 0;
			timerEnd = 10f;
			
		} else {
			startPosition = new Vector3 (160, 120, 5.0f);
			endPosition = new Vector3 (0, 120, 5.0f);
			
			transform.position = startPosition;
			transform.rotation = Quaternion.Euler (0, 0, 90);
			currentPosition = startPosition;
			
			timer = 0;
			timerEnd = 5f;
		}
	}
}
