/*
 * A land or freeze mine on a dug tile. Activate places it and shows its type's sprite (Mine_Damage
 * or Mine_Freeze). The first enemy that walks into its trigger sets it off: an explosion made from
 * Prefab_MineExplosion (a MineExplosionScript with a trigger sphere) hits or freezes the enemies
 * around it, the mine turns Exploded and hides, and MineDetonated is raised. The tile keeps the
 * exploded mine, so it takes no new one.
 */
using System;
using UnityEngine;
using Dig.Common;

namespace Dig
{
	public class MineScript : MonoBehaviour
	{
		public GameObject Prefab_MineExplosion;

		public Utils.MineType CurrentType = Utils.MineType.None;

		public event MineDetonatedEventHandler MineDetonated;
		public delegate void MineDetonatedEventHandler(object sender, EventArgs e);

		private tk2dSprite MineSprite;
		private Transform EffectsParent;

		void Awake()
		{
			MineSprite = GetComponent<tk2dSprite>();
		}

		public void Activate(Utils.MineType type, Transform towerParent, Transform effectsParent, Vector3 position)
		{
			CurrentType = type;
			EffectsParent = effectsParent;

			transform.parent = towerParent;
			transform.localPosition = new Vector3(position.x, position.y, 0);

			MineSprite.spriteId = MineSprite.GetSpriteIdByName(type == Utils.MineType.Freeze ? "Mine_Freeze" : "Mine_Damage");
		}

		void OnTriggerEnter(Collider other)
		{
			if ((CurrentType == Utils.MineType.Damage || CurrentType == Utils.MineType.Freeze) && other.gameObject.tag == "Enemy")
			{
				Detonate();
			}
		}

		private void Detonate()
		{
			MineExplosionScript explosion = ((GameObject)Instantiate(Prefab_MineExplosion)).GetComponent<MineExplosionScript>();
			explosion.Setup(CurrentType, EffectsParent, transform.position);
			// The explosion hits what its trigger touches while it lasts, then goes.
			Destroy(explosion.gameObject, 0.5f / Utils.gameState.SpeedModifier);

			CurrentType = Utils.MineType.Exploded;
			gameObject.SetActive(false);

			if (MineDetonated != null)
			{
				MineDetonated(this, EventArgs.Empty);
			}
		}
	}
}
