/*
 * Holds one enemy's gameplay state: type and level, position and next destination along its path,
 * speed, health, rewards and status effects. Both position properties keep the given x and y and
 * force z to ZIndex. The constructor takes ZIndex from Utils.gameState when that exists.
 * GetSpriteName builds the sprite name from type and level.
 */
using UnityEngine;
using System;

namespace Dig.Common
{
	public class EnemyData
	{
		public Utils.EnemyType Type { get; set; }
		public int Level { get; set; }
		/// <summary>
		/// Applied to positions only as they are assigned, so changing it later leaves stored
		/// positions unchanged.
		/// </summary>
		public float ZIndex;
		
		private Vector3 _CurrentLocation;
		public Vector3 CurrentLocation
		{ 
			get
			{
				return _CurrentLocation;
			}
			set
			{
				// Example: with ZIndex -3, assigning (10, 20, 0) stores (10, 20, -3).
				_CurrentLocation = new Vector3(value.x, value.y, ZIndex);
			}
		}	
		
		private Vector3 _CurrentDestination;
		public Vector3 CurrentDestination
		{
			get
			{
				return _CurrentDestination;
			}
			set
			{
				_CurrentDestination = new Vector3(value.x, value.y, ZIndex);
			}
		}
		
		public int PathIndex;
		
		public double Speed;
		public float RotationSpeed;
		public double Health;
		public double MaxHealth;
		public int XPValue;
		public int GoldValue;
		
		public Vector3 RotateDestination = Vector3.zero;
		public Vector3 CurrentRotation = Vector3.zero;
		
		public double SlowDown;
		public double SlowDownDuration;
		public double FreezeDuration;
		public bool Ignited;
		
		public EnemyData()
		{
			// Without a game state, ZIndex stays 0.
			if (Utils.gameState != null)
			{
				ZIndex = Utils.gameState.GetEnemyZIndex();
			}
		}
		
		public string GetSpriteName()
		{
			string spriteName = string.Empty;
			
			// Example: a level 2 Fire enemy gives "E_Fire_2". A type not listed returns an empty
			// string.
			switch (Type)
			{
			  case Utils.EnemyType.Lightning:
				spriteName = "E_Lightning_" + Level;
				break;
			  case Utils.EnemyType.Grass:
				spriteName = "E_Grass_" + Level;
				break;
			  case Utils.EnemyType.Fire:
				spriteName = "E_Fire_" + Level;
				break;
			  case Utils.EnemyType.Water:
				spriteName = "E_Water_" + Level;
				break;
			  case Utils.EnemyType.Earth:
				spriteName = "E_Earth_" + Level;
				break;
			  case Utils.EnemyType.Ultimate:
				spriteName = "E_Ultimate_" + Level;
				break;
			}
			
			return spriteName;
		}
	}
}
