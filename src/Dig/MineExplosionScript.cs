/*
 * Sets up a one-shot area effect for a land mine, a freeze mine or a splash shot. Setup or
 * SetupSplash places this object under the effects parent, sizes its sphere trigger, fills a
 * ProjectileData with the damage or freeze time, and spawns a timed particle explosion.
 * OnTriggerEnter then applies that data to each enemy that enters the trigger, at most once per
 * enemy.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Dig
{
	public class MineExplosionScript : MonoBehaviour 
	{
		public GameObject DamageExplosionPrefab;
		public GameObject FreezeExplosionPrefab;
		
		private Common.ProjectileData projectileData = new Common.ProjectileData();
		
		/// <summary>
		/// Enemies this explosion has already hit, so one that triggers again is not hit twice.
		/// </summary>
		private List<EnemyScript> enemiesHit = new List<EnemyScript>();
		
		#region Built-in Methods

		void Start()
		{
		
		}
		
		void Update () 
		{
			
		}

		#endregion
		
		public void Setup(Common.Utils.MineType type, Transform effectsParent, Vector3 position)
		{
			float radius = 80;
			// Shortened by the game speed, e.g. a SpeedModifier of 2 gives 0.175 seconds.
			float duration = 0.35f / Common.Utils.gameState.SpeedModifier;
			
			// Keeps the given x and y but takes z from the effects parent, so the effect sits at
			// the parent's depth.
			Vector3 pos = new Vector3(position.x, position.y, effectsParent.position.z);
			
			transform.parent = effectsParent;
			transform.position = pos;
			
			GetComponent<SphereCollider>().radius = radius;
			
			if(type == Common.Utils.MineType.Damage)
			{
				projectileData.Setup(Common.Utils.playerState.GetDamageMineDamage(), 0, null, Vector3.zero, Common.Utils.ProjectileType.None);
				
				GameObject exp = (GameObject)Instantiate(DamageExplosionPrefab);
				ParticleSystem ps = exp.GetComponent<ParticleSystem>();
				// Particles are sized to the trigger's diameter plus 5, e.g. 165 for radius 80.
				ps.startSize = radius * 2 + 5;
				ps.startLifetime = duration;
				exp.transform.parent = effectsParent;
				exp.transform.position = pos;
				
				Destroy(exp, 0.5f / Common.Utils.gameState.SpeedModifier);
			}
			else if(type == Common.Utils.MineType.Freeze)
			{
				projectileData.Setup(0, 0, null, Vector3.zero, Common.Utils.ProjectileType.None);
				
				// Freeze mines deal no damage and carry only the freeze duration.
				projectileData.FreezeDuration = Common.Utils.playerState.GetFreezeMineDuration();
				
				GameObject exp = (GameObject)Instantiate(FreezeExplosionPrefab);
				ParticleSystem ps = exp.GetComponent<ParticleSystem>();
				ps.startSize = radius * 2 + 5;
				ps.startLifetime = duration;
				exp.transform.parent = effectsParent;
				exp.transform.position = pos;
				
				Destroy(exp, duration);
			}
		}
		
		public void SetupSplash(Transform effectsParent, Vector3 position, double damage)
		{
			// The radius grows with the player's modifier, e.g. a modifier of 0.5 gives 60.
			float radius = 40 * (1 + Common.Utils.playerState.GetSplashRadiusModifier());
			float duration = 0.35f / Common.Utils.gameState.SpeedModifier;
			
			Vector3 pos = new Vector3(position.x, position.y, effectsParent.position.z);
			
			transform.parent = effectsParent;
			transform.position = pos;
			
			GetComponent<SphereCollider>().radius = radius;
			
			projectileData.Setup(damage, 0, null, Vector3.zero, Common.Utils.ProjectileType.Splash);

			GameObject exp = (GameObject)Instantiate(DamageExplosionPrefab);
			ParticleSystem ps = exp.GetComponent<ParticleSystem>();
			ps.startSize = radius * 2 + 5;
			ps.startLifetime = duration;
			exp.transform.parent = effectsParent;
			exp.transform.position = pos;
			
			if(Common.Utils.playerState.PlaySounds)
			{
				exp.GetComponent<AudioSource>().Play();
			}

			// Unlike the mine effects, this delay is not scaled by game speed.
			Destroy(exp, 0.5f);
		}
		
		void OnTriggerEnter(Collider other)
		{
			if(other.gameObject.tag == "Enemy" && projectileData != null)
			{
				EnemyScript enemy = other.gameObject.GetComponent<EnemyScript>();
				
				if(!enemiesHit.Contains(enemy))
				{
					enemiesHit.Add(enemy);
					
					enemy.Hit(projectileData);
				}
			}			
		}
	}
}
