/*
 * Fades one tk2d sprite's alpha in or out after a delay, keeping its RGB. It can carry its first
 * child's text mesh or sprite along. Start picks the sliced or plain sprite and fixes a start
 * alpha of 0 or 1 and an end alpha of FinalAlpha. Update counts down FadeWaitTime, then lerps over
 * FadeTime. On reaching the end colour the component destroys itself, first deactivating the
 * object if the end alpha is zero.
 */
using UnityEngine;

public class FadeSpriteScript : MonoBehaviour 
{
	private tk2dBaseSprite baseSprite;
	private tk2dTextMesh childTextMesh;
    private tk2dSprite childSprite;
	
	private Color startColor;
	private Color endColor;
	private Color currentColor;
	
	private float percentage;
	
	public bool IsSlicedSprite = false;
	
	public bool FadeChildTextMesh = true;
    public bool FadeChildSprite = false;
	
	public bool FadeIn = true;
	public float FadeTime = 2.0f;
	public float FadeWaitTime = 3.0f;
	/// <summary>
	/// -1 means full alpha at the end of a fade-in and zero at the end of a fade-out. Any other
	/// value is used as the end alpha directly, e.g. 0.5 fades in to half.
	/// </summary>
	public float FinalAlpha = -1.0f;
	/// <summary>
	/// When false, the sprite keeps its own alpha through the wait and jumps to the start alpha on
	/// the first fade frame.
	/// </summary>
	public bool ForceStartAlpha = true;

	// Use this for initialization
	void Start () 
	{
		if (IsSlicedSprite)
		{
			baseSprite = GetComponent<tk2dSlicedSprite>();
		}
		else
		{
			baseSprite = GetComponent<tk2dSprite>();
		}
		
		if (FinalAlpha == -1)
		{
			FinalAlpha = FadeIn ? 1.0f : 0.0f;
		}
		
		startColor = new Color(baseSprite.color.r, baseSprite.color.g, baseSprite.color.b, FadeIn ? 0.0f : 1.0f);
		currentColor = startColor;
		endColor = new Color(baseSprite.color.r, baseSprite.color.g, baseSprite.color.b, FinalAlpha);
		
		if (ForceStartAlpha)
		{
			baseSprite.color = startColor;
		}
		
		if (FadeChildTextMesh)
		{
			// Only the first child is used, and it must carry a tk2dTextMesh or the colour
			// assignment throws.
			childTextMesh = baseSprite.transform.GetChild(0).gameObject.GetComponent<tk2dTextMesh>();
			
			childTextMesh.color = startColor;
			childTextMesh.Commit();
		}
        else if (FadeChildSprite)
        {
            // Likewise, the first child must carry a tk2dSprite.
            childSprite = baseSprite.transform.GetChild(0).gameObject.GetComponent<tk2dSprite>();
            
            childSprite.color = startColor;
        }
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The public field is consumed in place, so the inspector value counts down to zero or
		// below.
		if (FadeWaitTime > 0)
		{
			FadeWaitTime -= Time.deltaTime;
		}
		else
		{
			// Example: FadeTime 2 at 60 fps adds about 0.0083 per frame. Past 1, Color.Lerp
			// clamps, so currentColor equals endColor exactly and the check below ends the fade.
			percentage += (Time.deltaTime / FadeTime);
			
			currentColor = Color.Lerp(startColor, endColor, percentage);
			
			baseSprite.color = currentColor;

			if (FadeChildTextMesh)
			{
				childTextMesh.color = currentColor;
				childTextMesh.Commit();
			}
            else if (FadeChildSprite)
            {
                childSprite.color = currentColor;
            }
			
			if (currentColor == endColor)
			{
                if (endColor.a == 0.0f)
                {
                    // A fully transparent result hides the object instead of leaving it active at
                    // zero alpha.
                    gameObject.SetActive(false);
                }

				Destroy(this);
			}
		}
	}
}
