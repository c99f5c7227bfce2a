/*
 * Wraps the ironSource SDK for interstitial and rewarded video ads. Initialize runs automatically
 * when the game loads: it sets the user ID, subscribes the callbacks, initializes both ad units
 * and preloads the first interstitial. The callbacks keep two static availability flags up to
 * date. The public methods show an ad when either its flag or the SDK's own readiness check says
 * one is available.
 */
using UnityEngine;

public static class IronSourceAdNetwork
{
    static IronSourceSettings settings;

    #region Initialization

    /// <summary>
    /// Unity calls this once at startup without any scene object, so the SDK is set up before any
    /// scene code needs ads.
    /// </summary>
    [RuntimeInitializeOnLoadMethod]
    static void Initialize()
    {

        settings = IronSourceSettings.Instance;
        IronSource.Agent.reportAppStarted();
        IronSourceConfig.Instance.setClientSideCallbacks(true);
        // UserID writes a static field, so the advertiser ID is shared by every IronSourceSettings
        // instance.
        settings.UserID = IronSource.Agent.getAdvertiserId();

        // EVENTS

        IronSourceEvents.onInterstitialAdReadyEvent += InterstitialAdReadyEvent;
        IronSourceEvents.onInterstitialAdLoadFailedEvent += InterstitialAdLoadFailedEvent;
        IronSourceEvents.onInterstitialAdShowSucceededEvent += InterstitialAdShowSucceededEvent;
        IronSourceEvents.onInterstitialAdShowFailedEvent += InterstitialAdShowFailedEvent;
        IronSourceEvents.onInterstitialAdClickedEvent += InterstitialAdClickedEvent;
        IronSourceEvents.onInterstitialAdOpenedEvent += InterstitialAdOpenedEvent;
        IronSourceEvents.onInterstitialAdClosedEvent += InterstitialAdClosedEvent;

        // The handlers are attached before init so that availability callbacks raised during setup
        // are received.
        IronSourceEvents.onRewardedVideoAdOpenedEvent += RewardedVideoAdOpenedEvent;
        IronSourceEvents.onRewardedVideoAdClosedEvent += RewardedVideoAdClosedEvent;
        IronSourceEvents.onRewardedVideoAvailabilityChangedEvent += RewardedVideoAvailabilityChangedEvent;
        IronSourceEvents.onRewardedVideoAdStartedEvent += RewardedVideoAdStartedEvent;
        IronSourceEvents.onRewardedVideoAdEndedEvent += RewardedVideoAdEndedEvent;
        IronSourceEvents.onRewardedVideoAdRewardedEvent += RewardedVideoAdRewardedEvent;
        IronSourceEvents.onRewardedVideoAdShowFailedEvent += RewardedVideoAdShowFailedEvent;

        IronSource.Agent.setUserId(settings.UserID);
        IronSource.Agent.init(IronSourceSettings.Instance.appID, IronSourceAdUnits.REWARDED_VIDEO, IronSourceAdUnits.INTERSTITIAL);

        IronSource.Agent.loadInterstitial();
    }

    #endregion

    #region Callback Functions

    /// <summary>
    /// Cached readiness from callbacks; the show methods also ask the SDK directly, so a stale
    /// false does not block an ad.
    /// </summary>
    private static bool rewardedVideoAvailable;
    private static bool interstitialVideoAvailable;
    
   
    static void InterstitialAdLoadFailedEvent(IronSourceError error)
    {
        UnityEngine.Debug.LogFormat("<color=red>" + "IronSource Interstitial Load Failed: " + "</color>" + error.ToString());
    }
   
    static void InterstitialAdShowSucceededEvent()
    {
    }
   
    static void InterstitialAdShowFailedEvent(IronSourceError error)
    {
        UnityEngine.Debug.LogFormat("<color=red>" + "IronSource Interstitial Ad Show Failed: " + "</color>" + error.ToString());
    }
   
    static void InterstitialAdClickedEvent()
    {
    }

    /// <summary>
    /// Cleared on close, not on show; the next ready event sets it again.
    /// </summary>
    static void InterstitialAdClosedEvent()
    {
        interstitialVideoAvailable = false;
    }
   
    static void InterstitialAdReadyEvent()
    {
        interstitialVideoAvailable = true;
    }
   
    static void InterstitialAdOpenedEvent()
    {
    }
    
    static void RewardedVideoAdOpenedEvent()
    {
    }
   
    static void RewardedVideoAdClosedEvent()
    {
        rewardedVideoAvailable = false;
    }
   
    /// <summary>
    /// The SDK reports availability both ways, so this flag follows it rather than only being
    /// cleared on close.
    /// </summary>
    static void RewardedVideoAvailabilityChangedEvent(bool available)
    {   
        rewardedVideoAvailable = available;
    }
   
    static void RewardedVideoAdStartedEvent()
    {   
    }
   
    static void RewardedVideoAdEndedEvent()
    {   
    }
   
    static void RewardedVideoAdRewardedEvent(IronSourcePlacement placement)
    {    
    }
   
    static void RewardedVideoAdShowFailedEvent(IronSourceError error)
    {
        UnityEngine.Debug.LogFormat("<color=red>" + "IronSource Rewarded Ad Show Failed: " + "</color>" + error.ToString());
    }
    #endregion

    #region Public API

    /// <summary>
    /// Returns true when a show was requested, which does not mean the ad finished or was rewarded.
    /// </summary>
    public static bool PlayAd(bool isIncentivized)
    {
        if (isIncentivized)
            return PlayIncentivizedAd();
        else
            return PlayNormalAd();
    }

    public static bool PlayNormalAd() {
        if (interstitialVideoAvailable || IronSource.Agent.isInterstitialReady())
        {
            IronSource.Agent.showInterstitial();
            // The next interstitial is requested right after showing, so one can become ready
            // again.
            IronSource.Agent.loadInterstitial();
            return true;
        }
        else
        {
            UnityEngine.Debug.LogFormat("<color=red>" + "Didnt passed the boolean " + "</color>");
            return false;
        }
    }

    public static bool PlayIncentivizedAd()
    {
        if (rewardedVideoAvailable || IronSource.Agent.isRewardedVideoAvailable())
        {
            IronSource.Agent.showRewardedVideo();
            return true;
        }
        else
        {
            UnityEngine.Debug.LogFormat("<color=red>" + "Didnt passed the boolean " + "</color>");
            return false;
        }
    }

    #endregion
}
