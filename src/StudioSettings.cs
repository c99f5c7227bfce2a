/*
 * Supplies fixed studio name and contact strings chosen by the studio enum, and exposes a lazily
 * loaded shared instance from a Resources asset named StudioSettings.
 */
using UnityEngine;

public class StudioSettings : ScriptableObject
{
    static StudioSettings instance;


    public enum Studio
    {
        A_Zenvovo
    }

    public Studio studio;

    public string Name
    {
        get
        {
            // The enum has one member, and the fallback return gives the same text for values cast
            // outside it, so every studio value yields one result; Email and ContactEmail follow
            // the same pattern.
            switch (studio)
            {
                case Studio.A_Zenvovo:

                    return "Battle Zenvovo Studio";
            }
            return "Battle Zenvovo Studio"; 
        }
    }

    public string Email
    {
        get
        {
            switch (studio)
            {
                case Studio.A_Zenvovo:

                    return "contact@zenvovo.example";
            }
            return "contact@zenvovo.example"; 
        }
    }

    public string ContactEmail
    {
        get
        {
            switch (studio)
            {
                case Studio.A_Zenvovo:

                    return "contact@zenvovo.example";
            }
            return "contact@zenvovo.example";
        }
    }

    public static StudioSettings Instance
    {
        get
        {
            // Loaded on first access and cached; if no asset exists, a new default instance is
            // created and kept.
            if (instance == null)
            {
                instance = AdNetworkSettingsHelper.GetResourceInstance<StudioSettings>(
                    "_Scripts/Advertising",
                    "Resources",
                    "StudioSettings",
                    "asset"
                    );
            }
            return instance;
        }
    }
}
