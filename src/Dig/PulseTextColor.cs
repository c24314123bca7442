/*
 * Cycles a tk2dTextMesh's RGB between StartColor and EndColor on a sine wave. It commits every
 * frame so the mesh rebuilds with the new colour. Alpha stays at StartColor's.
 */
using UnityEngine;

namespace Dig
{
	public class PulseTextColor : MonoBehaviour 
	{
		public Color StartColor = Color.white;
		public Color EndColor = Color.yellow;
		public float Speed = 1.0f;
		
		private tk2dTextMesh textMesh;
		private Color pulseColor;
		private float pulseDelta;

		// Use this for initialization
		void Start () 
		{
			pulseColor = StartColor;
			
			textMesh = GetComponent<tk2dTextMesh>();
	        textMesh.color = pulseColor;
			textMesh.Commit();
		}
		
		// Update is called once per frame
		void Update () 
		{
			// Maps the sine onto 0 to 1. A full cycle takes 2π/Speed seconds, about 6.3 at Speed
			// 1.
			pulseDelta = Mathf.Sin(Time.time * Speed) / 2f + 0.5f;
			
	        pulseColor.r = Mathfx.Lerp(StartColor.r, EndColor.r, pulseDelta);
	        pulseColor.g = Mathfx.Lerp(StartColor.g, EndColor.g, pulseDelta);
	        pulseColor.b = Mathfx.Lerp(StartColor.b, EndColor.b, pulseDelta);
			
	        textMesh.color = pulseColor;
			textMesh.Commit();
		}
	}
}
