/*
 * Holds a persistent singleton that asks the DeltaDNA engagement service for a decision at Start
 * and stores whether the bigger-level variant is on, next to enemy count and time limits set in
 * the inspector. Awake keeps the first instance across scene loads and destroys any later copies.
 * The engagement callback turns the response into JSON, extracts its parameters object as JSON
 * text and passes it to GetTestValue, which reads a single flag.
 */
using DeltaDNA;
using MiniJSON;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ABTest_BiggerLevel : MonoBehaviour {

    public static ABTest_BiggerLevel instance;

    [SerializeField]
    private int numberOfEnemies;
    [SerializeField]
    private int secondsToBeat;
    [SerializeField]
    private int minutesToBeat;

    /// <summary>
    /// Stays false while the request is pending, when the SDK had not started, or when the response
    /// lacks the flag.
    /// </summary>
    private bool isBiggerLevel1;
    public bool IsBiggerLevel1
    {
        get
        {
            return isBiggerLevel1;
        }
    }

    public int NumberOfEnemies
    {
        get
        { 
           return numberOfEnemies;
        }
    }

    public int SecondsToBeat
    {
        get
        {
            return secondsToBeat;
        }
    }

    public int MinutesToBeat
    {
        get
        {
            return minutesToBeat;
        }
    }

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    void Start () {

        LoadTest();
	}
	
	void LoadTest () {

        // When the SDK has not started, no request is sent and the flag keeps its default of
        // false.
        if (DDNA.Instance.HasStarted)
        {

            Engagement engagement = new Engagement("logoScreenShowed");
            engagement.AddParam("decision_logoScreenNumber", 2);

            DDNA.Instance.RequestEngagement(engagement, response =>
            {
                // The response is serialized and parsed again so that only the parameters entry
                // can be picked out and passed on as JSON text.
                string responseString = MiniJSON.Json.Serialize(response);
                Debug.Log("GAMEPLAY: " + responseString);

                if (responseString != null)
                {
                    Dictionary<string, object> jsonResponse = MiniJSON.Json.Deserialize(responseString) as Dictionary<string, object>;

                    // Stays empty when the response has no parameters key.
                    string jsonTxt = String.Empty;
                    foreach (var pair in jsonResponse)
                    {
                        if (pair.Key == "parameters")
                        {
                            jsonTxt = MiniJSON.Json.Serialize(pair.Value);
                            Debug.Log(jsonTxt);
                        }
                    }
                    GetTestValue(jsonTxt);
                }
                else
                {
                    isBiggerLevel1 = false;
                }

            });


        }
    }


    private void GetTestValue(string jsonTxt)
    {
        Dictionary<string, object> jsondict = MiniJSON.Json.Deserialize(jsonTxt) as Dictionary<string, object>;
        foreach (var kvp in jsondict)
        {
            // Upper-casing the key makes the match ignore case; all other keys are skipped.
            switch (kvp.Key.ToUpper())
            {
                case "GEOMETRY_ISBIGGERLEVEL1":
                    // The unboxing cast throws if the value is not a boolean.
                    this.isBiggerLevel1 = (bool)kvp.Value;
                    break;
            }

        }

    }

}
