/*
 * Pulses a tk2d sprite's alpha with a sine wave and can also grow and shrink its scale between 1
 * and scaleSize. The colour is forced to white, with the pulsing alpha.
 */
using UnityEngine;

public class PulseScript : MonoBehaviour 
{
	private tk2dSprite sprite;
	private Vector3 scale;
	private Color transparencyColor;
	private bool scaleUp = true;
	
	public bool halfPulse = true;
	public bool pulseScale = false;
	public float speed = 2.0f;
	public float scaleSize = 1.1f;
	
	// Use this for initialization
	void Start () 
	{
		sprite = GetComponent<tk2dSprite>();
		transparencyColor = new Color(1, 1, 1, 1);
		
		// Scale starts at 1 whatever the transform held, and it overwrites the transform once
		// pulsing begins.
		scale = new Vector3(1.0f, 1.0f, 1.0f);
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (halfPulse)
		{
			// The half pulse keeps alpha between 0.5 and 1; the full pulse below spans 0 to 1. One
			// cycle takes 2π/speed, about 3.1 seconds at speed 2.
			transparencyColor.a = (Mathf.Sin(Time.time * speed) / 4f) + 0.75f;
			sprite.color = transparencyColor;
		}
		else
		{
			transparencyColor.a = (Mathf.Sin(Time.time * speed) / 2f) + 0.5f;
			sprite.color = transparencyColor;
		}
		
		if (pulseScale)
		{
			if (scaleUp)
			{
				// Scale changes by 1/6 per second regardless of speed, so 1 to 1.1 takes 0.6
				// seconds each way.
				scale.x += (Time.deltaTime / 6);
				scale.y += (Time.deltaTime / 6);
				if (scale.x >= scaleSize)
				{
					scale.x = scaleSize;
					scale.y = scaleSize;
					scaleUp = false;
				}
				transform.localScale = scale;
			}
			else
			{
				scale.x -= (Time.deltaTime / 6);
				scale.y -= (Time.deltaTime / 6);
				
				if (scale.x <= 1.0f)
				{
					scale.x = 1.0f;
					scale.y = 1.0f;
					scaleUp = true;
				}
				transform.localScale = scale;
			}
		}
	}
}
