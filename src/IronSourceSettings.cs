/*
 * Holds ironSource settings as a ScriptableObject loaded lazily from a Resources asset named
 * IronSourceSettings, with a default-valued instance created if the asset is missing.
 */
using UnityEngine;

public class IronSourceSettings : ScriptableObject
{
    static IronSourceSettings instance;
    
    public string appID = "Android AppID";
    
    public static IronSourceSettings Instance
    {
        get
        {
            if (instance == null)
            {
                instance = AdNetworkSettingsHelper.GetResourceInstance<IronSourceSettings>(
                    "_FPSProject/Scripts/Advertisements",
                    "Resources",
                    "IronSourceSettings",
                    "asset");
            }
            return instance;
        }
    }

    /// <summary>
    /// Static, so Unity does not serialize it into the asset, and every instance reads and writes
    /// the same value through UserID.
    /// </summary>
    public static string userID = "Android UserID";

    public string UserID
    {
        get { 
            return userID; 
        }
        set { 
            userID = value; 
        }
    }

    /// <summary>
    /// Replaces the shared user ID with Unity's device identifier.
    /// </summary>
    public void SetUserID()
    {
        userID = SystemInfo.deviceUniqueIdentifier;
    }
}
