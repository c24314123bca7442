/*
 * What one shot carries to its target: damage, flight speed (0 hits at once), the target enemy,
 * its current position, its type, and the effects it puts on the enemy (freeze, slow, critical).
 * Shots are pooled, so Setup clears every effect a previous shot left behind.
 */
using UnityEngine;

namespace Dig.Common
{
	public class ProjectileData
	{
		public double Damage;
		public float Speed;
		public EnemyScript Target;
		public Vector3 Position;
		public Utils.ProjectileType Type;
		public double FreezeDuration;
		public double SlowDown;
		public double SlowDownDuration;
		public bool Critical;

		public void Setup(double damage, float speed, EnemyScript target, Vector3 startPosition, Utils.ProjectileType projectileType)
		{
			Damage = damage;
			Speed = speed;
			Target = target;
			Position = startPosition;
			Type = projectileType;
			FreezeDuration = 0;
			SlowDown = 0;
			SlowDownDuration = 0;
			Critical = false;
		}

		public void SetSlowDown(double percentage, double duration)
		{
			SlowDown = percentage;
			SlowDownDuration = duration;
		}
	}
}
