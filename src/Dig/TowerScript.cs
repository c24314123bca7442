using System;
using System.Collections.Generic;
using UnityEngine;
using static Dig.Common.Utils;
using Dig.Common;

namespace Dig
{
	public class TowerScript : MonoBehaviour
	{
		public GameObject Prefab_TextMesh;
		public TowerType Type;
		public int Level = 1;
		//XP is incremented when the tower fires or gets bonus XP, and never decremented
		public double XP;
		//XPRequirements are for when to display upgrade arrow, we override these values
		//when we pick an upgrade, in order to correctly make an upgrade arrow
		public double XPRequirement_PreviousLevel = -1;
		public double XPRequirement_NextLevel = -1;
		//The amount of XP gained per second for fires
		private double XPPerSecond = 7;
		private AudioSource audioSource;
		private double XPSkillBonus;

		//List of all enemies that could theoretically be fired at
		private List<EnemyScript> PotentialEnemies = new List<EnemyScript>();
		//List of all enemies that we are firing at
		//We re-calculate this every update
		private List<EnemyScript> TargetEnemies = new List<EnemyScript>();
		//Maximum amount of enemies that we can fire at
		private int MaxTargets = 1;

		//Amount of seconds before we are able to fire again
		private float CoolDownTime;
		//The counter for the above
		private float CoolDownCounter;
		//Counter for charging
		private float ChargeCooldownCounter;
		//We are at max charge when we can fire lightning off, and charge does X damage bonus to the lightning strike
		private float ChargeCooldown = 5f;
		//Half the height of the charge sprite
		private float ChargeSpriteHalfHeight = 15f;

		//Bonuses obtained from support towers
		private double BaseDamageSupportBonus;
		private double BaseXPSupportBonus;
		private double BaseRangeSupportBonus;
		//Amount of towers that are giving this tower bonuses
		//We don't remove the bonus until this is 0
		private int DamageSupportBonusCount;
		private int XPSupportBonusCount;
		private int RangeSupportBonusCount;

		//Base sprite and the effect sprites
		private tk2dSprite BaseSprite;
		private tk2dSprite EffectSprite1;
		//Second sprite for ones that rotate
		private tk2dSprite EffectSprite2;
		//Third sprite for electric towers
		private tk2dSprite EffectSprite3;
		//Sprite that pulses
		private tk2dSprite PulseSprite;
		//Sprite that flashes when you fire (bolt, rapid)
		private tk2dSprite FlashSprite;
		private tk2dSprite ChargeSprite;
		private tk2dSlicedSprite ChargeSpriteBackground;
		//Sprite that goes on top of the tower
		private tk2dSprite TopSprite;
		//Upgrade arrow that can be clicked on
		private BounceUpScript UpgradeArrow;

		//Turret stuff
		//Transform so we can rotate from the center
		private Transform TurretTransform;
		//Regular turret sprite
		private tk2dSprite TurretSprite;
		//Effect turret when we fire
		private tk2dSprite TurretSpriteEffect;

		//Range is based on the radius of this collider
		private SphereCollider RangeCollider;

		//Just for color stuff
		Color flashColor1 = new Color(1,1,1,0);
		Color flashColor2 = new Color(1,1,1,0);
		Color pulseColor = new Color(1,1,1,0);
		bool pulseUp = true;

		private System.Random random;

		#region Setting Stats
		//These stats are re-set whenever we activate or upgrade a tower
		private double damage; //Damage that it deals
		private float speed;//Speed at which it flies
		private float baseRange;//Range it has
		private ProjectileType projectileType;
		#endregion
	

		#region Getters
		public float ModifiedRange { get{ return (float)(baseRange*(1+CurrentRangeBonus)); } }
		public double CurrentDamageBonus{ get{ if(DamageSupportBonusCount>0){return BaseDamageSupportBonus;}return 0; } }
		public double CurrentRangeBonus{ get{ if(RangeSupportBonusCount>0){return BaseRangeSupportBonus;}return 0; } }
		public double CurrentXPBonus{ get{ if(XPSupportBonusCount>0){return BaseXPSupportBonus;}return 0; } }
		#endregion

		void Awake()
		{
			BaseSprite = GetComponent<tk2dSprite>();
			RangeCollider = GetComponent<SphereCollider>();
			EffectSprite1 = this.transform.FindChild("EffectSprite1").GetComponent<tk2dSprite>();
			EffectSprite2 = this.transform.FindChild("EffectSprite2").GetComponent<tk2dSprite>();
			EffectSprite3 = this.transform.FindChild("EffectSprite3").GetComponent<tk2dSprite>();
			PulseSprite = this.transform.FindChild("PulseSprite").GetComponent<tk2dSprite>();
			FlashSprite = this.transform.FindChild("FlashSprite").GetComponent<tk2dSprite>();
			ChargeSprite = this.transform.FindChild("ChargeSprite").GetComponent<tk2dSprite>();
			ChargeSpriteBackground = this.transform.FindChild("ChargeSpriteBackground").GetComponent<tk2dSlicedSprite>();
			TopSprite = this.transform.FindChild("TopSprite").GetComponent<tk2dSprite>();
			UpgradeArrow = this.transform.FindChild("UpgradeSprite").GetComponent<BounceUpScript>();
			TurretTransform = this.transform.FindChild("Turret");
			TurretSprite = this.TurretTransform.FindChild("TurretSprite").GetComponent<tk2dSprite>();
			TurretSpriteEffect = this.TurretTransform.FindChild("TurretSpriteEffect").GetComponent<tk2dSprite>();
			audioSource = GetComponent<AudioSource>();
		}
		
		void Start()
		{
			
		}
		
		void Update()
		{
			if( CoolDownCounter <= 0 && Type == TowerType.Charging && ChargeCooldownCounter < ChargeCooldown )
			{ 
				ChargeCooldownCounter += Time.deltaTime*gameState.SpeedModifier; 
				if(ChargeCooldownCounter >= ChargeCooldown )
				{
					ChargeCooldownCounter = ChargeCooldown; 
				}
			}

			if( CoolDownCounter > 0 ){ CoolDownCounter -= Time.deltaTime*gameState.SpeedModifier; }

			//If the cooldown is over and we have any enemies in the potential array, we want to shoot at them
			if( CoolDownCounter <= 0 && PotentialEnemies.Count > 0 )
			{
				//Some of the enemies may have died, so we need to remove them from current loop of enemies we can fire at
				//so the next section of the code can add more enemies
				for (int i = TargetEnemies.Count-1; i >= 0; i--)
				{
					if( !TargetEnemies[i].IsActive() ){ TargetEnemies.RemoveAt(i); }
				}

				//If we have more enemies around that we can fire at, continue so we can get a target
				//TargetEnemies.Count < MaxTargets is for lightning/branching towers to prevent more than 2/4 targets at once
				while( PotentialEnemies.Count > TargetEnemies.Count && TargetEnemies.Count < MaxTargets )
				{
					EnemyScript highestEnemy = null;//Enemy with highest progress
					float highestEnemyY = -1000000;
					float highestEnemyX = -1000000;
					for (int i = PotentialEnemies.Count-1; i >= 0; i--)
					{
						//Skip inactive enemies
						if( PotentialEnemies[i].IsActive() )
						{
							//Skip enemies we are already targeting
							if( !TargetEnemies.Contains(PotentialEnemies[i]) )
							{
								if(highestEnemyY == -1000000 || PotentialEnemies[i].Position.y > highestEnemyY )
								{
									highestEnemyY = PotentialEnemies[i].Position.y;
									highestEnemyX = PotentialEnemies[i].Position.x;
									highestEnemy = PotentialEnemies[i];
								}
								else if( PotentialEnemies[i].Position.y == highestEnemyY )
								{
									if(PotentialEnemies[i].Data.CurrentDestination.x > PotentialEnemies[i].Position.x)
									{
										if(PotentialEnemies[i].Position.x > highestEnemyX)
										{
											highestEnemyY = PotentialEnemies[i].Position.y;
											highestEnemyX = PotentialEnemies[i].Position.x;
											highestEnemy = PotentialEnemies[i];
											continue;
										}
									}
									if(PotentialEnemies[i].Data.CurrentDestination.x < PotentialEnemies[i].Position.x)
									{
										if(PotentialEnemies[i].Position.x < highestEnemyX)
										{
											highestEnemyY = PotentialEnemies[i].Position.y;
											highestEnemyX = PotentialEnemies[i].Position.x;
											highestEnemy = PotentialEnemies[i];
											continue;
										}
									}
								}
							}
						}
						else //If it's inactive, get rid of it! It's dead/disabled
						{
							PotentialEnemies.RemoveAt(i);
						}
					}

					//null can be returned if we have no enemies that we can shoot at currently
					if( highestEnemy != null )
					{
						TargetEnemies.Add(highestEnemy);
					}
					else{ break; }
				}

				//If we have found targets, fire!
				if(TargetEnemies.Count > 0)
				{
					//Re-set cooldown counter - we will check for this above, next frames
					CoolDownCounter = CoolDownTime;

					//Increment XP every time we fire
					IncrementXP();

					if(playerState.PlaySounds)
					{
						audioSource.pitch = (float)(gameState.random.Next(0,21)*0.01) + 0.9f;
						audioSource.Play();
					}
					
					for( int i = 0; i < TargetEnemies.Count; i++ )
					{
						//Set flash color to opaque so it fades out, if it has that effect, it won't matter if we don't have
						//the flash sprite
						flashColor1.a = 1;
						flashColor2.a = 1;
						
						ProjectileScript projectile = ProjectileManager.GetAvailableProjectile();
						
						//Set bullet values
						projectile.Data.Setup( damage*(1+CurrentDamageBonus), speed, TargetEnemies[i], this.transform.localPosition, projectileType );
						if(Type == TowerType.IceBolt || Type == TowerType.FrostBolt || Type == TowerType.LongBolt)
						{
							if( random.NextDouble() < playerState.GetFreezeChance() )
							{
								projectile.Data.FreezeDuration = 2.5f;
							}
						}
						
						if(Type == TowerType.Lightning || Type == TowerType.Charging || Type == TowerType.Branching)
						{
							if( random.NextDouble() < playerState.GetCriticalStrikeChance() )
							{
								projectile.Data.Critical = true;
							}
						}

						if(Type == TowerType.FrostBolt)
						{
							projectile.Data.SetSlowDown(playerState.GetFrostSlowPercentage(), 2f); 
						}
						else if(Type == TowerType.Charging)
						{
							projectile.Data.Damage += damage*GetChargingDamage();
							ChargeCooldownCounter = 0;
						}
						projectile.Activate();
					}
				}
			}

			UpdateEffects();
		}

		public double GetChargingDamage()
		{
			return (playerState.GetMaxOvercharge() * (ChargeCooldownCounter / ChargeCooldown));
		}

		#region Initialization related things
		private void SetBasicStats()
		{
			damage = GetTowerDamage(Type, Level);
			speed = GetTowerSpeed(Type, Level);
			baseRange = GetTowerRange(Type, Level);
			projectileType = GetProjectileType(Type);
			CoolDownTime = GetTowerCooldown(Type, Level);

			RangeCollider.radius = ModifiedRange;

			//Bonus tower stats
			if(Type == TowerType.Lightning) { MaxTargets = 2; }
			else if(Type == TowerType.Branching) { MaxTargets = 4; }
			else{ MaxTargets = 1; }

			//Reset Charge cooldown
			if(Type == TowerType.Charging) {
				ChargeCooldownCounter = 0;
				ChargeSprite.transform.localScale = new Vector3(1,0,1);
				//If we upgraded from lightning before, we can only have 1 target
				if(TargetEnemies.Count > 1)
				{
					TargetEnemies.RemoveAt(1);
				}
			}
		}

		public void ActivateForHelpMenu(TowerType type, int level)
		{
			this.Type = type;
			this.Level = level;
			
			UpdateSprites();
			
			UpgradeArrow.Deactivate();
			
			random = new System.Random();
		}

		public void Activate(TowerType type, GroundTileScript gts, Transform parent)
		{
			this.Type = type;
			this.Level = 1;
			SetLevelUpRequirements();
    		SetBasicStats();
			
			this.random = gameState.random;

			this.transform.parent = parent;
			this.transform.localPosition = new Vector3(gts.Position.x, gts.Position.y, 0);

			gts.CurrentTower = this;
			
			BaseDamageSupportBonus = playerState.GetSupportDamageBonus();
			BaseXPSupportBonus = playerState.GetSupportXPBonus();
			BaseRangeSupportBonus = playerState.GetSupportRangeBonus();

			if(Type == TowerType.IceBolt || Type == TowerType.LongBolt || Type == TowerType.FrostBolt)
			{
				audioSource.clip = Resources.Load("Ice") as AudioClip;
				audioSource.volume = 0.6f;
				XPSkillBonus = playerState.GetIceXPModifier();
			}
			else if(Type == TowerType.Fire || Type == TowerType.Splash || Type == TowerType.Rapid)
			{
				audioSource.clip = Resources.Load("Fire") as AudioClip;
				audioSource.volume = 0.4f;
				XPSkillBonus = playerState.GetFireXPModifier();
			}
			else if(Type == TowerType.Lightning  || Type == TowerType.Charging || Type == TowerType.Branching)
			{
				audioSource.clip = Resources.Load("Lightning") as AudioClip;
				audioSource.volume = 0.5f;
				XPSkillBonus = playerState.GetLightningXPModifier();
			}

			PotentialEnemies.Clear();
			TargetEnemies.Clear();
			CoolDownCounter = 0;

			this.UpdateSprites();
		}
		
		public void Deactivate()
		{
			Destroy(this.gameObject);
		}
		
		public bool IsActive()
		{
			return this.gameObject.activeSelf;
		}
		#endregion

		#region Upgrade
		public void Upgrade(TowerType newType, int newLevel)
		{
			Type = newType;
			Level = newLevel;
			SetLevelUpRequirements();
			SetBasicStats();
			
			this.UpdateSprites();
			
			CheckForLevelUp();

			if(Type == TowerType.Charging)
			{
				audioSource.clip = Resources.Load("Charging") as AudioClip;
				audioSource.volume = 0.5f;
			}
		}
		#endregion

		#region XP
		//Incrementing/decreasing XP is always done in terms of doubles
		public void IncrementXP()
		{
			double xpToIncrement = (CoolDownTime*XPPerSecond);

			//Some tower types get slightly more XP per shot, to balance them against the others
			if( Type == TowerType.Fire || Type == TowerType.Rapid )
			{
				xpToIncrement*=1.02;
			}
			else if( Type == TowerType.Lightning || Type == TowerType.Branching)
			{
				xpToIncrement*=1.04;
			}
			
			//Base xp plus skill and support bonuses
			XP += xpToIncrement + (xpToIncrement*(XPSkillBonus+CurrentXPBonus));

			//Because we may surpass a "checkpoint"
			CheckForLevelUp();
		}

		//Gives XP and shows it as floating text
		public void GiveBonusXP(double xp)
		{
			XP += xp;
			TextFadeUpScript textObject = ((GameObject)Instantiate(Prefab_TextMesh)).GetComponent<TextFadeUpScript>();
			textObject.Setup(this.transform, new Vector3(0,0,-5), "+"+xp+" XP ");
		
			CheckForLevelUp();
		}
		
		public void CheckForLevelUp()
		{
			if( XPRequirement_NextLevel != -1 && XP >= XPRequirement_NextLevel && !UpgradeArrow.IsActive() )
			{
				UpgradeArrow.Activate();
			}
		}
		
		public void SetLevelUpRequirements()
		{
			GetXPLevelRequirement(Type, Level, out XPRequirement_PreviousLevel, out XPRequirement_NextLevel);
			UpgradeArrow.Deactivate();
		}
		#endregion

		#region Support Bonus towers
		public void SetSupportBonus(SupportType type)
		{
			switch(type)
			{
			case SupportType.Damage:
				DamageSupportBonusCount++;
				break;
			case SupportType.XP:
				XPSupportBonusCount++;
				break;
			case SupportType.Range:
				RangeSupportBonusCount++;	
				RangeCollider.radius = ModifiedRange;
				break;
			}
		}
		
		public void RemoveSupportBonus(SupportType type)
		{
			switch(type)
			{
			case SupportType.Damage:
				DamageSupportBonusCount--;
				break;
			case SupportType.XP:
				XPSupportBonusCount--;
				break;
			case SupportType.Range:
				RangeSupportBonusCount--;
				RangeCollider.radius = ModifiedRange;
				break;
			}
		}
		#endregion
	
		#region Sprite/Effect Updates when firing
		#region Initialization
		void UpdateSprites()
		{
			ChargeSpriteBackground.gameObject.SetActive(false);
			if(Type == TowerType.IceBolt)
			{
				SetSprite(BaseSprite, "Ice_Base_"+(Level-1));
				SetSprite(ChargeSprite, null);
				SetSprite(EffectSprite1, null);
				SetSprite(EffectSprite2, null);
				SetSprite(EffectSprite3, null);
				SetSprite(PulseSprite, null);
				SetSprite(FlashSprite, "Ice_FlashEffect");
				SetSprite(TopSprite, "Ice_Top");
				SetSprite(TurretSprite, null);
				SetSprite(TurretSpriteEffect, null);
				
				flashColor1 = new Color(1,1,1,0);
				FlashSprite.color = flashColor1;
			}
			else if(Type == TowerType.FrostBolt)
			{
				SetSprite(BaseSprite, "Frost_Base_"+(Level-1));
				SetSprite(ChargeSprite, null);
				SetSprite(EffectSprite1, "Frost_RotateEffect1");
				SetSprite(EffectSprite2, "Frost_RotateEffect2");
				SetSprite(EffectSprite3, null);
				SetSprite(PulseSprite, null);
				SetSprite(FlashSprite, "Frost_FlashEffect");
				SetSprite(TopSprite, "Frost_Top");
				SetSprite(TurretSprite, null);
				SetSprite(TurretSpriteEffect, null);

				flashColor1 = new Color(1,1,1,0);
				FlashSprite.color = flashColor1;
			}
			else if(Type == TowerType.LongBolt)
			{
				SetSprite(BaseSprite, "Long_Base_"+(Level-1));
				SetSprite(ChargeSprite, null);
				SetSprite(EffectSprite1, null);
				SetSprite(EffectSprite2, null);
				SetSprite(EffectSprite3, null);
				SetSprite(PulseSprite, null);
				SetSprite(FlashSprite, "Long_FlashEffect");
				SetSprite(TopSprite, "Long_Top");
				SetSprite(TurretSprite, "Long_Turret");
				SetSprite(TurretSpriteEffect, "Long_Turret_FlashEffect");
				
				TurretTransform.localEulerAngles = new Vector3(0,0,270);
				flashColor1 = new Color(1,1,1,0);
				FlashSprite.color = flashColor1;
				flashColor2 = new Color(1,1,1,0);
				TurretSpriteEffect.color = flashColor2;
			}
			else if(Type == TowerType.Fire)
			{
				SetSprite(BaseSprite, "Fire_Base_"+(Level-1));
				SetSprite(ChargeSprite, null);
				SetSprite(EffectSprite1, "Fire_RotateEffect");
				SetSprite(EffectSprite2, "Fire_RotateEffect");
				SetSprite(EffectSprite3, null);
				SetSprite(PulseSprite, null);
				SetSprite(FlashSprite, "Fire_FlashEffect");
				SetSprite(TopSprite, null);
				SetSprite(TurretSprite, null);
				SetSprite(TurretSpriteEffect, null);
				
				flashColor1 = new Color(1,1,1,0);
				FlashSprite.color = flashColor1;
			}
			else if(Type == TowerType.Rapid)
			{
				SetSprite(BaseSprite, "Rapid_Base_"+(Level-1));
				SetSprite(ChargeSprite, null);
				SetSprite(EffectSprite1, null);
				SetSprite(EffectSprite2, null);
				SetSprite(EffectSprite3, null);
				SetSprite(PulseSprite, "Rapid_PulseEffect");
				SetSprite(FlashSprite, "Rapid_FlashEffect");
				SetSprite(TopSprite, null);
				SetSprite(TurretSprite, null);
				SetSprite(TurretSpriteEffect, null);

				flashColor1 = new Color(1,1,1,0);
				FlashSprite.color = flashColor1;

				pulseColor = new Color(1,1,1,0);
				PulseSprite.color = pulseColor;
				pulseUp = true;
			}
			else if(Type == TowerType.Splash)
			{
				SetSprite(BaseSprite, "Splash_Base_"+(Level-1));
				SetSprite(ChargeSprite, null);
				SetSprite(EffectSprite1, null);
				SetSprite(EffectSprite2, null);
				SetSprite(EffectSprite3, null);
				SetSprite(PulseSprite, null);
				SetSprite(FlashSprite, "Splash_FlashEffect");
				SetSprite(TopSprite, "Splash_Top");
				SetSprite(TurretSprite, "Splash_Turret");
				SetSprite(TurretSpriteEffect, "Splash_Turret_FlashEffect");
				
				TurretTransform.localEulerAngles = new Vector3(0,0,270);
				flashColor1 = new Color(1,1,1,0);
				FlashSprite.color = flashColor1;
				flashColor2 = new Color(1,1,1,0);
				TurretSpriteEffect.color = flashColor2;
			}
			else if(Type == TowerType.Lightning)
			{
				SetSprite(BaseSprite, "Lightning_Base_"+(Level-1));
				SetSprite(ChargeSprite, null);
				SetSprite(EffectSprite1, "Lightning_Effect1");
				SetSprite(EffectSprite2, "Lightning_Effect2");
				SetSprite(EffectSprite3, "Lightning_Effect3");
				SetSprite(PulseSprite, null);
				SetSprite(FlashSprite, "Lightning_FlashEffect");
				SetSprite(TopSprite, null);
				SetSprite(TurretSprite, null);
				SetSprite(TurretSpriteEffect, null);
				
				flashColor1 = new Color(1,1,1,0);
				FlashSprite.color = flashColor1;

				pulseColor = new Color(1,1,1,1);
				EffectSprite1.color = pulseColor;
				EffectSprite2.color = new Color(1,1,1,0);
				EffectSprite3.color = new Color(1,1,1,0);
			}
			else if(Type == TowerType.Branching)
			{
				SetSprite(BaseSprite, "Branching_Base_"+(Level-1));
				SetSprite(ChargeSprite, null);
				SetSprite(EffectSprite1, "Lightning_Effect1");
				SetSprite(EffectSprite2, "Lightning_Effect2");
				SetSprite(EffectSprite3, "Lightning_Effect3");
				SetSprite(PulseSprite, null);
				SetSprite(FlashSprite, "Lightning_FlashEffect");
				SetSprite(TopSprite, null);
				SetSprite(TurretSprite, null);
				SetSprite(TurretSpriteEffect, null);
				
				flashColor1 = new Color(1,1,1,0);
				FlashSprite.color = flashColor1;

				pulseColor = new Color(1,1,1,1);
				EffectSprite1.color = pulseColor;
				EffectSprite2.color = new Color(1,1,1,0);
				EffectSprite3.color = new Color(1,1,1,0);
			}
			else if(Type == TowerType.Charging)
			{
				SetSprite(BaseSprite, "Charging_Base_"+(Level-1));
				SetSprite(ChargeSprite, "Charging_FillEffect");
				SetSprite(EffectSprite1, "Charging_Effect1");
				SetSprite(EffectSprite2, "Charging_Effect2");
				SetSprite(EffectSprite3, null);
				SetSprite(PulseSprite, null);
				SetSprite(FlashSprite, "Charging_FlashEffect");
				SetSprite(TopSprite, null);
				SetSprite(TurretSprite, null);
				SetSprite(TurretSpriteEffect, null);

				ChargeSpriteBackground.gameObject.SetActive(true);
				
				flashColor1 = new Color(1,1,1,0);
				FlashSprite.color = flashColor1;
				
				pulseColor = new Color(1,1,1,1);
				EffectSprite1.color = pulseColor;
				EffectSprite2.color = new Color(1,1,1,0);
			}
		}
		
		private void SetSprite(tk2dSprite sprite, string spriteName)
		{
			if(spriteName != null && spriteName != string.Empty)
			{
				sprite.spriteId = sprite.GetSpriteIdByName(spriteName);
				sprite.gameObject.SetActive(true);
			}
			else{ sprite.gameObject.SetActive(false);}
		}
		#endregion

		#region In-Game Updates

		private void UpdateEffects()
		{
			//Updating flashing when we fire, works for all kinds
			if(flashColor1.a > 0)
			{
				flashColor1.a -= Time.deltaTime*(Type==TowerType.Rapid ? 6 : 3);
				FlashSprite.color = flashColor1;
			}
			
			//Updating rotating stuff
			if(Type == TowerType.Fire || Type == TowerType.FrostBolt)
			{
				EffectSprite1.transform.Rotate(0,0,Time.deltaTime*70);
				EffectSprite2.transform.Rotate(0,0,Time.deltaTime*-70);
			}
			//Rapid just pulsates
			else if(Type == TowerType.Rapid)
			{
				if(pulseUp)
				{
					pulseColor.a += Time.deltaTime*0.66f;
					if(pulseColor.a >= 1)
					{
						pulseColor.a = 1;
						pulseUp = false;
					}
				}
				else
				{
					pulseColor.a -= Time.deltaTime*0.66f;
					if(pulseColor.a <= 0.15f)
					{
						pulseColor.a = 0.15f;
						pulseUp = true;
					}
				}
				PulseSprite.color = pulseColor;
			}
			//Long-type bolt towers/splash tower turning the thing
			else if(Type == TowerType.LongBolt || Type == TowerType.Splash)
			{
				if(TargetEnemies.Count > 0)
				{
					float dx = TargetEnemies[0].transform.localPosition.x-this.transform.localPosition.x; 
					float dy =  TargetEnemies[0].transform.localPosition.y-this.transform.localPosition.y;
					float angle = Mathf.Atan2(dy,dx)*Mathf.Rad2Deg;
					TurretTransform.localEulerAngles = new Vector3(0,0,angle);
				}
				if(flashColor2.a > 0)
				{
					flashColor2.a -= Time.deltaTime*1.2f;
					TurretSpriteEffect.color = flashColor2;
				}
			}
			//Generic electric thing - flashing
			else if(Type == TowerType.Lightning || Type == TowerType.Branching)
			{
				pulseColor.a -= Time.deltaTime;
				
				if(EffectSprite1.color.a > 0.2f)
				{
					if(pulseColor.a <= 0.2f)
					{
						pulseColor.a = 1;
						EffectSprite1.color = new Color(1,1,1,0);
						EffectSprite2.color = pulseColor;
						EffectSprite2.transform.localEulerAngles = new Vector3(0,0,random.Next(1, 359));
					}
					else{ EffectSprite1.color = pulseColor; }
				}
				else if(EffectSprite2.color.a > 0.2f)
				{
					if(pulseColor.a <= 0.2f)
					{
						pulseColor.a = 1;
						EffectSprite2.color = new Color(1,1,1,0);
						EffectSprite3.color = pulseColor;
						EffectSprite3.transform.localEulerAngles = new Vector3(0,0,random.Next(1, 359));
					}
					else{ EffectSprite2.color = pulseColor; }
				}
				else
				{
					if(pulseColor.a <= 0.2f)
					{
						pulseColor.a = 1;
						EffectSprite3.color = new Color(1,1,1,0);
						EffectSprite1.color = pulseColor;
						EffectSprite1.transform.localEulerAngles = new Vector3(0,0,random.Next(1, 359));
					}
					else{ EffectSprite3.color = pulseColor; }
				}
			}
			//Charging
			else if(Type == TowerType.Charging)
			{
				pulseColor.a -= Time.deltaTime;
				
				if(EffectSprite1.color.a > 0.2f)
				{
					if(pulseColor.a <= 0.2f)
					{
						pulseColor.a = 1;
						EffectSprite1.color = new Color(1,1,1,0);
						EffectSprite2.color = pulseColor;
						EffectSprite2.transform.localEulerAngles = new Vector3(0,0,random.Next(1, 359));
					}
					else{ EffectSprite1.color = pulseColor; }
				}
				else
				{
					if(pulseColor.a <= 0.2f)
					{
						pulseColor.a = 1;
						EffectSprite2.color = new Color(1,1,1,0);
						EffectSprite1.color = pulseColor;
						EffectSprite1.transform.localEulerAngles = new Vector3(0,0,random.Next(1, 359));
					}
					else{ EffectSprite2.color = pulseColor; }
				}

				ChargeSprite.transform.localScale = new Vector3(1,ChargeCooldownCounter/ChargeCooldown,1);
				ChargeSprite.transform.localPosition = new Vector3(0,-ChargeSpriteHalfHeight+(ChargeSpriteHalfHeight*(ChargeCooldownCounter/ChargeCooldown)),ChargeSprite.transform.localPosition.z);
			}
		}
		#endregion
		#endregion

		#region Trigger enter/exit
		void OnTriggerEnter(Collider other)
		{
			if( IsActive() && other.gameObject.tag == "Enemy")
			{
				EnemyScript enemy = other.gameObject.GetComponent<EnemyScript>();
				if( !PotentialEnemies.Contains(enemy) )
				{
					PotentialEnemies.Add( enemy );
				}
			}
		}
		
		void OnTriggerExit(Collider other)
		{
			if( IsActive()  && other.gameObject.tag == "Enemy" )
			{
				EnemyScript enemy = other.gameObject.GetComponent<EnemyScript>();
				TargetEnemies.Remove(enemy);
				PotentialEnemies.Remove(enemy);
			}
		}
		#endregion
	}
}
