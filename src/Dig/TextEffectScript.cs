/*
 * Shows a short-lived floating label for a pickup or a count. Show picks the icon sprite and
 * texts, parents the object at a position and activates it, and Update then moves it upward and
 * fades it out. Show and Update share transparencyColor and fadeEffectWaitTime: Show resets both,
 * and Update first spends the wait time, then lowers alpha each frame and deactivates the object
 * once alpha would reach zero. A hidden effect can be reused by calling Show again.
 */
using UnityEngine;

namespace Dig
{
	public class TextEffectScript : MonoBehaviour
	{
		private tk2dSprite EffectSprite;
		private tk2dTextMesh EffectText;
		private tk2dSprite CrystalSprite;
		private tk2dTextMesh CrystalText;
		private tk2dTextMesh SkullText;

		private Vector3 endPosition;
		/// <summary>
		/// Alpha starts at 1 and is the only channel Update changes; the same colour is pushed to
		/// every sprite and text child.
		/// </summary>
		private Color transparencyColor = new Color(1.0f, 1.0f, 1.0f,1.0f);
		/// <summary>
		/// Seconds the effect stays fully opaque before fading; Show resets it to 1, or to 2 for
		/// Skull.
		/// </summary>
		private float fadeEffectWaitTime = 1.0f;
		/// <summary>
		/// Seconds a full fade from alpha 1 to 0 takes: each frame removes deltaTime/1.5 of alpha,
		/// about 0.011 per frame at 60 fps.
		/// </summary>
		private float fadeEffectTime = 1.5f;
		
		private void Awake()
		{
			// Each child must exist under these exact names, or FindChild returns null and Awake
			// throws.
			EffectSprite = transform.FindChild("EffectSprite").gameObject.GetComponent<tk2dSprite>();
			EffectText = transform.FindChild("EffectText").gameObject.GetComponent<tk2dTextMesh>();
			CrystalSprite = transform.FindChild("CrystalSprite").gameObject.GetComponent<tk2dSprite>();
			CrystalText = transform.FindChild("CrystalText").gameObject.GetComponent<tk2dTextMesh>();
			SkullText = transform.FindChild("SkullText").gameObject.GetComponent<tk2dTextMesh>();
		}
		
		private void Start()
		{

		}
		
		private void Update()
		{
			if (gameObject.activeSelf) {
				if (fadeEffectWaitTime > 0.0f) {
					fadeEffectWaitTime -= Time.deltaTime;
				}
				else {
					// Linear fade: alpha drops from 1 to 0 over 1.5 s once the wait ends.
					float alpha = transparencyColor.a - ((1.0f / fadeEffectTime) * Time.deltaTime);
					if (alpha > 0.0f) {
						transparencyColor.a = alpha;
					}
					else {
						// Returns before SetTransparencyColor, so the children keep the last alpha
						// above zero; Show resets them on the next use.
						Hide();
						return;
					}
					
					SetTransparencyColor();
				}
				
				// Each frame closes a fraction deltaTime*1.5 of the remaining gap to endPosition
				// (about 2.5% at 60 fps), so the rise slows near the target and continues while
				// fading.
				gameObject.transform.localPosition = Vector3.Lerp(gameObject.transform.localPosition, endPosition, Time.deltaTime * 1.5f);
			}
		}
		
		public void Show(EffectType type, int value1, Transform parent, Vector3 position) {
			// A value2 of 0 and an empty skull text hide the crystal and skull children.
			Show(type, value1, 0, string.Empty, parent, position);
		}
		
		public void Show(EffectType type, int value1, int value2, Transform parent, Vector3 position) {
			Show(type, value1, value2, string.Empty, parent, position);
		}
		
		public void Show(EffectType type, int value1, int value2, string skullText, Transform parent, Vector3 position) {
			// Reset first so a reused effect starts opaque with a fresh wait instead of the state
			// left by its last fade.
			fadeEffectWaitTime = 1.0f;
			transparencyColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			SetTransparencyColor();
			
			gameObject.transform.parent = parent;
			// Relic effects are shifted 10 units left; the end point is 35 units above the start
			// with the same x.
			gameObject.transform.localPosition = new Vector3(position.x + ((type == EffectType.Relic) ? -10 : 0), position.y, 0);
			endPosition = new Vector3(position.x + ((type == EffectType.Relic) ? -10 : 0), position.y + 35, 0);
			
			switch (type) {
			case EffectType.Crystal: {
				EffectSprite.spriteId = EffectSprite.GetSpriteIdByName("Effect_Crystal");
				SetLabel("+" + value1.ToString());
				SetCrystalLabel(0);
				SetSkullLabel(skullText);
			} break;
			case EffectType.Gold: {
				EffectSprite.spriteId = EffectSprite.GetSpriteIdByName("Effect_Gold");
				SetLabel("+" + value1.ToString());
				SetCrystalLabel(0);
				SetSkullLabel(skullText);
			} break;
			case EffectType.Relic: {
				EffectSprite.spriteId = EffectSprite.GetSpriteIdByName("Effect_Relic");
				SetLabel("+" + value1.ToString());
				SetCrystalLabel(0);
				SetSkullLabel(skullText);
			} break;
			case EffectType.Skull: {
				EffectSprite.spriteId = EffectSprite.GetSpriteIdByName("Effect_Skull");
				// Skull shows a ratio, so value1 3 and value2 10 give "3/10", and it holds twice
				// as long before fading.
				SetLabel(value1.ToString() + "/" + value2.ToString());
				SetCrystalLabel(0);
				SetSkullLabel(skullText);
				
				fadeEffectWaitTime = 2.0f;
			} break;
			case EffectType.GoldAndCrystal: {
				EffectSprite.spriteId = EffectSprite.GetSpriteIdByName("Effect_Gold");
				SetLabel("+" + value1.ToString());
				// Only this case passes value2 to the crystal label, so value1 50 and value2 3
				// show "+50" beside "+3".
				SetCrystalLabel(value2);
				SetSkullLabel(skullText);
			} break;
			}
			
			gameObject.SetActive(true);
		}

		public void Hide() {
			gameObject.SetActive(false);
		}
		
		private void SetTransparencyColor() {
			// Text meshes are committed after each change so the new colour is rebuilt into the
			// mesh; sprites are only assigned.
			EffectText.color = transparencyColor;
			EffectText.Commit();
			
			EffectSprite.color = transparencyColor;
			
			CrystalText.color = transparencyColor;
			CrystalText.Commit();
			
			CrystalSprite.color = transparencyColor;
			
			SkullText.color = transparencyColor;
			SkullText.Commit();
		}
		
		private void SetLabel(string label) {
			EffectText.text = label;
			EffectText.Commit();
		}
		
		private void SetCrystalLabel(int crystal) {
			// Zero or negative counts hide both the crystal text and its sprite.
			if (crystal > 0) {
				CrystalText.text = "+" + crystal.ToString();
				CrystalText.Commit();
				
				CrystalText.gameObject.SetActive(true);
				CrystalSprite.gameObject.SetActive(true);
			}
			else {
				CrystalText.gameObject.SetActive(false);
				CrystalSprite.gameObject.SetActive(false);
			}
		}
		
		private void SetSkullLabel(string label) {
			// Null or empty text hides the skull label.
			if (label == null || label == string.Empty) {
				SkullText.gameObject.SetActive(false);
			}
			else {
				SkullText.text = label;
				SkullText.Commit();
				
				SkullText.gameObject.SetActive(true);
			}
		}
		
		/// <summary>
		/// Explicit values keep each member's integer fixed.
		/// </summary>
		public enum EffectType {
			Gold = 0,
			Crystal = 1,
			Skull = 2,
			Relic = 3,
			GoldAndCrystal = 4
		}
	}
}
