/*
 * Counts death, ammo and power-up video views and reports them to Unity Analytics as custom
 * events. Totals survive restarts through PlayerPrefs, session counters last as long as this
 * component, and per-level counters are zeroed at Start and after each level load. Callers use the
 * Increment methods when a video is watched and the SendOff methods to report the current figures.
 * Instance is assigned in Start, so it is null until Start has run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class AnalyticsManager : MonoBehaviour
{

    public static AnalyticsManager Instance;

    /// <summary>
    /// Total fields persist under the DVWTotal, AVWTotal and PVWTotal keys; session fields begin at
    /// zero for each new component and are only ever incremented here.
    /// </summary>
    public int m_DeathVideosWatchedTotal = 0;
    public int m_DeathVideosWatchedSession = 0;
    public int m_AmmoVideosWatchedTotal = 0;
    public int m_AmmoVideosWatchedSession = 0;
    public int m_PowerUpVideosWatchedTotal = 0;
    public int m_PowerUpVideosWatchedSession = 0;

    /// <summary>
    /// Per-level counters cleared by RestartAnalyticStats.
    /// </summary>
    public int m_NumberOfDeaths;
    public int m_NumberOfDeathWatches;
    public int m_NumberOfAmmoWatches;

    void Start()
    {
        // The keys are missing on first launch, so the totals stay zero.
        if (PlayerPrefs.HasKey("DVWTotal"))
        {
            m_DeathVideosWatchedTotal = PlayerPrefs.GetInt("DVWTotal");
        }
        if (PlayerPrefs.HasKey("AVWTotal"))
        {
            m_AmmoVideosWatchedTotal = PlayerPrefs.GetInt("AVWTotal");
        }
        if (PlayerPrefs.HasKey("PVWTotal"))
        {
            m_PowerUpVideosWatchedTotal = PlayerPrefs.GetInt("PVWTotal");
        }

        Instance = this;
        RestartAnalyticStats();
    }


    /// <summary>
    /// Unity calls this after a level loads, so per-level counts cover only the current level while
    /// session and total counts keep growing.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        RestartAnalyticStats();
    }

    void RestartAnalyticStats()
    {
        m_NumberOfDeaths = 0;
        m_NumberOfDeathWatches = 0;
        m_NumberOfAmmoWatches = 0;
    }

    /// <summary>
    /// Sends a snapshot; the counters are not reset afterwards.
    /// </summary>
    public void SendOffDeathVideos()
    {
        Analytics.CustomEvent("DeathVideos", new Dictionary<string, object>
        {
            { "DeathVideosWatchedTotal", m_DeathVideosWatchedTotal },
            { "DeathVideosWatchedSession", m_DeathVideosWatchedSession },
            { "NumberOfDeathWatches", m_NumberOfDeathWatches },
            { "NumberOfDeaths", m_NumberOfDeaths }
        });
    }

    public void SendOffAmmoVideos()
    {
        Analytics.CustomEvent("AmmoVideos", new Dictionary<string, object>
        {
            { "AmmoVideosWatchedTotal", m_AmmoVideosWatchedTotal },
            { "AmmoVideosWatchedSession", m_AmmoVideosWatchedSession },
            { "NumberOfAmmoWatches", m_NumberOfAmmoWatches }
        });
    }

    public void SendOffPowerUpVideos()
    {
        Analytics.CustomEvent("PowerUpVideos", new Dictionary<string, object>
        {
            { "PowerUpVideosWatchedTotal", m_PowerUpVideosWatchedTotal },
            { "PowerUpVideosWatchedSession", m_PowerUpVideosWatchedSession }
        });
    }

    public void IncrementDeathWatches()
    {        
        m_DeathVideosWatchedTotal++;
        m_DeathVideosWatchedSession++;
        m_NumberOfDeathWatches++;
        // Only the total is persisted, written right after each increment.
        PlayerPrefs.SetInt("DVWTotal", m_DeathVideosWatchedTotal);
    }

    public void IncrementAmmoWatches()
    {        
        m_AmmoVideosWatchedTotal++;
        m_AmmoVideosWatchedSession++;
        m_NumberOfAmmoWatches++;
        PlayerPrefs.SetInt("AVWTotal", m_AmmoVideosWatchedTotal);
    }

    /// <summary>
    /// Power-up watches have no per-level counter.
    /// </summary>
    public void IncrementPowerUpWatches()
    {
        m_PowerUpVideosWatchedTotal++;
        m_PowerUpVideosWatchedSession++;
        PlayerPrefs.SetInt("PVWTotal", m_PowerUpVideosWatchedTotal);
    }
}
