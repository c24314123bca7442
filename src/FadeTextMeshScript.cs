/*
 * Fades a tk2dTextMesh on the same object in or out, keeping its RGB. Start sets the starting
 * alpha and launches a coroutine. The coroutine waits FadeWaitTime seconds, records the fade
 * window in Time.time and sets okGo. Update lerps only once okGo is set. The component destroys
 * itself when the end colour is reached.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FadeTextMeshScript : MonoBehaviour 
{
	private tk2dTextMesh baseTextMesh;
	
	/// <summary>
	/// Stays false until the wait coroutine finishes, holding the text at its start alpha.
	/// </summary>
	private bool okGo;
	
	private Color startColor;
	private Color endColor;
	private Color currentColor;
	
	private float startTime;
	private float endTime;
	
	private float percentage;
	
	
	public bool FadeIn = true;
	public float FadeTime = 2.0f;
	public float FadeWaitTime = 3.0f;
	
	// Use this for initialization
	void Start () 
	{
		baseTextMesh = GetComponent<tk2dTextMesh>();
		
		startColor = new Color(baseTextMesh.color.r, baseTextMesh.color.g, baseTextMesh.color.b, FadeIn ? 0.0f : 1.0f);
		currentColor = startColor;
		endColor = new Color(baseTextMesh.color.r, baseTextMesh.color.g, baseTextMesh.color.b, FadeIn ? 1.0f : 0.0f);
		
		baseTextMesh.color = startColor;
		baseTextMesh.Commit();
		
		StartCoroutine(WaitBeforeFade());
	}
	
	private IEnumerator WaitBeforeFade()
	{
		yield return new WaitForSeconds(FadeWaitTime);
		
		startTime = Time.time;
		endTime = Time.time + FadeTime;
		
		okGo = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (okGo)
		{
			// Example: with FadeTime 2, one second after the window opens this is 0.5. Later it
			// exceeds 1, but Color.Lerp clamps it, making the equality below true.
			percentage = (Time.time - startTime) / (endTime - startTime);
			
			currentColor = Color.Lerp(startColor, endColor, percentage);
			
			baseTextMesh.color = currentColor;
			baseTextMesh.Commit();
			
			if (currentColor == endColor)
			{
				Destroy(this);
			}
		}
	}
}
