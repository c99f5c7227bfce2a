// Stand-in for the DeltaDNA SDK and its Engage service: decisions are answered from the campaigns set up here.
using System;
using System.Collections.Generic;

namespace DeltaDNA
{
    public class DDNA
    {
        public static DDNA Instance { get; } = new DDNA();

        // Decision point -> the parameters that the Engage service answers with.
        public Dictionary<string, Dictionary<string, object>> Campaigns = new Dictionary<string, Dictionary<string, object>>();

        public bool HasStarted { get; private set; }

        public void StartSDK()
        {
            HasStarted = true;
        }

        public void RequestEngagement(Engagement engagement, Action<Dictionary<string, object>> callback)
        {
            callback(new Dictionary<string, object>
            {
                { "decisionPoint", engagement.DecisionPoint },
                { "parameters", Campaigns.GetValueOrDefault(engagement.DecisionPoint) ?? new Dictionary<string, object>() }
            });
        }
    }

    public class Engagement
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public string DecisionPoint { get; }

        public Engagement(string decisionPoint)
        {
            DecisionPoint = decisionPoint;
        }

        public Engagement AddParam(string name, object value)
        {
            parameters[name] = value;
            return this;
        }
    }
}
