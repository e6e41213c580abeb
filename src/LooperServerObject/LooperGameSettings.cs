/*
 * Game settings document read from server JSON: ad timing rules, the locations where interstitials
 * may show, and push notifications. Each class's AddMappings ties JSON keys to fields. Nested
 * objects and arrays are built from their own mappings when read.
 */
using Evrario;

namespace LooperServerObject
{
	public class LooperGameSettings : ServerObjectDocument
	{
		protected override void AddMappings()
		{
			// Keeps the base mapping, so the document's id is read too.
			base.AddMappings();
			base.AddMapping<LooperGameSettings.AdsSettings>("ads_settings", () => this.adsSettings, false);
			base.AddMapping<LooperGameSettings.PushNotificationInfo[]>("push_notification_infos", () => this.pushNotificationInfos, false);
		}

		public LooperGameSettings.AdsSettings adsSettings;

		public LooperGameSettings.PushNotificationInfo[] pushNotificationInfos;

		public class AdsSettings : ServerObjectBase
		{
			protected override void AddMappings()
			{
				base.AddMapping<long>("reward_ads_interstitial_cool_down", () => this.rewardAdsInterstitialCoolDown, false);
				base.AddMapping<long>("interstitial_global_cool_down", () => this.interstitialGlobalCoolDown, false);
				base.AddMapping<long>("interstitial_start_delay", () => this.interstitialStartDelay, false);
				base.AddMapping<long>("first_time_interstitial_start_delay", () => this.firstTimeInterstitialStartDelay, false);
				base.AddMapping<int>("min_games_between_interstitials", () => this.minGamesBetweenInterstitials, false);
				base.AddMapping<long>("min_time_between_game_interstitial", () => this.minTimeBetweenGameInterstitial, false);
				base.AddMapping<LooperGameSettings.InterstitialLocation[]>("interstitial_locations", () => this.interstitialLocations, false);
			}

			/// <summary>
			/// The tests set these to values such as 60000 or 3600000 to block interstitials, and
			/// to -1 to let them through.
			/// </summary>
			public long rewardAdsInterstitialCoolDown;

			public long interstitialGlobalCoolDown;

			public long interstitialStartDelay;

			public long firstTimeInterstitialStartDelay;

			/// <summary>
			/// The tests expect 3 to block while the count of games since the last interstitial is
			/// 2, and to pass at 3.
			/// </summary>
			public int minGamesBetweenInterstitials;

			public long minTimeBetweenGameInterstitial;

			public LooperGameSettings.InterstitialLocation[] interstitialLocations;
		}

		public class InterstitialLocation : ServerObjectBase
		{
			protected override void AddMappings()
			{
				base.AddMapping<string>("location", () => this.location, false);
				// Decides for each location whether an interstitial may show there.
				base.AddMapping<bool>("can_show", () => this.canShow, false);
			}

			public string location;

			public bool canShow;
		}

		public class PushNotificationInfo : ServerObjectBase
		{
			protected override void AddMappings()
			{
				base.AddMapping<long>("time_in_milli_seconds", () => this.timeInMilliSeconds, false);
				base.AddMapping<string>("title", () => this.title, false);
				base.AddMapping<string>("message", () => this.message, false);
			}

			/// <summary>
			/// Delay handed to the notification service when the app pauses; the tests expect
			/// 86400000 for the first entry.
			/// </summary>
			public long timeInMilliSeconds;

			public string title;

			public string message;
		}
	}
}
