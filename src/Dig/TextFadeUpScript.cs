/*
 * Floats a text label up 35 local units while fading it out, then destroys it. Setup parents and
 * places the label, sets its text and computes the end point. Update eases toward that point from
 * the first frame. It waits 1 second, lowers alpha over 1.5 seconds and destroys the object at
 * zero. Setup must follow Awake, because it uses the cached text mesh.
 */
using UnityEngine;

namespace Dig
{
	public class TextFadeUpScript : MonoBehaviour 
	{
		private tk2dTextMesh textMesh;
		
		private Vector3 endPosition;

        /// <summary>
        /// The fade keeps white RGB, so any text tint is replaced on the first fade frame.
        /// </summary>
        private Color transparencyColor = new Color(1, 1, 1, 1);

        private float fadeEffectWaitTime = 1.0f;
		private float fadeEffectTime = 1.5f;

		void Awake ()
		{
			textMesh = GetComponent<tk2dTextMesh>();
		}

		// Use this for initialization
		void Start () 
		{
		}
		
		// Update is called once per frame
		void Update () 
		{
            if (fadeEffectWaitTime > 0)
            {
                fadeEffectWaitTime -= Time.deltaTime;
            }
            else
            {
                transparencyColor.a -= (Time.deltaTime / fadeEffectTime);

                if (transparencyColor.a > 0)
                {
                    textMesh.color = transparencyColor;
                    textMesh.Commit();
                }
                else
                {
                    Destroy(gameObject);
                    return;
                }
            }

			// Moves a fixed share of the remaining distance each frame, about 2.5% at 60 fps.
			// Motion slows near the top and may not arrive before the label is destroyed.
			gameObject.transform.localPosition = Vector3.Lerp(gameObject.transform.localPosition, endPosition, Time.deltaTime * 1.5f);
		}
		
		public void Setup(Transform parent, Vector3 localStartPosition, string labelText)
		{
			transform.parent = parent;
			transform.localPosition = localStartPosition;
			textMesh.text = labelText;
			textMesh.Commit();
			
			endPosition = new Vector3(localStartPosition.x, localStartPosition.y + 35.0f, localStartPosition.z);
		}
	}
}
