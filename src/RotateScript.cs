/*
 * Spins the sprite about z at RotateSpeed degrees per second.
 */
using UnityEngine;

public class RotateScript : MonoBehaviour 
{
	private tk2dSprite sprite;
	
	public float RotateSpeed = 10;
	public bool RotateClockwise = true;

	// Use this for initialization
	void Start () 
	{
		sprite = GetComponent<tk2dSprite>();
		
		if (RotateClockwise)
		{
			// Unity turns positive z rotation counterclockwise for a camera looking along +z. The
			// sign is flipped once here, so changing RotateClockwise after Start has no effect.
			RotateSpeed *= -1;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		sprite.transform.Rotate(new Vector3(0, 0, Time.deltaTime * RotateSpeed));
	}
}
