// Stand-in for the ironSource ad SDK: no ad network is reached; an ad is ready once the SDK is started
// and asked to load one, and showing it raises the SDK's callbacks in their order.
using System;
using System.Linq;
using UnityEngine;

public class IronSource
{
    public static IronSource Agent { get; } = new IronSource();

    string appKey;
    string userId;
    bool interstitialReady;
    bool rewardedVideoAvailable;

    public void reportAppStarted()
    {
        Debug.Log("IronSource: app started");
    }

    public string getAdvertiserId()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }

    public void setUserId(string userId)
    {
        this.userId = userId;
    }

    public void init(string appKey, params string[] adUnits)
    {
        this.appKey = appKey;
        Debug.Log("IronSource: started for app " + appKey + ", user " + userId);
        if (adUnits.Contains(IronSourceAdUnits.REWARDED_VIDEO))
        {
            rewardedVideoAvailable = true;
            IronSourceEvents.onRewardedVideoAvailabilityChangedEvent?.Invoke(true);
        }
    }

    public void loadInterstitial()
    {
        if (appKey == null)
        {
            IronSourceEvents.onInterstitialAdLoadFailedEvent?.Invoke(new IronSourceError(508, "init was not called"));
            return;
        }
        interstitialReady = true;
        IronSourceEvents.onInterstitialAdReadyEvent?.Invoke();
    }

    public bool isInterstitialReady()
    {
        return interstitialReady;
    }

    public void showInterstitial()
    {
        if (!interstitialReady)
        {
            IronSourceEvents.onInterstitialAdShowFailedEvent?.Invoke(new IronSourceError(509, "no interstitial is ready"));
            return;
        }
        interstitialReady = false;
        IronSourceEvents.onInterstitialAdOpenedEvent?.Invoke();
        IronSourceEvents.onInterstitialAdShowSucceededEvent?.Invoke();
        IronSourceEvents.onInterstitialAdClosedEvent?.Invoke();
    }

    public bool isRewardedVideoAvailable()
    {
        return rewardedVideoAvailable;
    }

    public void showRewardedVideo()
    {
        if (!rewardedVideoAvailable)
        {
            IronSourceEvents.onRewardedVideoAdShowFailedEvent?.Invoke(new IronSourceError(509, "no rewarded video is available"));
            return;
        }
        IronSourceEvents.onRewardedVideoAdOpenedEvent?.Invoke();
        IronSourceEvents.onRewardedVideoAdStartedEvent?.Invoke();
        IronSourceEvents.onRewardedVideoAdEndedEvent?.Invoke();
        IronSourceEvents.onRewardedVideoAdRewardedEvent?.Invoke(new IronSourcePlacement());
        IronSourceEvents.onRewardedVideoAdClosedEvent?.Invoke();
    }

    public void onApplicationPause(bool isPaused)
    {
        Debug.Log(isPaused ? "IronSource: application paused" : "IronSource: application resumed");
    }
}

public class IronSourceConfig
{
    public static IronSourceConfig Instance { get; } = new IronSourceConfig();

    // The callbacks are always raised on the client here: there is no server to call.
    public void setClientSideCallbacks(bool status)
    {
    }
}

public static class IronSourceAdUnits
{
    public const string REWARDED_VIDEO = "rewardedvideo";
    public const string INTERSTITIAL = "interstitial";
}

public class IronSourceError
{
    readonly int code;
    readonly string description;

    public IronSourceError(int code, string description)
    {
        this.code = code;
        this.description = description;
    }

    public override string ToString()
    {
        return code + " : " + description;
    }
}

public class IronSourcePlacement
{
}

public static class IronSourceEvents
{
    public static Action onInterstitialAdReadyEvent;
    public static Action<IronSourceError> onInterstitialAdLoadFailedEvent;
    public static Action onInterstitialAdShowSucceededEvent;
    public static Action<IronSourceError> onInterstitialAdShowFailedEvent;
    public static Action onInterstitialAdClickedEvent;
    public static Action onInterstitialAdOpenedEvent;
    public static Action onInterstitialAdClosedEvent;

    public static Action onRewardedVideoAdOpenedEvent;
    public static Action onRewardedVideoAdClosedEvent;
    public static Action<bool> onRewardedVideoAvailabilityChangedEvent;
    public static Action onRewardedVideoAdStartedEvent;
    public static Action onRewardedVideoAdEndedEvent;
    public static Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;
    public static Action<IronSourceError> onRewardedVideoAdShowFailedEvent;
}
