/*
 * The pool of tower shots. Setup makes the shots from the projectile prefab under the projectile
 * parent, all idle (inactive); GetAvailableProjectile hands out an idle one, making one more when
 * all are in flight.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Dig
{
	public static class ProjectileManager
	{
		private static List<ProjectileScript> Projectiles = new List<ProjectileScript>();
		private static GameObject Prefab;
		private static Transform Parent;

		public static void Setup(GameObject prefab, Transform parent, int count)
		{
			Prefab = prefab;
			Parent = parent;
			Projectiles.Clear();

			for (int i = 0; i < count; i++)
			{
				Projectiles.Add(CreateProjectile());
			}
		}

		public static ProjectileScript GetAvailableProjectile()
		{
			for (int i = 0; i < Projectiles.Count; i++)
			{
				if (!Projectiles[i].IsActive())
				{
					return Projectiles[i];
				}
			}

			ProjectileScript projectile = CreateProjectile();
			Projectiles.Add(projectile);
			return projectile;
		}

		private static ProjectileScript CreateProjectile()
		{
			GameObject go = (GameObject)Object.Instantiate(Prefab);
			go.transform.parent = Parent;
			go.SetActive(false);
			return go.GetComponent<ProjectileScript>();
		}
	}
}
