/*
 * One pooled tower shot. Activate shows the sprite of the shot's type at the tower and sends it
 * off; each frame it flies toward its target at its speed times the game speed and turns to face
 * it. A shot of speed 0 (the lightning towers) arrives at once. On arrival it hits the target with
 * its data, or, for a fire bomb, sets off a splash explosion (Prefab_MineExplosion) where it lands
 * that hits every enemy around it; then it goes idle. A shot whose target died or got through goes
 * idle at once.
 */
using UnityEngine;
using Dig.Common;

namespace Dig
{
	public class ProjectileScript : MonoBehaviour
	{
		public GameObject Prefab_MineExplosion;

		private ProjectileData data = new ProjectileData();
		private tk2dSprite Sprite;
		private Transform EffectsParent;

		public ProjectileData Data { get { return data; } }

		void Awake()
		{
			Sprite = GetComponent<tk2dSprite>();
		}

		void Update()
		{
			if (Data.Target == null || !Data.Target.IsActive())
			{
				Deactivate();
				return;
			}

			Vector3 destination = new Vector3(Data.Target.Position.x, Data.Target.Position.y, Data.Position.z);
			Data.Position = Vector3.MoveTowards(Data.Position, destination, Data.Speed * Time.deltaTime * Utils.gameState.SpeedModifier);
			transform.localPosition = Data.Position;
			FaceTarget();

			if (Data.Position == destination)
			{
				Arrive();
			}
		}

		public void Activate()
		{
			gameObject.SetActive(true);

			transform.localPosition = Data.Position;
			Sprite.SetSprite(GetSpriteName(Data.Type));

			if (Data.Target == null || !Data.Target.IsActive())
			{
				Deactivate();
			}
			else if (Data.Speed <= 0)
			{
				Arrive();
			}
			else
			{
				FaceTarget();
			}
		}

		public void Deactivate()
		{
			gameObject.SetActive(false);
		}

		public bool IsActive()
		{
			return gameObject.activeSelf;
		}

		private void Arrive()
		{
			if (Data.Type == Utils.ProjectileType.Splash)
			{
				if (EffectsParent == null)
				{
					EffectsParent = GameObject.FindGameObjectWithTag("EffectsParent").transform;
				}

				MineExplosionScript explosion = ((GameObject)Instantiate(Prefab_MineExplosion)).GetComponent<MineExplosionScript>();
				explosion.SetupSplash(EffectsParent, transform.position, Data.Damage);
				Destroy(explosion.gameObject, 0.5f / Utils.gameState.SpeedModifier);
			}
			else
			{
				Data.Target.Hit(Data);
			}

			Deactivate();
		}

		private void FaceTarget()
		{
			float dx = Data.Target.Position.x - Data.Position.x;
			float dy = Data.Target.Position.y - Data.Position.y;
			transform.localEulerAngles = new Vector3(0, 0, Mathf.Atan2(dy, dx) * Mathf.Rad2Deg);
		}

		private static string GetSpriteName(Utils.ProjectileType type)
		{
			switch (type)
			{
				case Utils.ProjectileType.IceBolt:		return "Ice_Projectile";
				case Utils.ProjectileType.FrostBolt:	return "Frost_Projectile";
				case Utils.ProjectileType.LongBolt:		return "Long_Projectile";
				case Utils.ProjectileType.FireBall:		return "Fire_Projectile";
				case Utils.ProjectileType.Rapid:		return "Rapid_Projectile";
				case Utils.ProjectileType.Splash:		return "Splash_Projectile";
				case Utils.ProjectileType.Lightning:	return "Lightning_Projectile";
				case Utils.ProjectileType.Branching:	return "Branching_Projectile";
				case Utils.ProjectileType.Charging:		return "Charging_Projectile";
				default: return "Fire_Projectile";
			}
		}
	}
}
