/*
 * Loads a ScriptableObject from Resources by resource name, or creates a new in-memory instance
 * with default field values when no asset is found.
 */
using UnityEngine;

public static class AdNetworkSettingsHelper {

    public static T GetResourceInstance<T>(string settingsPathExceptFinalFolder, string settingsFinalFolder, string resourceName, string extension) where T : ScriptableObject
    {
        // Only resourceName affects the lookup; the other arguments are not read here.
        T instance = Resources.Load(resourceName) as T;

        if (instance == null)
        {
            instance = ScriptableObject.CreateInstance<T>();
        }
        return instance;
    }
}
