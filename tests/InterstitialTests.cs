/*
 * Checks the interstitial rules of GameSettingsUtils against the settings object shared through
 * LooperGameSettingsManager. It covers start delays, the boot count, games since the last
 * interstitial, location flags, cool downs after shown ads, and the notifications set on pause.
 * Tests run one at a time because they change that shared object, the static PlayerPrefs and the
 * notification list.
 */
using Core.Events;
using LooperServerObject;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class InterstitialTests
{
    const string NUMBER_OF_BOOTS = "number_of_boots";

    /// <summary>
    /// Sets every timing rule to a passing value and returns the shared object, so a test can
    /// change one field and see it block.
    /// </summary>
    static LooperGameSettings.AdsSettings PassingSettings()
    {
        var adsSettings = LooperGameSettingsManager.Instance.GetGameSettings().adsSettings;
        adsSettings.interstitialStartDelay = -1;
        adsSettings.firstTimeInterstitialStartDelay = -1;
        adsSettings.minGamesBetweenInterstitials = 0;
        adsSettings.minTimeBetweenGameInterstitial = -1;
        adsSettings.interstitialGlobalCoolDown = -1;
        adsSettings.rewardAdsInterstitialCoolDown = -1;
        return adsSettings;
    }

    [Fact]
    public void StartDelaysGameCountAndLocationsDecide()
    {
        var gameSettingsUtils = GameSettingsUtils.Instance;
        var adsSettings = PassingSettings();
        Assert.True(gameSettingsUtils.CanShowAnyInterstitial());

        adsSettings.interstitialStartDelay = 3600000;
        Assert.False(gameSettingsUtils.CanShowAnyInterstitial());
        adsSettings.interstitialStartDelay = -1;

        adsSettings.firstTimeInterstitialStartDelay = 3600000;
        // The test expects the first-time delay to block at one boot but not at two.
        PlayerPrefs.SetInt(NUMBER_OF_BOOTS, 1);
        Assert.False(gameSettingsUtils.CanShowAnyInterstitial());
        PlayerPrefs.SetInt(NUMBER_OF_BOOTS, 2);
        Assert.True(gameSettingsUtils.CanShowAnyInterstitial());

        adsSettings.minGamesBetweenInterstitials = 3;
        PlayerPrefs.SetInt(GameSettingsUtils.GAMES_SINCE_LAST_INTERSTITIAL, 2);
        Assert.False(gameSettingsUtils.CanShowAnyInterstitial());
        PlayerPrefs.SetInt(GameSettingsUtils.GAMES_SINCE_LAST_INTERSTITIAL, 3);
        Assert.True(gameSettingsUtils.CanShowAnyInterstitial());
        // A passing check resets the count of games since the last interstitial to 0.
        Assert.Equal(0, PlayerPrefs.GetInt(GameSettingsUtils.GAMES_SINCE_LAST_INTERSTITIAL, -1));

        PassingSettings();
        // With the loaded settings, only the next-level location is expected to show; pause-quit
        // and endless-round are refused.
        Assert.True(gameSettingsUtils.CanShowInterstitialAtLocation(GameSettingsUtils.INTERSTITIAL_NEXT_LEVEL));
        Assert.False(gameSettingsUtils.CanShowInterstitialAtLocation(GameSettingsUtils.INTERSTITIAL_PAUSE_QUIT));
        Assert.False(gameSettingsUtils.CanShowInterstitialAtLocation(GameSettingsUtils.INTERSTITIAL_ENDLESS_ROUND));
    }

    [Fact]
    public void ShownInterstitialAndRewardAdStartTheirCoolDowns()
    {
        var gameSettingsUtils = GameSettingsUtils.Instance;
        var adsSettings = PassingSettings();
        bool calledBack = false;
        GameSettingsUtils.ShowGameInterstitial(GameSettingsUtils.INTERSTITIAL_NEXT_LEVEL, () => calledBack = true);
        Assert.True(calledBack);
        adsSettings.interstitialGlobalCoolDown = 60000;
        Assert.False(gameSettingsUtils.CanShowAnyInterstitial());

        adsSettings = PassingSettings();
        // A shown reward ad starts its own cool down, which blocks interstitials until that
        // setting is back at -1.
        AdEvents.SendRewardAdShownEvent();
        adsSettings.rewardAdsInterstitialCoolDown = 60000;
        Assert.False(gameSettingsUtils.CanShowAnyInterstitial());
        adsSettings.rewardAdsInterstitialCoolDown = -1;
        Assert.True(gameSettingsUtils.CanShowAnyInterstitial());
    }

    [Fact]
    public void PauseSchedulesTheSettingsNotificationsAndResumeCancelsThem()
    {
        GameSettingsUtils.Instance.OnApplicationPause(true);
        Assert.Equal(2, LocalPushNotification.pendingNotifications.Count);
        Assert.Equal((86400000L, "We miss you!", "Your next level is waiting."), LocalPushNotification.pendingNotifications[0]);
        Assert.Equal("Time to play", LocalPushNotification.pendingNotifications[1].title);

        GameSettingsUtils.Instance.OnApplicationPause(false);
        Assert.Empty(LocalPushNotification.pendingNotifications);
    }
}
