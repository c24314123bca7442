/*
 * Drives one enemy on screen from its EnemyData. Each frame, Update counts down the slow and
 * freeze timers, moves the enemy along the shared path toward lower path indices, and eases its
 * sprite toward the current heading. Activate binds a data object and resets the visuals. Hit
 * applies projectile damage and status effects. On death, or on passing the last path point, the
 * object raises EnemyKilled or EnemyEscaped and deactivates, so it can be activated again with new
 * data. Game speed scales both movement and effect timers.
 */
using Dig.Common;
using UnityEngine;

namespace Dig
{
    public class EnemyScript : MonoBehaviour
    {
        public GameObject Prefab_EnemyKillEffect_Earth;
        public GameObject Prefab_EnemyKillEffect_Fire;
        public GameObject Prefab_EnemyKillEffect_Grass;
        public GameObject Prefab_EnemyKillEffect_Lightning;
        public GameObject Prefab_EnemyKillEffect_Ultimate;
        public GameObject Prefab_EnemyKillEffect_Water;
        public GameObject Prefab_EnemyKillEffect_GotThrough;

        public EnemyData Data;
        private tk2dSprite EnemySprite;
        private tk2dSprite IgniteSprite;
        private tk2dSprite FreezeSprite;
        private tk2dSlicedSprite HealthBar;
        private GrowInScript growScript;
        /// <summary>
        /// Health bar width at full health; UpdateHealthBar scales it by the remaining health
        /// fraction.
        /// </summary>
        private double FullHealthBarWidth = 16f;
        private object thisLock = new System.Object();

        public event EnemyKilledEventHandler EnemyKilled;
        public event EnemyEscapedEventHandler EnemyEscaped;

        public delegate void EnemyKilledEventHandler(object sender, EnemyKilledEventArgs e);
        public delegate void EnemyEscapedEventHandler(object sender, EnemyEscapedEventArgs e);

        public Vector3 Position
        {
            get
            {
                return transform.localPosition;
            }
        }

        // Use this for initialization
        private void Awake()
        {
            EnemySprite = transform.FindChild("EnemySprite").gameObject.GetComponent<tk2dSprite>();
            IgniteSprite = transform.FindChild("IgniteSprite").gameObject.GetComponent<tk2dSprite>();
            FreezeSprite = transform.FindChild("FreezeSprite").gameObject.GetComponent<tk2dSprite>();
            HealthBar = transform.FindChild("HealthBar").gameObject.GetComponent<tk2dSlicedSprite>();
            growScript = this.GetComponent<GrowInScript>();
        }

        private void Start()
        {
        }

        // Update is called once per frame
        private void Update()
        {
            // Data stays null until Activate, so an instance that was never activated does
            // nothing.
            if (Data != null)
            {
                UpdateEffects();

                // Step length is speed times frame time; it is zero while frozen, otherwise cut by
                // the slow factor, then scaled by game speed. E.g. speed 40, 0.02 s, slow 0.25 and
                // modifier 2 give 40*0.02*0.75*2 = 1.2.
                double movespdt = Time.deltaTime * Data.Speed;

                if (Data.FreezeDuration > 0)
                {
                    movespdt = 0;
                }
                else if (Data.SlowDown > 0)
                {
                    movespdt = movespdt * (1 - Data.SlowDown);
                }

                movespdt = movespdt * Utils.gameState.SpeedModifier;

                Move((float)movespdt);

                transform.localPosition = Data.CurrentLocation;

                // Rotation eases toward the target at RotationSpeed per second instead of
                // snapping.
                Data.CurrentRotation = Vector3.MoveTowards(Data.CurrentRotation, Data.RotateDestination, Time.deltaTime * Data.RotationSpeed);
                EnemySprite.transform.localEulerAngles = Data.CurrentRotation;
            }
        }

        public void Activate(EnemyData data)
        {
            Data = data;

            EnemySprite.spriteId = EnemySprite.GetSpriteIdByName(data.GetSpriteName());
            transform.localPosition = Data.CurrentLocation;

            // The heading target is computed, then copied into the current rotation below, so a
            // fresh enemy starts already facing its way instead of turning in.
            SetRotationDirection();

            Data.CurrentRotation = Data.RotateDestination;

            EnemySprite.transform.localEulerAngles = Data.RotateDestination;

            gameObject.SetActive(true);

            UpdateHealthBar();

            IgniteSprite.gameObject.SetActive(false);
            FreezeSprite.gameObject.SetActive(false);

            growScript.GrowIn();
        }

        public void Deactivate()
        {
            gameObject.SetActive(false);
        }

        public bool IsActive()
        {
            return gameObject.activeSelf;
        }

        private void Move(float distance)
        {
            float d = Vector3.Distance(Data.CurrentLocation, Data.CurrentDestination);

            if (d < 0)
            {
                d = d * -1;
            }

            // A step shorter than the gap to the waypoint just advances the enemy. Otherwise the
            // leftover carries onto the next segment: e.g. a step of 5 with 3 left moves 2 along
            // the next leg. Only one waypoint is crossed per frame, and MoveTowards stops at it,
            // so any leftover beyond the next point is dropped.
            if (distance < d)
            {
                Data.CurrentLocation = Vector3.MoveTowards(Data.CurrentLocation, Data.CurrentDestination, distance);
            }
            else
            {
                distance = distance - d;

                // PathIndex counts down, and reaching the point at index 0 means the enemy got
                // through.
                if (Data.PathIndex <= 0)
                {
                    if (EnemyEscaped != null)
                    {
                        EnemyEscaped(this, new EnemyEscapedEventArgs());
                        ShowGotThroughEffect();
                    }

                    Deactivate();
                }
                else
                {
                    Data.PathIndex--;

                    Data.CurrentLocation = Data.CurrentDestination;
                    Data.CurrentDestination = Utils.gameState.Path[Data.PathIndex].Position;

                    Data.CurrentLocation = Vector3.MoveTowards(Data.CurrentLocation, Data.CurrentDestination, distance);

                    SetRotationDirection();
                }
            }
        }

        private void SetRotationDirection()
        {
            // Headings are -90 for moving right, 90 for left, 180 for falling y, and otherwise 0.
            // The 0 case keeps 360 when the last target was above 180, so the eased rotation does
            // not swing back through the whole circle.
            bool sp = Data.RotateDestination.z > 180;

            if (Data.CurrentLocation.x < Data.CurrentDestination.x)
                Data.RotateDestination = new Vector3(0, 0, -90);
            else if (Data.CurrentLocation.x > Data.CurrentDestination.x)
                Data.RotateDestination = new Vector3(0, 0, 90);
            else if (Data.CurrentLocation.y > Data.CurrentDestination.y)
                Data.RotateDestination = new Vector3(0, 0, 180);
            else
                Data.RotateDestination = new Vector3(0, 0, sp ? 360 : 0);
        }

        private void UpdateEffects()
        {
            // Effect timers run on game time scaled by speed, so doubling speed halves how long
            // slows and freezes last in real seconds.
            float delta = Time.deltaTime * Utils.gameState.SpeedModifier;

            // When the slow timer runs out it is clamped at 0, and the slow factor and the blue
            // tint from SetEffects are cleared with it.
            Data.SlowDownDuration -= delta;

            if (Data.SlowDownDuration <= 0)
            {
                Data.SlowDownDuration = 0;
                Data.SlowDown = 0;
                EnemySprite.color = new Color(1f, 1f, 1f, 1f);
            }

            if (Data.FreezeDuration > 0)
            {
                Data.FreezeDuration -= delta;

                if (Data.FreezeDuration <= 0)
                {
                    Data.FreezeDuration = 0;
                    FreezeSprite.gameObject.SetActive(false);
                }
            }
        }

        public void Hit(ProjectileData pd)
        {
            lock (thisLock)
            {
                // Once a hit drops health to 0 or below, later hits do nothing, so a kill is
                // reported and rewarded only once.
                if (Data.Health > 0)
                {
                    // Criticals deal 1.5 times damage, and ignition adds 10 percent on top; e.g. a
                    // damage-20 critical on an ignited enemy gives 30 + 3 = 33.
                    double dmg = pd.Critical ? pd.Damage * 1.5 : pd.Damage;

                    if (Data.Ignited)
                    {
                        dmg += dmg * 0.1;
                    }

                    Data.Health -= dmg;

                    if (Data.Health <= 0)
                    {
                        EnemyKilled(this, new EnemyKilledEventArgs(Data.XPValue, Data.GoldValue));
                        ShowDeathEffect();
                        Deactivate();
                    }
                    else
                    {
                        UpdateHealthBar();
                        // Status effects are applied only to survivors; a killing hit skips them.
                        SetEffects(pd);
                    }
                }
            }
        }

        private void UpdateHealthBar()
        {
            // E.g. 30 of 120 health gives a bar 4 units wide out of 16.
            HealthBar.dimensions = new Vector2((float)(Data.Health / Data.MaxHealth * FullHealthBarWidth), HealthBar.dimensions.y);
        }

        public void SetEffects(ProjectileData pd)
        {
            // A new slow factor always replaces the old one, but the duration only ever grows, and
            // the tint is set only when it does.
            if (pd.SlowDown > 0)
            {
                Data.SlowDown = pd.SlowDown;

                if (Data.SlowDownDuration < pd.SlowDownDuration)
                {
                    Data.SlowDownDuration = pd.SlowDownDuration;
                    EnemySprite.color = new Color(0.7f, 0.9f, 1f, 1f);
                }
            }

            if (pd.FreezeDuration > 0)
            {
                // A freeze can only lengthen the current freeze, never shorten it.
                if (pd.FreezeDuration > Data.FreezeDuration)
                {
                    FreezeSprite.gameObject.SetActive(true);
                    Data.FreezeDuration = pd.FreezeDuration;
                }
            }

            if (!Data.Ignited)
            {
                // Only fireball, rapid and splash shots can ignite, at the chance from the player
                // state; nothing in this class clears Ignited.
                if (pd.Type == Utils.ProjectileType.FireBall || pd.Type == Utils.ProjectileType.Rapid || pd.Type == Utils.ProjectileType.Splash)
                {
                    if (Utils.gameState.random.NextDouble() < Utils.playerState.GetIgniteChance())
                    {
                        Data.Ignited = true;
                        IgniteSprite.gameObject.SetActive(true);
                    }
                }
            }
        }

        private void ShowDeathEffect()
        {
            GameObject effect = (GameObject)Instantiate(GetEffectPrefab(Data.Type));
            effect.transform.parent = transform.parent;
            effect.transform.localPosition = transform.localPosition;

            // The effect is parented beside the enemy, not under it, so it stays visible after the
            // enemy deactivates; it is destroyed after one second, or two for the escape effect.
            Destroy(effect, 1f);
        }

        private void ShowGotThroughEffect()
        {
            GameObject effect = (GameObject)Instantiate(Prefab_EnemyKillEffect_GotThrough);
            effect.transform.parent = transform.parent;
            effect.transform.localPosition = transform.localPosition;

            Destroy(effect, 2f);
        }

        private GameObject GetEffectPrefab(Utils.EnemyType type)
        {
            switch (type)
            {
                case Utils.EnemyType.Earth:         return Prefab_EnemyKillEffect_Earth;
                case Utils.EnemyType.Fire:          return Prefab_EnemyKillEffect_Fire;
                case Utils.EnemyType.Grass:         return Prefab_EnemyKillEffect_Grass;
                case Utils.EnemyType.Lightning:     return Prefab_EnemyKillEffect_Lightning;
                case Utils.EnemyType.Ultimate:      return Prefab_EnemyKillEffect_Ultimate;
                case Utils.EnemyType.Water:         return Prefab_EnemyKillEffect_Water;
                default: return null;
            }
        }
    }
}
