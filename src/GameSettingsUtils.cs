/*
 * Decides whether an interstitial ad may be shown, using server-supplied ad settings, and records
 * when interstitial and reward ads were last shown. The class subscribes to the reward-ad event,
 * and ShowGameInterstitial stamps the interstitial time. CanShowInterstitialAtLocation first runs
 * CanShowAnyInterstitial's start-delay, game-count and cooldown checks, then looks up a
 * per-location flag. All of them share two static epoch-millisecond timestamps and a PlayerPrefs
 * game counter. It also schedules local push notifications when the app pauses and cancels them
 * when it resumes.
 */
using System;
using Core;
using Core.Events;
using Core.Utils;
using Core.Localisation;

public class GameSettingsUtils : MonoSingleton<GameSettingsUtils>
{
    /// <summary>
    /// Epoch milliseconds of the last reward ad. Because it starts at zero, the reward cooldown
    /// passes until the first reward ad is shown.
    /// </summary>
    static long m_lastRewardAdTime = 0;


    /// <summary>
    /// Location keys are compared by exact string equality against the location entries in the
    /// server ad settings.
    /// </summary>
    public const string INTERSTITIAL_BEFORE_GAME_OVER_POPUP = "interstitial_before_game_over_popup";
    public const string INTERSTITIAL_GAME_OVER_RETRY = "interstitial_game_over_retry";
    public const string INTERSTITIAL_GAME_OVER_HOME = "interstitial_game_over_home";
    public const string INTERSTITIAL_BEFORE_GAME_OVER = "interstitial_before_game_over";
    
    
    public const string INTERSTITIAL_PAUSE_RETRY = "interstitial_pause_retry";
    public const string INTERSTITIAL_PAUSE_QUIT = "interstitial_pause_quit";

    public const string INTERSTITIAL_NEXT_LEVEL = "interstitial_next_level";
    
    public const string INTERSTITIAL_ENDLESS_ROUND = "endless_round";
    
    const string INTERSTITIAL_START_DELAY = "interstitial_start_delay";    
    const string BANNER_REFRESH_TIMER = "banner_refresh_timer";
    
    /// <summary>
    /// PlayerPrefs key for a games counter; this class only reads it and resets it to zero.
    /// </summary>
    public const string GAMES_SINCE_LAST_INTERSTITIAL = "games_since_last_interstitial";

    /// <summary>
    /// Epoch milliseconds of the last interstitial, used by both the global cooldown and the
    /// minimum-time check.
    /// </summary>
    private static long m_lastInterstitialTime = 0;

    protected override void Init()
    {
        // Each reward ad shown restarts the reward-ad cooldown that interstitials must wait out.
        AdEvents.RewardAdShown += UpdateLastRewardAdTime;
    }

    public static void ShowGameInterstitial(string location, Action callback)
    {
        //Not checking for permission, those checks should be done before calling ShowGameInterstitial
        bool didShow = MonoSingleton<Core.Ads.AdsManager>.Instance.TryToShowInterstitial(location, callback);

        // The time is stamped only when AdsManager reports a shown ad, so a failed attempt starts
        // no cooldown.
        if (didShow)
        {
            SetInterstialTimeGame();
        }
    }

    public static void SetInterstialTimeGame()
    {
        m_lastInterstitialTime = Date.GetEpochTimeMills();
    }

    public bool CanShowAnyInterstitial()
    {
        //Time check
        var settings = LooperGameSettingsManager.Instance.GetGameSettings();
        LooperServerObject.LooperGameSettings.AdsSettings adsSettings = settings.adsSettings;

        long timeNow = Date.GetEpochTimeMills();
        
        // realtimeSinceStartup is in seconds, so it is scaled to milliseconds to match the delay
        // settings.
        long timeSinceStart = (long)(UnityEngine.Time.realtimeSinceStartup*1000.0f);
        
        int gamesSinceLastInterstitial = UnityEngine.PlayerPrefs.GetInt(GAMES_SINCE_LAST_INTERSTITIAL, 0);
        
        int numberOfPlays = MonoSingleton<UseStatsManager>.Instance.GetNumberOfBoots();
        
        // Example: a reward ad at 1,000,000 ms with a 60000 ms cooldown blocks interstitials until
        // after 1,060,000 ms.
        bool isOutOfRewardAdCoolDown = (timeNow - m_lastRewardAdTime) > adsSettings.rewardAdsInterstitialCoolDown;

        bool isOutOfInterstitialCoolDown = (timeNow - m_lastInterstitialTime) > adsSettings.interstitialGlobalCoolDown;
        
        // Example: with delays of 30000 and 120000 ms, the first boot waits 120 s and later boots
        // wait 30 s.
        bool isPassedStartDelay = timeSinceStart > adsSettings.interstitialStartDelay
                                  && (numberOfPlays > 1 || timeSinceStart > adsSettings.firstTimeInterstitialStartDelay);

        bool isPassedMinimumGameCount = gamesSinceLastInterstitial >= adsSettings.minGamesBetweenInterstitials;

        bool isPassedMinimumTimeBetween = (timeNow - m_lastInterstitialTime) > adsSettings.minTimeBetweenGameInterstitial;

        bool canShowInterstitial = isPassedStartDelay
                                   && isPassedMinimumGameCount
                                   && isPassedMinimumTimeBetween
                                   && isOutOfRewardAdCoolDown
                                   && isOutOfInterstitialCoolDown;

        //if can show, reset counter
        if (canShowInterstitial)
        {
            // The counter is zeroed as soon as the checks pass, even if no ad follows or the
            // location is then refused.
            UnityEngine.PlayerPrefs.SetInt(GAMES_SINCE_LAST_INTERSTITIAL, 0);
        }

        return canShowInterstitial;
    }

    public bool CanShowInterstitialAtLocation(string location)
    {
        if (CanShowAnyInterstitial())
        {
            var settings = LooperGameSettingsManager.Instance.GetGameSettings();
            LooperServerObject.LooperGameSettings.AdsSettings adsSettings = settings.adsSettings;

            // The first matching entry decides the result; a location missing from the list
            // returns false.
            for (int i = 0; i < adsSettings.interstitialLocations.Length; i++)
            {
                if (adsSettings.interstitialLocations[i].location == location)
                {
                    return adsSettings.interstitialLocations[i].canShow; 
                }
            }
        }
        return false;
    }
    
    
    public void OnApplicationPause(bool paused)
    {
        var settings = LooperGameSettingsManager.Instance.GetGameSettings();
        // On pause, each configured notification is scheduled with its title and message resolved
        // as text keys; on resume, all pending ones are cancelled.
        if (paused)
        {
            if (settings.pushNotificationInfos != null)
            {
                for (int i=0; i<settings.pushNotificationInfos.Length; i++)
                {
                    LocalPushNotification.SendLocalPushNotification(
                        settings.pushNotificationInfos[i].timeInMilliSeconds, 
                        TextManager.Get(settings.pushNotificationInfos[i].title), 
                        TextManager.Get(settings.pushNotificationInfos[i].message),
                        string.Empty
                    );
                }
            }
        }
        else
        {
            LocalPushNotification.CancelAllLocalNotifications();
        }
    }

    public void UpdateLastRewardAdTime()
    {
        m_lastRewardAdTime = Date.GetEpochTimeMills();
    }
}
