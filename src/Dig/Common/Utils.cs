/*
 * Central static hub for a Unity tower game: it holds the saved player progress and the current
 * game state, per-level tower stat tables, skill definitions, display and ad flags, and helpers
 * that turn these into damage, range, cost, XP and level figures. The static constructor runs once
 * on first use. It loads or creates the player state from PlayerPrefs, fills the skill tables,
 * classifies the screen shape, hooks AdMob and Google Play billing callbacks and starts billing.
 * The stat and cost getters read skill modifiers from the shared playerState, so it must exist
 * before they run. Billing callbacks later remove ads through HideAds.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using WP8Utils;

namespace Dig.Common
{
	public static class Utils
	{
		#region variables

		// public variables
		public static PlayerState playerState = null;
		/// <summary>
		/// State of the level being played. DisplayInterstitialAd reads its LevelDefinition, and a
		/// purchase completed outside a game resets it to null before the main menu scene reloads.
		/// </summary>
		public static GameState gameState = null;

		public static IAP WP8_IAP = new IAP();
		/// <summary>
		/// Store text for the ad-removal product. These defaults stay until inventory results or
		/// product details replace them, and billing errors overwrite the description with an error
		/// message.
		/// </summary>
		public static string IAP_Name = "Remove Ads";
		public static string IAP_Description = "Remove all ads from the game, forever!";
		public static string IAP_Price = "Buy";

		/// <summary>
		/// Read by purchaseSucceededEvent: when false, a completed purchase also clears gameState
		/// and reloads the main menu scene.
		/// </summary>
		public static bool InGame = false;
		
		// static variables
		static string[] IceBoltNames = new string[] { string.Empty, "ICE BOLT (Level 1)", "ICE BOLT (Level 2)", "ICE BOLT (Level 3)" };
		static string[] FrostBoltNames = new string[] { string.Empty, "FROST BOLT (Level 1)", "FROST BOLT (Level 2)", "FROST BOLT (Level 3)" };
		static string[] LongBoltNames = new string[] { string.Empty, "LONG BOLT (Level 1)", "LONG BOLT (Level 2)", "LONG BOLT (Level 3)" };
		static string[] FireNames = new string[] { string.Empty, "FIRE BALL (Level 1)", "FIRE BALL (Level 2)", "FIRE BALL (Level 3)" };
		static string[] RapidNames = new string[] { string.Empty, "STINGER (Level 1)", "STINGER (Level 2)", "STINGER (Level 3)" };
		static string[] SplashNames = new string[] { string.Empty, "FIRE BOMB (Level 1)", "FIRE BOMB (Level 2)", "FIRE BOMB (Level 3)" };
		static string[] LightningNames = new string[] { string.Empty, "LIGHTNING (Level 1)", "LIGHTNING (Level 2)", "LIGHTNING (Level 3)" };
		static string[] BranchingNames = new string[] { string.Empty, "BRANCH (Level 1)", "BRANCH (Level 2)", "BRANCH (Level 3)" };
		static string[] ChargingNames = new string[] { string.Empty, "SHOCK (Level 1)", "SHOCK (Level 2)", "SHOCK (Level 3)" };
		
		/// <summary>
		/// Base damage before GetTowerDamage multiplies it by one plus the school's damage
		/// modifier.
		/// </summary>
		static double[] IceBoltDamages = new double[] { 0d, 24d, 34d, 52d };
		static double[] FrostBoltDamages = new double[] { 0d, 58d, 78d, 96d };
		static double[] LongBoltDamages = new double[] { 0d, 85d, 124d, 170d };
		static double[] FireDamages = new double[] { 0d, 12d, 16d, 22d };
		static double[] RapidDamages = new double[] { 0d, 26d, 30d, 35d };
		static double[] SplashDamages = new double[] { 0d, 100d, 145d, 195d };
		static double[] LightningDamages = new double[] { 0d, 18d, 24d, 36d };
		static double[] BranchingDamages = new double[] { 0d, 42d, 61d, 84d };
		static double[] ChargingDamages = new double[] { 0d, 85d, 125d, 175d };
		
		/// <summary>
		/// Only the Rapid (stinger) cooldowns are adjusted later, shortened by GetRapidFireModifier
		/// in GetTowerCooldown.
		/// </summary>
		static float[] IceBoltCooldowns = new float[] { 0f, 1.62f, 1.62f, 1.62f };
		static float[] FrostBoltCooldowns = new float[] { 0f, 1.45f, 1.35f, 1.25f };
		static float[] LongBoltCooldowns = new float[] { 0f, 2f, 2f, 2f };
		static float[] FireCooldowns = new float[] { 0f, 0.76f, 0.715f, 0.665f };
		static float[] RapidCooldowns = new float[] { 0f, 0.5f, 0.4f, 0.333f };
		static float[] SplashCooldowns = new float[] { 0f, 4f, 4f, 4f };
		static float[] LightningCooldowns = new float[] { 0f, 2f, 2f, 2f };
		static float[] BranchingCooldowns = new float[] { 0f, 3f, 3f, 3f };
		static float[] ChargingCooldowns = new float[] { 0f, 2f, 2f, 2f };

		/// <summary>
		/// Only the LongBolt and Branching ranges are scaled later, in GetTowerRange, by their
		/// range modifiers.
		/// </summary>
		static float[] IceBoltRanges = new float[] {0f,   165f, 170f, 175f };
		static float[] FrostBoltRanges = new float[] { 0f, 180f, 185f, 190f };
		static float[] LongBoltRanges = new float[] { 0f,  200f, 205f, 210f };
		static float[] FireRanges = new float[] { 0f,      130f, 135f, 140f };
		static float[] RapidRanges = new float[] { 0f,     145f, 150f, 155f };
		static float[] SplashRanges = new float[] { 0f,    170f, 185f, 200f }; 
		static float[] LightningRanges = new float[] { 0f, 110f, 115f, 120f };
		static float[] BranchingRanges = new float[] { 0f, 125f, 130f, 135f }; 
		static float[] ChargingRanges = new float[] { 0f,  150f, 160f, 170f }; 
		
		/// <summary>
		/// There are speed tables only for six types. GetTowerSpeed returns 0 for Lightning,
		/// Branching and Charging.
		/// </summary>
		static float[] IceBoltSpeeds = new float[] { 0f,   320f, 320f, 320f }; 
		static float[] FrostBoltSpeeds = new float[] { 0f, 180f, 180f, 180f }; 
		static float[] LongBoltSpeeds = new float[] { 0f,  320f, 320f, 320f }; 
		static float[] FireSpeeds = new float[] { 0f,      280f, 280f, 280f }; 
		static float[] RapidSpeeds = new float[] { 0f,     320f, 320f, 320f }; 
		static float[] SplashSpeeds = new float[] { 0f,    300f, 300f, 300f }; 
		
		/// <summary>
		/// Cumulative tower XP thresholds. IceBolt, Fire and Lightning read index pairs starting at
		/// 0 (level 1 spans 0 to 200). The other tower types shift their level by 3, so a level 1
		/// FrostBolt spans 900 to 1400.
		/// </summary>
		static double[] XPRequirements = new double[]	{	0d,
		                                                 	200d,
		                                                 	500d,
		                                                 	900d,
		                                                 	1400d,
		                                                 	2000d,
		                                                 	2700d,
		                                                 	3500d };
		
		// public static variables
		private static int PlayerLevelCap { get { return 56; } }
		/// <summary>
		/// Filled by the static constructor with eleven entries per school. Each entry holds a
		/// name, a description, a stat label and six value strings.
		/// </summary>
		public static SkillDefinition[] IceSkillDefinitions = new SkillDefinition[11];
		public static SkillDefinition[] FireSkillDefinitions = new SkillDefinition[11];
		public static SkillDefinition[] LightningSkillDefinitions = new SkillDefinition[11];

		/// <summary>
		/// Same length and topic order as the school's skill definitions. For example, index 3 is
		/// the long bolt icon and IceSkillDefinitions[3] is Long Range.
		/// </summary>
		public static string[] IceIconSpriteNames = new string[11] {	"Icon_XP",
			"Icon_Tower",
			"Icon_Cost",
			"Icon_Longbolt",
			"Icon_Frostbolt",
			"Icon_MineCrystal",
			"Icon_DamageSupport",
			"Icon_FreezeMine",
			"Icon_Jeweller",
			"Icon_IcePower",
			"Icon_Freeze"
		};
		
		public static string[] FireIconSpriteNames = new string[11] {		"Icon_XP",
			"Icon_Stones",
			"Icon_Cost",
			"Icon_Rapid",
			"Icon_Splash",
			"Icon_MineGold",
			"Icon_XPSupport",
			"Icon_LandMine",
			"Icon_Relic",
			"Icon_FirePower",
			"Icon_Ignite"
		};
		
		public static string[] LightningIconSpriteNames = new string[11] {	"Icon_XP",
			"Icon_Gold",
			"Icon_Cost",
			"Icon_Branch",
			"Icon_Overcharge",
			"Icon_Thief",
			"Icon_RangeSupport",
			"Icon_Scavenger",
			"Icon_Scroll",
			"Icon_LightningPower",
			"Icon_Critical"
		};

		/// <summary>
		/// RGBA components on Unity's 0 to 1 scale.
		/// </summary>
		public static Color NormalTextColor = new Color(1f, 1f, 1f, 1f);
		public static Color EnhancedTextColor = new Color(0.5f, 1f, 0.5f, 1f);
		public static Color OverChargeTextColor = new Color(0.9f, 0.4f, 1f, 1f);
		public static Color IceTextColor = new Color(0.4f, 0.4f, 1f, 1f);
		public static Color FireTextColor = new Color(1f, 0.25f, 0.25f, 1f);
		public static Color LightningTextColor = new Color(1f, 0.9f, 0.1f, 1f);

		#region Display Control Variables

		/// <summary>
		/// Names read as width by height in portrait. SetScreenSizeAndRatio picks the value from
		/// the screen's long-to-short side ratio and never selects x3y2.
		/// </summary>
		public enum AspectRatio
		{
			x9y16,	//	0		iPhone, iPad		C / TF / D / P / H / WM7 / WP8
			x9y15,	//	1		Samsung Galaxy S3
			x10y16,	//	2		Kindle/Nexus/HTC One
			x2y3,	//	3		Galaxy Tab
			x3y4,	//	4		Classic
			x4y5,	//	5
			x3y2
		}
		
		/// <summary>
		/// Holds this default only until the static constructor calls SetScreenSizeAndRatio.
		/// </summary>
		public static AspectRatio DeviceAspectRatio = AspectRatio.x9y15;
		/// <summary>
		/// Seeded from Screen at type initialization. SetScreenSizeAndRatio then overwrites these
		/// with the long side as height and the short side as width, or with the forced size.
		/// </summary>
		public static int ScreenHeight = Screen.height;
		public static int ScreenWidth = Screen.width;

		#endregion

		#region Control Flags

		public static bool DemoVersion = false;

		/// <summary>
		/// Display switches read by the ad and menu code. HideAds turns both ad flags off.
		/// </summary>
		public static bool ShowMobileLinks = false;
		public static bool ShowBannerAds = false;
		public static bool ShowInterstitialAds = true;
		public static bool ShowIAPStore = true;
		public static bool BonusLevelsUnlocked = true;
		public static bool ShowRateMe = true;
		
		public static string VersionNumber = "1.3.0";

		public static bool UseKongregateAPI = false;
		/// <summary>
		/// When true, SetScreenSizeAndRatio substitutes ForcedWidth by ForcedHeight for any screen
		/// smaller than that on either side.
		/// </summary>
		public static bool ForceMinimumSize = false;
		public static int ForcedWidth = 380;
		public static int ForcedHeight = 550;

		#endregion

		#region Events

		/// <summary>
		/// Of these, only RemoveAds is raised in this class, by HideAds, with null sender and
		/// arguments.
		/// </summary>
		public static event EventHandler ReviewGameLaunched;
		public static event EventHandler EmailFeedbackLaunched;
		public static event EventHandler RemoveAds;

		#endregion

		#region Advertising Control

		/// <summary>
		/// Starts at the moment the type is initialized. DisplayInterstitialAd therefore shows
		/// nothing until more than 30 seconds after that, and 30 seconds after each shown ad.
		/// </summary>
		public static float LastInterstitialAdTime = Time.time;
		#endregion

		#region GameObjects

		/// <summary>
		/// Created only by the static constructor, and only when UseKongregateAPI is true.
		/// </summary>
		public static GameObject KongregateAPIGameObject = null;
		public static KongregateAPI KongregateAPIScript = null;

		#endregion

		#region DLC
		/// <summary>
		/// SKU that queries the inventory and is matched in purchase and product-detail results.
		/// </summary>
		public static string PRODUCT_KEY_REMOVE_ADS = "castlemine.android.removeads";
		#endregion

		#region API Keys
		/// <summary>
		/// Key passed to Flurry by StartFlurrySession when the first event is logged.
		/// </summary>
		static string AnalyticsFlurryKeyAndroid_Free = "YOUR_FLURRY_API_KEY";
		static string AdMobPublisherID = "YOUR_ADMOB_PUBLISHER_ID";
		#endregion

		#region Session flags

		/// <summary>
		/// One-time guards. ConnectedToGooglePlayStore is set by billingSupportedEvent and gates
		/// PurchaseLicense; the other two stop repeated session setup.
		/// </summary>
		static bool ConnectedToGooglePlayStore = false;
		static bool Analytics_FlurrySessionStarted = false;
		static bool AdmobSessionStarted = false;

		#endregion
		
		#endregion
		
		#region constructor

		/// <summary>
		/// Runs the setup in order: player state first, because LoadPlayerState also logs and
		/// saves, then skill tables, screen classification, the AdMob hooks, optional Kongregate
		/// objects and billing.
		/// </summary>
		static Utils()
		{
			// Field initializers run before this body, so playerState is still null and the load
			// is attempted. Any exception, such as malformed saved XML, falls back to a fresh
			// PlayerState that is not saved here.
			try
			{
				if (playerState == null)
					LoadPlayerState();
			}
			catch
			{
				playerState = new PlayerState();
			}
			
			#region Ice Skill Definitions
			
			// Arguments are the skill name, its description, the stat label and six value strings.
			IceSkillDefinitions[0] = new SkillDefinition(	"Ice Expertise",
			                                             	"Ice towers gain additional XP from killing enemies",
			                                             	"XP Bonus",
			                                             	"+0%", "+5%", "+10%", "+15%", "+20%", "+25%");
			
			IceSkillDefinitions[1] = new SkillDefinition(	"Towering Above",
			                                             	"Increases the height of your castle",
			                                             	"Height",
			                                             	"0", "+1", "+2", "+3", "+4", "+5");
			
			IceSkillDefinitions[2] = new SkillDefinition(	"Ice Cost",
			                                             	"Reduces the cost of all ice tower upgrades",
			                                             	"Cost",
			                                             	"-0%", "-5%", "-10%", "-15%", "-20%", "-25%");
			
			IceSkillDefinitions[3] = new SkillDefinition(	"Long Range",
			                                             	"Increases the range of long bolt towers",
			                                             	"Range",
			                                             	"+0%", "+10%", "+20%", "+30%", "+40%", "+50%");
			
			IceSkillDefinitions[4] = new SkillDefinition(	"Slow Down",
			                                             	"Increases the slowing effect of frost bolt towers",
			                                             	"Slow",
			                                             	"35%", "40%", "45%", "50%", "55%", "60%");
			
			IceSkillDefinitions[5] = new SkillDefinition(	"Crystal Miner",
			                                             	"Increases the crystal mined from crystal deposits",
			                                             	"Crystal Bonus",
			                                             	"+0", "+10", "+20", "+30", "+40", "+50");
			
			IceSkillDefinitions[6] = new SkillDefinition(	"Damage Support",
			                                             	"Increases the damage bonus of the damage support tower",
			                                             	"Damage Bonus",
			                                             	"25%", "30%", "35%", "40%", "45%", "50%");
			
			IceSkillDefinitions[7] = new SkillDefinition(	"Big Freeze",
			                                             	"Increases the freeze duration of the freeze mine",
			                                             	"Freeze Time",
			                                             	"5s", "6s", "7s", "8s", "9s", "10s");
			
			IceSkillDefinitions[8] = new SkillDefinition(	"Jeweller",
			                                             	"Increases the amount of crystal you start each level with",
			                                             	"Crystal",
			                                             	"0", "+20", "+40", "+60", "+80", "+100");
			
			IceSkillDefinitions[9] = new SkillDefinition(	"Ice Power",
			                                             	"Increases the damage of all ice towers",
			                                             	"Damage Bonus",
			                                             	"0%", "+4%", "+8%", "+12%", "+16%", "+20%");
			
			IceSkillDefinitions[10] = new SkillDefinition(	"Deep Freeze",
			                                              	"Gives all ice towers a chance to freeze the target enemy ",
			                                              	"Freeze Chance",
			                                              	"0%", "2%", "4%", "6%", "8%", "10%");
			
			#endregion

			#region Fire Skill Definitions
			
			FireSkillDefinitions[0] = new SkillDefinition(	"Fire Expertise",
			                                             	"Fire towers gain additional XP from killing enemies",
			                                             	"XP Bonus",
			                                             	"+0%", "+5%", "+10%", "+15%", "+20%", "+25%");
			
			FireSkillDefinitions[1] = new SkillDefinition(	"Summoning Stones",
			                                             	"Adds additional summoning stones to your castle",
			                                             	"Stones",
			                                             	"0", "+1", "+2", "+3", "+4", "+5");
			
			FireSkillDefinitions[2] = new SkillDefinition(	"Fire Cost",
			                                             	"Reduces the cost of all fire tower upgrades",
			                                             	"Cost",
			                                             	"-0%", "-5%", "-10%", "-15%", "-20%", "-25%");
						
			FireSkillDefinitions[3] = new SkillDefinition(	"Rapid Fire",
			                                             	"Increases the fire rate of stinger towers",
			                                             	"Fire Rate",
			                                             	"+0%", "+3%", "+6%", "+9%", "+12%", "+15%");
			
			FireSkillDefinitions[4] = new SkillDefinition(	"Big Splash",
			                                             	"Increases the damage radius of fire bomb towers",
			                                             	"Radius",
			                                             	"+0%", "+10%", "+20%", "+30%", "+40%", "+50%");
			
			FireSkillDefinitions[5] = new SkillDefinition(	"Gold Miner",
			                                             	"Increases the gold mined from gold deposits",
			                                             	"Gold Bonus",
			                                             	"+0", "+10", "+20", "+30", "+40", "+50");
			
			FireSkillDefinitions[6] = new SkillDefinition(	"XP Support",
			                                             	"Increases the XP bonus of the XP support tower",
			                                             	"XP Bonus",
			                                             	"25%", "30%", "35%", "40%", "45%", "50%");
			
			FireSkillDefinitions[7] = new SkillDefinition(	"Big Boom",
			                                             	"Increases the damage of the land mine",
			                                             	"Damage",
			                                             	"500", "700", "900", "1100", "1300", "1500");
		
			FireSkillDefinitions[8] = new SkillDefinition(	"Relic Hunter",
			                                             	"Collecting a relic grants all active towers an instant XP bonus",
			                                             	"XP Bonus",
			                                             	"0XP", "20XP", "40XP", "60XP", "80XP", "100XP");
			
			FireSkillDefinitions[9] = new SkillDefinition(	"Fire Power",
			                                             	"Increases the damage of all fire towers",
			                                             	"Damage Bonus",
			                                             	"0%", "+4%", "+8%", "+12%", "+16%", "+20%");
			
			FireSkillDefinitions[10] = new SkillDefinition(	"Ignite",
			                                              	"Gives all fire towers a chance to ignite enemies increasing damage taken by 10%",
			                                              	"Ignite Chance",
			                                              	"0%", "2%", "4%", "6%", "8%", "10%");
			
			#endregion

			#region Lightning Skill Definitions
			
			LightningSkillDefinitions[0] = new SkillDefinition(	"Lightning Expertise",
			                                             	"Lightning towers gain additional XP from killing enemies",
			                                             	"XP Bonus",
			                                             	"+0%", "+5%", "+10%", "+15%", "+20%", "+25%");
			
			LightningSkillDefinitions[1] = new SkillDefinition(	"Treasury",
			                                             	"Increases the amount of gold you start each level with",
			                                             	"Bonus",
			                                             	"+0", "+40", "+80", "+120", "+160", "+200");
			
			LightningSkillDefinitions[2] = new SkillDefinition(	"Lightning Cost",
			                                             	"Reduces the cost of all lightning tower upgrades",
			                                             	"Cost",
			                                             	"-0%", "-5%", "-10%", "-15%", "-20%", "-25%");
			
			LightningSkillDefinitions[3] = new SkillDefinition(	"Branching Out",
			                                             	"Increases the range of branching towers",
			                                             	"Range",
			                                             	"+0%", "+6%", "+12%", "+18%", "+24%", "+30%");
			
			LightningSkillDefinitions[4] = new SkillDefinition(	"Overload",
			                                             	"Increases the maximum charge a shock tower can hold",
			                                             	"Overcharge",
			                                             	"250%", "280%", "310%", "340%", "370%", "400%");
			
			LightningSkillDefinitions[5] = new SkillDefinition(	"Thief",
			                                             	"Increases the amount of gold gained from killing enemies",
			                                             	"Bonus",
			                                             	"+0", "2%", "4%", "6%", "8%", "10%");
			
			LightningSkillDefinitions[6] = new SkillDefinition(	"Range Support",
			                                             	"Increases the range bonus of the range support tower",
			                                             	"Range Bonus",
			                                             	"25%", "30%", "35%", "40%", "45%", "50%");
			
			LightningSkillDefinitions[7] = new SkillDefinition(	"Crystal Scavenger",
			                                             	"Gives a small amount of crystal each time you dig up a gold deposit",
			                                             	"Crystal",
			                                             	"0", "+2", "+4", "+6", "+8", "+10");
			
			LightningSkillDefinitions[8] = new SkillDefinition(	"The Art of War",
			                                             	"Increases the XP awarded at the end of the level from total number of enemies killed",
			                                             	"XP Bonus",
			                                             	"+0%", "+2%", "+4%", "+6%", "+8%", "+10%");
			
			LightningSkillDefinitions[9] = new SkillDefinition(	"Lightning Power",
			                                             	"Increases the damage of all lightning towers",
			                                             	"Damage Bonus",
			                                             	"0%", "+4%", "+8%", "+12%", "+16%", "+20%");
			
			LightningSkillDefinitions[10] = new SkillDefinition(	"Critical Strike",
			                                              	"Gives all lightning towers a chance to cause +50% damage",
			                                              	"Critical Chance",
			                                              	"0%", "2%", "4%", "6%", "8%", "10%");
						
			#endregion

			// Must run before anything reads DeviceAspectRatio, ScreenHeight or ScreenWidth.
			SetScreenSizeAndRatio();

			StartAdMobSession();

			#region Optional Kongregate Integration
			// Builds a GameObject carrying the KongregateAPI component and keeps both references
			// for SubmitAchievements and other callers.
			if (UseKongregateAPI)
			{
				GameObject obj = new GameObject("KongregateAPI");
				obj.AddComponent(typeof(KongregateAPI));
				KongregateAPIGameObject = obj;
				KongregateAPIScript = obj.GetComponent<KongregateAPI>();
			}
			#endregion

			#region Wire up events
			// Handlers are attached before GoogleIAB.init so that any callback raised as a result
			// of init finds them in place.
			GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
			GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
			GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
			GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
			GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
			GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
			GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
			GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
			GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
			#endregion

			string publicKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
			GoogleIAB.init(publicKey);
		}
		#endregion

		#region Set Screen Size and Ratio

		/// <summary>
		/// Classifies the display by its long-to-short side ratio, rounded to two decimals. For
		/// example, 1920x1080 gives 1.78 (x9y16), 1280x800 gives 1.6 (x10y16) and 800x480 gives
		/// 1.67 (x9y15).
		/// </summary>
		public static void SetScreenSizeAndRatio()
		{
			double ratio = 0.0;
			bool forcedSize = false;
			if (ForceMinimumSize)
			{
				// The forced path uses ForcedHeight over ForcedWidth as given: 550 / 380 = 1.447,
				// which rounds to 1.45 and falls in the x2y3 band.
				if (Screen.height < ForcedHeight || Screen.width < ForcedWidth)
				{
					ScreenHeight =  ForcedHeight;
					ScreenWidth = ForcedWidth;
					ratio = Math.Round(Convert.ToDouble(ScreenHeight) / Convert.ToDouble(ScreenWidth), 2);
					forcedSize = true;
				}
			}

			if (!forcedSize)
			{
				// The larger side is always treated as the height, so portrait and landscape of
				// the same screen classify alike.
				ScreenHeight = Screen.height > Screen.width ? Screen.height : Screen.width;
				ScreenWidth = Screen.height > Screen.width ? Screen.width : Screen.height;
				ratio = Math.Round(Convert.ToDouble(ScreenHeight) / Convert.ToDouble(ScreenWidth), 2);
			}

			// The bands are checked from narrowest upward, and each upper bound is inclusive.
			// Exactly 1.33 is x3y4, while 1.34 falls through to x2y3.
			if (ratio <= 1.25)
				DeviceAspectRatio = AspectRatio.x4y5;
			else if (ratio <= 1.33)
				DeviceAspectRatio = AspectRatio.x3y4;
			else if (ratio <= 1.5)
				DeviceAspectRatio = AspectRatio.x2y3;
			else if (ratio <= 1.6)
				DeviceAspectRatio = AspectRatio.x10y16;
			else if (ratio <= 1.67)
				DeviceAspectRatio = AspectRatio.x9y15;
			else
				DeviceAspectRatio = AspectRatio.x9y16;
		}
		#endregion
		
		#region Navigation
		/// <summary>
		/// Passes the string straight to Application.OpenURL. ReviewGame and EmailFeedback below do
		/// the same, with mailto expected as a mailto URL.
		/// </summary>
		public static void OpenURL(string url)
		{
			Application.OpenURL(url);
		}

		public static void RaiseRemoveAdsEvent()
		{
		}

		public static void ReviewGame(string url)
		{
			Application.OpenURL(url);
		}

		public static void EmailFeedback(string mailto)
		{
			Application.OpenURL(mailto);
		}
		#endregion

		#region Load and Save State
		/// <summary>
		/// Stores the player state as XML under the PlayerPrefs key "PlayerState" and flushes it to
		/// disk. It always returns true, and serialization exceptions propagate to the caller.
		/// </summary>
		public static bool SavePlayerState()
		{
			PlayerPrefs.SetString("PlayerState", SerializeObject<PlayerState>(playerState));
			PlayerPrefs.Save();			
			return true;
		}
		
		/// <summary>
		/// An empty or missing saved string yields a new PlayerState. Otherwise the XML is
		/// deserialized. Either path then increments TimesLoaded, logs it, validates skill points
		/// and saves, so the updated count persists.
		/// </summary>
		public static void LoadPlayerState()
		{
			string ser = PlayerPrefs.GetString("PlayerState");
			if (ser == null || ser == string.Empty)
			{
				playerState = new PlayerState();

				playerState.ValidateSkillPoints();
			}
			else
			{
				XmlSerializer serializer = new XmlSerializer(typeof(PlayerState));
				XmlReaderSettings readerSettings = new XmlReaderSettings();
				// With no resolver, external resources such as DTDs are never fetched while
				// parsing the saved XML.
				readerSettings.XmlResolver = null;
				playerState = (PlayerState)serializer.Deserialize(XmlReader.Create(new StringReader(ser), readerSettings));
				
				playerState.ValidateSkillPoints();
			}
			
			playerState.TimesLoaded = playerState.TimesLoaded + 1;
			LogEvent("Navigation Events", "Game Loaded", playerState.TimesLoaded.ToString());
			playerState.ValidateSkillPoints();

			// Writing back here makes a brand-new state persistent on first launch.
			SavePlayerState();
		}
		/// <summary>
		/// Extension method on any value. It uses the runtime type, so a derived object serializes
		/// its own members, and a null argument throws NullReferenceException at GetType.
		/// </summary>
		public static string SerializeObject<T>(this T toSerialize)
		{
			XmlSerializer xmlSerializer = new XmlSerializer(toSerialize.GetType());
			StringWriter textWriter = new StringWriter();	
			xmlSerializer.Serialize(textWriter, toSerialize);
			return textWriter.ToString();
		}
		#endregion

		/// <summary>
		/// IceBolt, Fire and Lightning sell for 50, 75 or 125, and every other type for 200, 300 or
		/// 425. Any level other than 1 or 2, including 0, gets the third price.
		/// </summary>
		public static int GetTowerSaleValue(TowerType type, int level)
		{
			if (type == TowerType.Fire || type == TowerType.IceBolt || type == TowerType.Lightning)
			{
				if (level == 1)
					return 50;
				else if (level == 2)
					return 75;
				else
					return 125;
			}
			else
			{
				if (level == 1)
					return 200;
				else if (level == 2)
					return 300;
				else
					return 425;
			}
		}

		/// <summary>
		/// Every support type sells for the same 50.
		/// </summary>
		public static int GetTowerSupportSaleValue(SupportType type)
		{
			return 50;
		}

		#region Projectiles
		
		/// <summary>
		/// Mirrors TowerType member for member, except that Fire towers fire FireBall.
		/// </summary>
		public enum ProjectileType
		{
			None,
			IceBolt,
			FrostBolt,
			LongBolt,
			FireBall,
			Rapid,
			Splash,
			Lightning,
			Branching,
			Charging
		}
		
		/// <summary>
		/// None and any unmatched value fall back to FireBall rather than ProjectileType.None.
		/// </summary>
		public static ProjectileType GetProjectileType(TowerType type)
		{
			switch (type)
			{
				case TowerType.IceBolt:
					return ProjectileType.IceBolt;
				case TowerType.FrostBolt:
					return ProjectileType.FrostBolt;
				case TowerType.LongBolt:
					return ProjectileType.LongBolt;
				case TowerType.Fire:
					return ProjectileType.FireBall;
				case TowerType.Rapid:
					return ProjectileType.Rapid;
				case TowerType.Splash:
					return ProjectileType.Splash;
				case TowerType.Lightning:
					return ProjectileType.Lightning;
				case TowerType.Branching:
					return ProjectileType.Branching;
				case TowerType.Charging:
					return ProjectileType.Charging;
			}
			
			return ProjectileType.FireBall;
		}
		
		/// <summary>
		/// Scales the base damage by one plus the school modifier: ice for the three bolts, fire
		/// for Fire, Rapid and Splash, lightning for the rest. For example, IceBolt level 2 with a
		/// 0.08 modifier gives 34 * 1.08 = 36.72. None returns 0.
		/// </summary>
		public static double GetTowerDamage(TowerType type, int level)
		{
			switch (type)
			{
				case TowerType.IceBolt:
					return IceBoltDamages[level] * (1.0 + playerState.GetIceDamageModifier());
				case TowerType.FrostBolt:
					return FrostBoltDamages[level] * (1.0 + playerState.GetIceDamageModifier());
				case TowerType.LongBolt:
					return LongBoltDamages[level] * (1.0 + playerState.GetIceDamageModifier());
				case TowerType.Fire:
					return FireDamages[level] * (1.0 + playerState.GetFireDamageModifier());
				case TowerType.Rapid:
					return RapidDamages[level] * (1.0 + playerState.GetFireDamageModifier());
				case TowerType.Splash:
					return SplashDamages[level] * (1.0 + playerState.GetFireDamageModifier());
				case TowerType.Lightning:
					return LightningDamages[level] * (1.0 + playerState.GetLightningDamageModifier());
				case TowerType.Branching:
					return BranchingDamages[level] * (1.0 + playerState.GetLightningDamageModifier());
				case TowerType.Charging:
					return ChargingDamages[level] * (1.0 + playerState.GetLightningDamageModifier());
			}
			
			return 0d;
		}
		
		/// <summary>
		/// Only LongBolt and Branching ranges grow with skills. For example, LongBolt level 1 with
		/// a 0.2 modifier gives 200 * 1.2 = 240.
		/// </summary>
		public static float GetTowerRange (TowerType type, int level)
		{
			switch (type)
			{
				case TowerType.IceBolt:
					return IceBoltRanges[level];
				case TowerType.FrostBolt:
					return FrostBoltRanges[level];
				case TowerType.LongBolt:
					return LongBoltRanges[level] * (1f + playerState.GetLongBoltRangeModifier());
				case TowerType.Fire:
					return FireRanges[level];
				case TowerType.Rapid:
					return RapidRanges[level];
				case TowerType.Splash:
					return SplashRanges[level];
				case TowerType.Lightning:
					return LightningRanges[level];
				case TowerType.Branching:
					return BranchingRanges[level] * (1f + playerState.GetBranchingRangeModifier());
				case TowerType.Charging:
					return ChargingRanges[level];
			}
			
			return 0f;
		}
		
		/// <summary>
		/// Rapid cooldown shrinks by the fire-rate modifier. For example, level 1 with 0.06 gives
		/// 0.5 * 0.94 = 0.47. Other types return the table value unchanged.
		/// </summary>
		public static float GetTowerCooldown (TowerType type, int level)
		{
			switch (type)
			{
				case TowerType.IceBolt:
					return IceBoltCooldowns[level];
				case TowerType.FrostBolt:
					return FrostBoltCooldowns[level];
				case TowerType.LongBolt:
					return LongBoltCooldowns[level];
				case TowerType.Fire:
					return FireCooldowns[level];
				case TowerType.Rapid:
					return RapidCooldowns[level] * (1f - playerState.GetRapidFireModifier());
				case TowerType.Splash:
					return SplashCooldowns[level];
				case TowerType.Lightning:
					return LightningCooldowns[level];
				case TowerType.Branching:
					return BranchingCooldowns[level];
				case TowerType.Charging:
					return ChargingCooldowns[level];
			}
			
			return 0f;
		}
		
		/// <summary>
		/// Returns 0 for None and the three lightning-family types, which have no speed table.
		/// </summary>
		public static float GetTowerSpeed (TowerType type, int level)
		{
			switch (type)
			{
				case TowerType.IceBolt:
					return IceBoltSpeeds[level];
				case TowerType.FrostBolt:
					return FrostBoltSpeeds[level];
				case TowerType.LongBolt:
					return LongBoltSpeeds[level];
				case TowerType.Fire:
					return FireSpeeds[level];
				case TowerType.Rapid:
					return RapidSpeeds[level];
				case TowerType.Splash:
					return SplashSpeeds[level];
			}
			
			return 0f;
		}
		#endregion
		
		#region Tower Info

		/// <summary>
		/// None is the default value, and GetTowerSupportName returns an empty string for it.
		/// </summary>
		public enum SupportType
		{
			None,
			Damage,
			XP,
			Range
		}
		
		public static string GetTowerSupportName(SupportType type)
		{
			switch (type)
			{
				case SupportType.Damage:
					return "Damage";
				case SupportType.XP:
					return "XP";
				case SupportType.Range:
					return "Range";
			}
			
			return string.Empty;
		}
		
		/// <summary>
		/// IceBolt, Fire and Lightning are the base towers of each school. The XP, cost and sale
		/// helpers treat these three separately from the other six.
		/// </summary>
		public enum TowerType
		{
			None,
			IceBolt,
			FrostBolt,
			LongBolt,
			Fire,
			Rapid,
			Splash,
			Lightning,
			Branching,
			Charging
		}

		/// <summary>
		/// Level 0 and None both give an empty string; levels above 3 throw.
		/// </summary>
		public static string GetTowerName(TowerType type, int level)
		{
			switch (type)
			{
				case TowerType.IceBolt:
					return IceBoltNames[level];
				case TowerType.FrostBolt:
					return FrostBoltNames[level];
				case TowerType.LongBolt:
					return LongBoltNames[level];
				case TowerType.Fire:
					return FireNames[level];
				case TowerType.Rapid:
					return RapidNames[level];
				case TowerType.Splash:
					return SplashNames[level];
				case TowerType.Lightning:
					return LightningNames[level];
				case TowerType.Branching:
					return BranchingNames[level];
				case TowerType.Charging:
					return ChargingNames[level];
			}
			
			return string.Empty;
		}
		#endregion

		#region Enemies and Mines

		public enum EnemyType
		{
			None,
			Water,
			Fire,
			Earth,
			Grass,
			Lightning,
			Ultimate
		}

		/// <summary>
		/// None is last, so default(MineType) is Damage, not None.
		/// </summary>
		public enum MineType
		{
			Damage,
			Freeze,
			Exploded,
			None
		}

		#endregion
		
		#region Board Helper Functions
		/// <summary>
		/// Tower and TowerWindow are never produced by GetTileType. Dirt is the default value.
		/// </summary>
		public enum TileType
		{
			Dirt,
			Gold,
			Crystal,
			Tower,
			TowerWindow,
			Relic,
			Lava,
			Skull,
			Rock,
			None
		}
		
		/// <summary>
		/// Matches one-letter map codes case-insensitively, and any unknown code maps to None. A
		/// null code throws at ToUpper.
		/// </summary>
		public static TileType GetTileType(string code)
		{
			switch (code.ToUpper())
			{
			case "D":
				return TileType.Dirt;
			case "G":
				return TileType.Gold;
			case "C":
				return TileType.Crystal;
			case "R":
				return TileType.Relic;
			case "S":
				return TileType.Skull;
			case "L":
				return TileType.Lava;
			case "X":
				return TileType.Rock;
			case "N":
			default:
				return TileType.None;
			}
		}

		/// <summary>
		/// Rounds with Math.Round's default to-even midpoint rule, so 2.5 with 0 decimals gives
		/// "2". The string is then padded with zeros: 3 with 2 decimals gives "3", then "3.0", then
		/// "3.00".
		/// </summary>
		public static string ZeroPadNumber(double d, int decimals)
		{
			// Invariant culture guarantees a '.' separator, which the padding below searches for.
			string outVal = Math.Round(d, decimals).ToString(System.Globalization.CultureInfo.InvariantCulture);
			if (decimals > 0)
			{
				if (outVal.IndexOf(".") < 0)
					outVal += ".0";
				
				// Counts the characters after the point and appends zeros until there are exactly
				// decimals of them. Rounding already keeps the count from exceeding decimals.
				while (outVal.Substring(outVal.IndexOf(".") + 1, outVal.Length - (outVal.IndexOf(".") + 1)).Length < decimals)
					outVal += "0";
			}
			
			return outVal;
		}
		
		/// <summary>
		/// Widens the float and reuses the double overload; the rounding there hides
		/// float-to-double artefacts such as 0.1f becoming 0.100000001490116.
		/// </summary>
		public static string ZeroPadNumber(float f, int decimals)
		{
			return ZeroPadNumber(Convert.ToDouble(f), decimals);
		}
		#endregion

		#region XP Helper Functions
		/// <summary>
		/// Returns the XP bounds of the given tower level. IceBolt level 2 gives 200 and 500. A
		/// non-base tower at level 3 has no next level, so both outputs are -1. Otherwise its level
		/// shifts by 3, and FrostBolt level 2 gives 1400 and 2000.
		/// </summary>
		public static void GetXPLevelRequirement(TowerType type, int level, out double previousLevel, out double nextLevel)
		{
			if (type != TowerType.IceBolt && type != TowerType.Fire && type != TowerType.Lightning)
			{
				if (level == 3)
				{
					previousLevel = -1;
					nextLevel = -1;
					return;
				}
				else
				{
					level = level + 3;
				}
			}
			
			previousLevel = XPRequirements[level - 1];
			nextLevel = XPRequirements[level];
		}
		
		/// <summary>
		/// Converts total tower XP into progress within the current level, clamped to between 0 and
		/// the span. For example, a FrostBolt at level 1 with 1100 XP reads thresholds 900 and
		/// 1400, giving 200 of 500.
		/// </summary>
		public static void GetXPValues(TowerType type, int level, double currentXP, out double adjustedXP, out double requiredXP)
		{
			if (type != TowerType.IceBolt && type != TowerType.Fire && type != TowerType.Lightning)
			{
				level = level + 3;
			}
			
			adjustedXP = currentXP - XPRequirements[level - 1];
			requiredXP = XPRequirements[level] - XPRequirements[level - 1];
			
			if (adjustedXP < 0)
				adjustedXP = 0;
			
			if (adjustedXP > requiredXP)
				adjustedXP = requiredXP;
		}

		/// <summary>
		/// Non-base towers cannot upgrade past level 3. Otherwise an upgrade needs the clamped
		/// progress to reach the full span, meaning total XP at or above the next threshold.
		/// </summary>
		public static bool CanUpgrade(TowerType type, int level, double currentXP)
		{
			if (level == 3 && type != TowerType.Fire && type != TowerType.IceBolt && type != TowerType.Lightning)
				return false;
			
			double adjustedXP = 0f;
			double requiredXP = 0f;
			
			GetXPValues(type, level, currentXP, out adjustedXP,out requiredXP);
			
			if (adjustedXP >= requiredXP)
				return true;
			
			return false;
		}
		#endregion
		
		#region Tower Cost

		/// <summary>
		/// The modifier comes from the tower's school cost skill. Base towers cost 50 at level 2
		/// and 100 at level 3; others cost 150, 200 or 250 at levels 1 to 3. The price is then
		/// scaled by one minus the modifier, so FrostBolt level 2 with 0.1 gives 200 * 0.9 = 180.
		/// Unlisted levels cost 0.
		/// </summary>
		public static int GetTowerUpgradeCost(TowerType towerType, int level)
		{
			double cost = 0d;
			double modifier = 0d;

			if (towerType == TowerType.IceBolt || towerType == TowerType.FrostBolt || towerType == TowerType.LongBolt)
			{
				modifier = playerState.GetIceCostModifier();
			}
			else if (towerType == TowerType.Fire || towerType == TowerType.Splash || towerType == TowerType.Rapid)
			{
				modifier = playerState.GetFireCostModifier();
			}
			else if (towerType == TowerType.Lightning || towerType == TowerType.Charging || towerType == TowerType.Branching)
			{
				modifier = playerState.GetLightningCostModifier();
			}

			// None exits here with 0, after the modifier lookup has already read playerState.
			if (towerType == TowerType.None)
				return 0;

			if (towerType == TowerType.IceBolt || towerType == TowerType.Fire || towerType == TowerType.Lightning)	// master bolts
			{
				if (level == 2)
					cost = 50;
				else if (level == 3)
					cost = 100;
			}
			else // single bolts and others
			{
				if (level == 1)
					cost = 150;
				else if (level == 2)
					cost = 200;
				else if (level == 3)
					cost = 250;
			}

			// check for bolts, then return 100
			if (towerType == TowerType.IceBolt || towerType == TowerType.Fire || towerType == TowerType.Lightning)
			{
				// A base tower at level 1 returns a flat 100 that no cost modifier changes.
				if (level == 1)
					return 100;
			}
			
			// Convert.ToInt32 rounds half to even, so 212.5 becomes 212.
			return Convert.ToInt32(cost * (1d - modifier));
		}
		#endregion
		
		#region Player XP and Level
		/// <summary>
		/// Sums 100 times each level from 1 to 55: 100 * 55 * 56 / 2 = 154000, the total XP that
		/// reaches the level cap.
		/// </summary>
		public static int GetMaximumAllowedXP()
		{
			int level = 1;
		
			int cumulativeRequired = 0;

			while (level < PlayerLevelCap)
			{
				cumulativeRequired += level * 100;
				level++;
			}

			return cumulativeRequired;
		}

		/// <summary>
		/// Each level n costs n * 100 more XP to leave, and the loop peels those costs off in turn.
		/// For example, 350 XP pays 100 then 200, cannot pay 300, and returns level 3. Zero or
		/// negative XP returns 1, and the result never exceeds 56.
		/// </summary>
		public static int GetPlayerLevel(int playerXP)
		{
			int level = 1;
			double remainingXP = playerXP;
			double requiredXP = 0d;
			
			while (level < PlayerLevelCap)
			{
				requiredXP = level * 100;
				
				if (remainingXP >= requiredXP)
				{
					remainingXP = remainingXP - requiredXP;
					level++;
				}
				else
					break;
			}
			
			return level;
		}

		/// <summary>
		/// Same walk as GetPlayerLevel, also returning the leftover XP and the current level's
		/// cost. For example, 350 XP gives level 3, with 50 of 300.
		/// </summary>
		public static void GetPlayerXPValues(	int playerXP, 
		                                     out int level, 
		                                     out double adjustedXP, 
		                                     out double requiredXP)
		{
			level = 1;
			requiredXP = 0d;
			adjustedXP = playerXP;
			
			while (level < PlayerLevelCap)
			{
				requiredXP = level * 100;
				
				if (adjustedXP >= requiredXP)
				{
					adjustedXP = adjustedXP - requiredXP;
					level++;
				}
				else
					break;
			}

			// At the cap there is no next level, so both values become -1 as a sentinel.
			if (level == PlayerLevelCap)
			{
				requiredXP = -1;
				adjustedXP = -1;
			}
		}

		/// <summary>
		/// Adds percent of the current level's cost to the player's progress and returns the new
		/// total XP, stopping at the start of the next level. For example, 350 XP plus 10% gives
		/// 300 + (50 + 30) = 380, while plus 90% reaches 320 ≥ 300 and returns
		/// GetTotalRequiredXP(4) = 600. At the cap the result is -1.
		/// </summary>
		public static int GetPlayerXPValuesPlusPercent(	int playerXP, 
		                                               double percent)
		{
			int level = 0;
			double adjustedXP = 0;
			double requiredXP = 0;

			GetPlayerXPValues(playerXP, out level, out adjustedXP, out requiredXP);

			if (adjustedXP == -1)
				return -1;

			adjustedXP += (requiredXP * (percent / 100));
			adjustedXP = Convert.ToInt32(Math.Ceiling(adjustedXP));

			if (adjustedXP >= requiredXP)
				return GetTotalRequiredXP(level + 1);
			else
				return GetTotalRequiredXP(level) + Convert.ToInt32(adjustedXP);
		}

		/// <summary>
		/// Total XP needed to reach a level: 100 times the sum of 1 to level minus 1, so level 3
		/// needs 300. Levels 1 and below need 0.
		/// </summary>
		public static int GetTotalRequiredXP(int level)
		{
			int totalRequired = 0;

			for (int i = 1; i < level; i++)
			{
				totalRequired += i * 100;
			}

			return totalRequired;
		}
		#endregion
		
		#region Analytics
		/// <summary>
		/// The flag stops the interstitial handlers from being attached twice when the banner
		/// methods call this again.
		/// </summary>
		private static void StartAdMobSession()
		{
			if (!AdmobSessionStarted)
			{
				AdMobAndroidManager.interstitialReceivedAdEvent += Utils.HandleInterstitialReceivedAdEvent;
				AdMobAndroidManager.interstitialDismissingScreenEvent += Utils.HandleInterstitialDismissingScreenEvent;
				AdmobSessionStarted = true;
			}
		}
		
		/// <summary>
		/// Opens the Flurry session lazily on the first logged event. Later calls do nothing.
		/// </summary>
		private static void StartFlurrySession()
		{
			if (!Analytics_FlurrySessionStarted)
			{
				FlurryAndroid.onStartSession(AnalyticsFlurryKeyAndroid_Free, false, false);
				Analytics_FlurrySessionStarted = true;
			}
		}
		
		public static void LogEvent(string eventName)
		{
			LogEvent(eventName, null);
		}
		
		/// <summary>
		/// Wraps one name-value pair in a dictionary. A null parameterName makes Dictionary.Add
		/// throw before anything is logged.
		/// </summary>
		public static void LogEvent(string eventName, string parameterName, string parameterValue)
		{
			Dictionary<string, string> paramData = new Dictionary<string, string>();
			paramData.Add(parameterName, parameterValue);
			LogEvent(eventName, paramData);
			
			Debug.Log(eventName + " | " + parameterName + " | " + parameterValue);
		}
		
		/// <summary>
		/// Starts the Flurry session if needed and logs with or without parameters. Any exception
		/// is caught and dropped, so a failure in analytics does not reach the caller.
		/// </summary>
		public static void LogEvent(string eventName, Dictionary<string, string> parameters)
		{
			try
			{
			StartFlurrySession();
			
			if (parameters == null)
				FlurryAndroid.logEvent(eventName, false);
			else
				FlurryAndroid.logEvent(eventName, parameters, false);
			}
			catch (Exception)
			{}
		}
		#endregion
		
		#region Ad Units
		/// <summary>
		/// Creates a bottom banner only while ShowBannerAds is true, which HideAds turns off.
		/// </summary>
		public static void FetchAndDisplayAdForMenuBottom()
		{
			if (ShowBannerAds)
			{
				StartAdMobSession();
				AdMobAndroid.createBanner("YOUR_ADMOB_BANNER_UNIT_ID", AdMobAndroidAd.phone_320x50, AdMobAdPlacement.BottomCenter);
			}
		}
		
		public static void FetchAndDisplayAdForGameBottom()
		{
			if (ShowBannerAds)
			{
				StartAdMobSession();
				AdMobAndroid.createBanner("YOUR_ADMOB_BANNER_UNIT_ID", AdMobAndroidAd.phone_320x50, AdMobAdPlacement.BottomCenter);
			}
		}
		
		public static void FetchInterstitialAd()
		{
			if (ShowInterstitialAds)
				AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
		}
		
		public static void HandleInterstitialReceivedAdEvent()
		{}
		
		/// <summary>
		/// Requests the next interstitial as soon as the current one closes, so one is usually
		/// loaded for the next DisplayInterstitialAd.
		/// </summary>
		public static void HandleInterstitialDismissingScreenEvent()
		{
			FetchInterstitialAd();
		}
		
		/// <summary>
		/// Shows an interstitial only when ads are on, one is ready, more than 30 seconds have
		/// passed since the last one, and a game state exists whose level definition is not level
		/// 1. The timestamp is updated just before display.
		/// </summary>
		public static void DisplayInterstitialAd()
		{
			if (ShowInterstitialAds && AdMobAndroid.isInterstitalReady())
			{
				if (Time.time - LastInterstitialAdTime > 30)
				{
					if (gameState != null)
					{
						if (gameState.LevelDefinition != null)
						{
							if (gameState.LevelDefinition.LevelNumber != 1)
							{
								LastInterstitialAdTime = Time.time;
								AdMobAndroid.displayInterstital();
							}
						}
					}
				}
			}
		}
		
		public static void DisplayAdForMenuSplash()
		{
		}
		
		public static void FetchAdForMenuSplash()
		{
		}
		
		public static void FetchAndDisplayAdForMenuSplash()
		{
		}
		
		
		/// <summary>
		/// Clears both ad flags first, so they stay off even if destroying the banner or an event
		/// handler throws. Those exceptions are caught and dropped.
		/// </summary>
		public static void HideAds()
		{
			ShowBannerAds = false;
			ShowInterstitialAds = false;
			try {
				
				AdMobAndroid.destroyBanner();
				
				if (RemoveAds != null)
					RemoveAds(null, null);
			} catch (Exception) {}
		}
		#endregion
		
		#region Achievements
		/// <summary>
		/// Does nothing unless Kongregate is enabled. Otherwise it sends stars, the level derived
		/// from XP, and each finished-level flag as 1 or 0.
		/// </summary>
		public static void SubmitAchievements()
		{
			if (UseKongregateAPI)
			{
				KongregateAPI.SubmitData("TotalStars", playerState.Stars);
				KongregateAPI.SubmitData("PlayerLevel", GetPlayerLevel(playerState.XP));
				KongregateAPI.SubmitData("FinishedLevel15", playerState.FinishedLevel15 ? 1 : 0);
				KongregateAPI.SubmitData("FinishedLevel30", playerState.FinishedLevel30 ? 1 : 0);
				KongregateAPI.SubmitData("FinishedLevel45", playerState.FinishedLevel45 ? 1 : 0);
				KongregateAPI.SubmitData("FinishedLevel60", playerState.FinishedLevel60 ? 1 : 0);
			}
		}
		#endregion
		
		#region IAP
		/// <summary>
		/// Ignored until billingSupportedEvent has set the connected flag.
		/// </summary>
		public static void PurchaseLicense(string productID)
		{
			if (ConnectedToGooglePlayStore)
				GoogleIAB.purchaseProduct(productID);
		}
		
		public static bool HasLicense(string productID)
		{
			return false;
		}

		static void HandleWP8_IAPPurchaseSuccessful(string productID)
		{
		}

		/// <summary>
		/// Copies each non-null detail of the ad-removal product into the store text. Details for
		/// other products are ignored.
		/// </summary>
		static void HandleWP8_IAPProductDetailsReceived(string productID,
		                                                string name,
		                                                string description,
		                                                string formattedPrice)
		{
			if (productID == PRODUCT_KEY_REMOVE_ADS)
			{
				if (name != null)
					IAP_Name = name;

				if (description != null)
					IAP_Description = description;

				if (formattedPrice != null)
					IAP_Price = formattedPrice;

				return;
			}
		}
		
		/// <summary>
		/// Marks the store as connected, then asks for the ad-removal SKU. The answer arrives in
		/// the inventory success or failure handler.
		/// </summary>
		static void billingSupportedEvent()
		{
			ConnectedToGooglePlayStore = true;

			string[] skus = new string[] {PRODUCT_KEY_REMOVE_ADS};
			GoogleIAB.queryInventory(skus);
		}
		
		/// <summary>
		/// Only the description changes, so the store text shows the error in place of the product
		/// blurb.
		/// </summary>
		static void billingNotSupportedEvent(string error)
		{
			IAP_Description = "Error connecting to Google Play Store. Try again later.";
		}

		/// <summary>
		/// Hides ads if the ad-removal product appears as Purchased, which restores the purchase on
		/// each launch. It then refreshes the store description and price from the SKU details.
		/// Each loop stops at the first match.
		/// </summary>
		static void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
		{
			foreach(GooglePurchase purch in purchases)
			{
				if (purch.productId == PRODUCT_KEY_REMOVE_ADS)
				{
					if (purch.purchaseState == GooglePurchase.GooglePurchaseState.Purchased)
						HideAds();
					break;
				}
			}

			foreach (GoogleSkuInfo skuInfo in skus)
			{
				if (skuInfo.productId == PRODUCT_KEY_REMOVE_ADS)
				{
					if (skuInfo.title != null)
						IAP_Name = "Remove Ads";

					if (skuInfo.description != null)
						IAP_Description = skuInfo.description;

					if (skuInfo.price != null)
						IAP_Price = skuInfo.price;

					break;
				}
			}
		}
		
		/// <summary>
		/// Same message as billingNotSupportedEvent.
		/// </summary>
		static void queryInventoryFailedEvent(string error)
		{
			IAP_Description = "Error connecting to Google Play Store. Try again later.";
		}
		
		static void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
		{
			Debug.Log("purchaseCompleteAwaitingVerificationEvent");
		}
		
		/// <summary>
		/// Hides ads in every case. Outside a game it also drops the game state and reloads the
		/// main menu scene.
		/// </summary>
		static void purchaseSucceededEvent(GooglePurchase purchase)
		{
			if (InGame)
			{
				HideAds();
			}
			else
			{
				HideAds();
				gameState = null;
				Application.LoadLevel("MainMenuScene");
			}
		}
		
		static void purchaseFailedEvent(string error)
		{
			Debug.Log("purchaseFailedEvent: " + error);
		}
		
		static void consumePurchaseSucceededEvent(GooglePurchase purchase)
		{
			Debug.Log("consumePurchaseSucceededEvent: " + purchase);
		}
		
		static void consumePurchaseFailedEvent(string error)
		{
			Debug.Log("consumePurchaseFailedEvent: " + error);
		}

		#endregion
	}
}
