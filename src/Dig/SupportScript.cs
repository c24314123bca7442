/*
 * A support tower on a ground tile. Activate places it on the tile, marks the tile as holding it
 * and shows its type's sprite (Support_Damage, Support_Range, Support_XP). Four child sprites,
 * NorthBridge, EastBridge, SouthBridge and WestBridge, are the bridges to a tower beside it; they
 * start hidden and MainGame shows or hides each one as towers come and go.
 */
using UnityEngine;
using Dig.Common;

namespace Dig
{
	public class SupportScript : MonoBehaviour
	{
		public Utils.SupportType Type;

		private tk2dSprite BaseSprite;
		private GameObject NorthBridge;
		private GameObject EastBridge;
		private GameObject SouthBridge;
		private GameObject WestBridge;

		void Awake()
		{
			BaseSprite = GetComponent<tk2dSprite>();
			NorthBridge = transform.Find("NorthBridge").gameObject;
			EastBridge = transform.Find("EastBridge").gameObject;
			SouthBridge = transform.Find("SouthBridge").gameObject;
			WestBridge = transform.Find("WestBridge").gameObject;
		}

		public void Activate(Utils.SupportType type, GroundTileScript gts, Transform parent)
		{
			Type = type;

			transform.parent = parent;
			transform.localPosition = new Vector3(gts.Position.x, gts.Position.y, 0);

			gts.CurrentSupport = this;

			BaseSprite.spriteId = BaseSprite.GetSpriteIdByName("Support_" + Utils.GetTowerSupportName(type));

			NorthBridge.SetActive(false);
			EastBridge.SetActive(false);
			SouthBridge.SetActive(false);
			WestBridge.SetActive(false);
		}

		public bool IsActive()
		{
			return gameObject.activeSelf;
		}

		public void SetNorthAttached(bool attached)
		{
			NorthBridge.SetActive(attached);
		}

		public void SetEastAttached(bool attached)
		{
			EastBridge.SetActive(attached);
		}

		public void SetSouthAttached(bool attached)
		{
			SouthBridge.SetActive(attached);
		}

		public void SetWestAttached(bool attached)
		{
			WestBridge.SetActive(attached);
		}
	}
}
