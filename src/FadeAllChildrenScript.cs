/*
 * Fades alpha together on every tk2dSprite, tk2dSlicedSprite and tk2dTextMesh on this object and
 * its children. It can fade in, fade out, or fade in then out. Awake caches the components and
 * applies the starting colour. Update counts time since the first frame and lerps once the
 * relevant start time is passed. After the last enabled fade, either the whole object or only this
 * component is destroyed. Colours are forced to white with the current alpha, so any tint is
 * replaced.
 */
using UnityEngine;

public class FadeAllChildrenScript : MonoBehaviour 
{
	/// <summary>
	/// Filled once in Awake, so components added to children afterwards are not faded.
	/// </summary>
	private tk2dSprite[] childSprites;
    private tk2dSlicedSprite[] childSlicedSprites;
    private tk2dTextMesh[] childTextMeshes;

	private float timeCounter;

	private Color startColor;
	private Color endColor;
	private Color currentColor;
	
	public bool FadeIn = true;
	public float FadeInStartTime = 2.0f;
	public float FadeInDuration = 2.0f;
	
	public bool FadeOut = true;
	public float FadeOutStartTime = 2.0f;
	public float FadeOutDuration = 2.0f;
	
	public bool DestroyOnComplete = true;
	
	void Awake ()
	{
		childSprites = GetComponentsInChildren<tk2dSprite>();
        childSlicedSprites = GetComponentsInChildren<tk2dSlicedSprite>();
        childTextMeshes = GetComponentsInChildren<tk2dTextMesh>();
		
		// With neither flag set, colours are left untouched and Update never changes anything.
		if (FadeIn)
		{
			startColor = new Color(1, 1, 1, 0);
	        endColor = new Color(1, 1, 1, 1);
			
			SetColor(startColor);
		}
		else if (FadeOut)
		{
			startColor = new Color(1, 1, 1, 1);
	        endColor = new Color(1, 1, 1, 0);
			
			SetColor(startColor);
		}
	}

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		timeCounter += Time.deltaTime;
		
		if (FadeIn)
		{
			if (timeCounter >= FadeInStartTime)
			{
				// Example: with FadeInStartTime 2 and FadeInDuration 2, at timeCounter 3 the alpha
				// is 0.5. Color.Lerp clamps t, so alpha lands exactly on 1 and the check below
				// fires.
				currentColor = Color.Lerp(startColor, endColor, (timeCounter - FadeInStartTime) / FadeInDuration);
				
				SetColor(currentColor);

	            if (currentColor.a >= 1.0f)
	            {
					FadeIn = false;
				
					// Prepares the fade-out leg. It reuses the same timeCounter, so
					// FadeOutStartTime counts from the start, not from the end of the fade-in. If
					// it is below FadeInStartTime + FadeInDuration, the fade-out begins partway
					// through or jumps at once.
					startColor = new Color(1, 1, 1, 1);
			        endColor = new Color(1, 1, 1, 0);
					
					if (!FadeOut)
					{
						if (DestroyOnComplete)
						{
							Destroy(gameObject);
						}
						else
						{
							// Removes only this component, leaving the faded children in place at
							// their final alpha.
							Destroy(this);
						}
					}
	            }
			}
		}
		else if (FadeOut)
		{
			if (timeCounter >= FadeOutStartTime)
			{
				currentColor = Color.Lerp(startColor, endColor, (timeCounter - FadeOutStartTime) / FadeOutDuration);
				
				SetColor(currentColor);

	            if (currentColor.a <= 0.0f)
	            {
					if (DestroyOnComplete)
					{
						Destroy(gameObject);
					}
					else
					{
						Destroy(this);
					}
	            }
			}
		}
	}
	
		/// <summary>
		/// Text meshes need Commit to rebuild with the new colour; the sprite colours apply
		/// directly.
		/// </summary>
		private void SetColor(Color c)
		{
			for (int i=0; i < childSprites.Length; i++)
			{
				childSprites[i].color = c;
			}
	
            for (int i=0; i < childSlicedSprites.Length; i++)
            {
                childSlicedSprites[i].color = c;
            }

            for (int i=0; i < childTextMeshes.Length; i++)
            {
                childTextMeshes[i].color = c;
                childTextMeshes[i].Commit();
            }
		}
}
