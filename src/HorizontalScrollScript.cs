/*
 * Slides a sprite along local x at ScrollSpeed units per second, rightwards unless ScrollRight is
 * off. Once it passes the far edge of a 600-unit-wide area, it jumps back to just off the near
 * edge, giving a looping strip.
 */
using UnityEngine;

public class HorizontalScrollScript : MonoBehaviour 
{
	private float ResetJumpDistance;
	private float ResetEndPoint;
	private tk2dSprite sprite;
	private Vector3 movementVector;

	public bool ScrollRight = true;
	public float ScrollSpeed = 25;
	public int SpriteWidth = 480;

	private float screenWidth = 600.0f;

	// Use this for initialization
	void Start () 
	{
		sprite = GetComponent<tk2dSprite>();
		
		// Example: with SpriteWidth 480, the sprite wraps at x 540 and jumps back by 1080, to
		// -540. SpriteWidth/2 is integer division, so odd widths round down.
		ResetEndPoint = (screenWidth/2) + (SpriteWidth/2);
		ResetJumpDistance = screenWidth + SpriteWidth;
	}
	
	// Update is called once per frame
	void Update () 
	{
		float direction = ScrollRight ? 1.0f : -1.0f;
		sprite.transform.localPosition += new Vector3(Time.deltaTime * ScrollSpeed * direction, 0.0f, 0.0f);

		if (sprite.transform.localPosition.x * direction > ResetEndPoint)
		{
			sprite.transform.localPosition = new Vector3(sprite.transform.localPosition.x - ResetJumpDistance * direction, sprite.transform.localPosition.y, sprite.transform.localPosition.z);
		}
	}
}
