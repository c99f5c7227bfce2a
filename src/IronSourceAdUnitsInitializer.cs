/*
 * Keeps its GameObject alive across scene loads and passes every application pause and resume on
 * to the ironSource SDK.
 */
using UnityEngine;

public class IronSourceAdUnitsInitializer: MonoBehaviour
{

    void Awake()
    {
        GameObject.DontDestroyOnLoad(gameObject);
    }

    void OnApplicationPause(bool isPaused)
    {
        IronSource.Agent.onApplicationPause(isPaused);
    }
}
