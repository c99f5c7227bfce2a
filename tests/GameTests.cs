using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DeltaDNA;
using UnityEngine;
using Xunit;

// The engine's state is static: these tests run one after another, and only one of them boots the game.
public class GameTests
{
    class Fighter : BaseCharacterController
    {
        public readonly List<string> calls = new List<string>();

        public GameObject Target
        {
            set { targetEnemy = value; }
        }

        protected override void Start()
        {
            base.Start();
            EnterState[punchStateHash] = previous => calls.Add("enter punch");
            LeaveState[punchStateHash] = next => calls.Add("leave punch");
            EnterState[kickStateHash] = previous => calls.Add("enter kick");
            UpdateState[kickStateHash] = deltaTime => calls.Add("update kick");
        }

        protected override void FixedUpdate()
        {
            base.FixedUpdate();
            UpdateOreintation();
        }
    }

    static string Capture(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter writer = new StringWriter();
        Console.SetOut(writer);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return writer.ToString();
    }

    static int Copies(AgentSpawner spawner)
    {
        return spawner.transform.Cast<Transform>().Count(t => t.name == "Agent(Clone)");
    }

    [Fact]
    public void ABTestReadsTheBiggerLevelFromTheCampaignAndStaysSingle()
    {
        DDNA.Instance.Campaigns["logoScreenShowed"] = new Dictionary<string, object> { { "geometry_isBiggerLevel1", true } };
        DDNA.Instance.StartSDK();
        ABTest_BiggerLevel test = new GameObject("ABTest").AddComponent<ABTest_BiggerLevel>();
        Engine.Step(0.02f);

        Assert.True(test.IsBiggerLevel1);
        Assert.True(new GameObject("Second ABTest").AddComponent<ABTest_BiggerLevel>() == null);
        Assert.True(test);
    }

    [Fact]
    public void AdsPlayOnlyOnceTheAdSdkIsStarted()
    {
        Assert.False(IronSourceAdNetwork.PlayAd(true));
        Assert.False(IronSourceAdNetwork.PlayAd(false));

        Engine.Boot(typeof(IronSourceAdNetwork).Assembly);

        Assert.True(IronSourceAdNetwork.PlayAd(true));
        Assert.True(IronSourceAdNetwork.PlayAd(false));
        Assert.True(IronSourceAdNetwork.PlayAd(false));
    }

    [Fact]
    public void AdSdkInitializerSurvivesLevelLoadsAndForwardsPauses()
    {
        IronSourceAdUnitsInitializer initializer = new GameObject("Ads").AddComponent<IronSourceAdUnitsInitializer>();
        Engine.LoadLevel(1);

        Assert.True(initializer);
        Assert.Contains("IronSource: application paused", Capture(() => Engine.Pause(true)));
        Assert.Contains("IronSource: application resumed", Capture(() => Engine.Pause(false)));
    }

    [Fact]
    public void AnalyticsRestoresTotalsCountsWatchesAndSendsThem()
    {
        PlayerPrefs.SetInt("DVWTotal", 5);
        GameObject managers = new GameObject("Managers");
        GameObject.DontDestroyOnLoad(managers);
        AnalyticsManager analytics = managers.AddComponent<AnalyticsManager>();
        Engine.Step(0.02f);
        Assert.Equal(5, analytics.m_DeathVideosWatchedTotal);

        analytics.IncrementDeathWatches();
        analytics.IncrementDeathWatches();
        Assert.Equal(7, PlayerPrefs.GetInt("DVWTotal"));
        Assert.Contains("Analytics event DeathVideos: DeathVideosWatchedTotal=7, DeathVideosWatchedSession=2, NumberOfDeathWatches=2",
            Capture(analytics.SendOffDeathVideos));

        Engine.LoadLevel(2);
        Assert.Equal(0, analytics.m_NumberOfDeathWatches);
        Assert.Equal(2, analytics.m_DeathVideosWatchedSession);
    }

    [Fact]
    public void SpawnerMakesAgentsAtItsSpawnPointsAndDestroysThemLater()
    {
        GameObject prefab = new GameObject("Agent");
        AgentSpawner spawner = new GameObject("Spawner").AddComponent<AgentSpawner>();
        spawner.agentPrefab = prefab;
        new GameObject("Spawn Point A").transform.parent = spawner.transform;
        new GameObject("Spawn Point B").transform.parent = spawner.transform;
        AgentSpawner empty = new GameObject("Empty Spawner").AddComponent<AgentSpawner>();
        empty.agentPrefab = prefab;

        Engine.Step(13);
        Assert.Equal(2, Copies(spawner));
        Assert.Equal(0, Copies(empty));

        Transform first = spawner.transform.Cast<Transform>().First(t => t.name == "Agent(Clone)");
        Engine.Step(4);
        Assert.True(first == null);
        Assert.Equal(1, Copies(spawner));
    }

    [Fact]
    public void AttackLimbTurnsItsColliderOffAndOn()
    {
        GameObject fist = new GameObject("Fist");
        CapsuleCollider collider = fist.AddComponent<CapsuleCollider>();
        AttackLimb limb = fist.AddComponent<AttackLimb>();

        limb.Enable(false);
        Assert.False(collider.enabled);
        limb.Enable(true);
        Assert.True(collider.enabled);
    }

    [Fact]
    public void CharacterControllerCallsStateHandlersAndTurnsAndEasesMotionTowardItsTarget()
    {
        GameObject body = new GameObject("Fighter");
        Fighter fighter = body.AddComponent<Fighter>();
        Animator animator = body.GetComponent<Animator>();
        animator.Play("Combat.Punch");
        Engine.Step(0.02f);
        animator.Play("Combat.Kick");
        Engine.Step(0.02f);

        Assert.Equal(new[] { "enter punch", "leave punch", "enter kick", "update kick" }, fighter.calls);
        Assert.Equal(0, animator.GetFloat("MotionType"));

        GameObject enemy = new GameObject("Enemy");
        enemy.transform.position = new Vector3(10, 0, 0);
        fighter.Target = enemy;
        Engine.Step(0.5f);
        float halfway = animator.GetFloat("MotionType");
        Engine.Step(0.5f);
        Assert.InRange(halfway, 0.5f, animator.GetFloat("MotionType") - 0.1f);
        Assert.InRange(body.transform.forward.x, 0.99f, 1.01f);
    }

    [Fact]
    public void SettingsAreMadeOnceAndTakeTheDeviceId()
    {
        Assert.Same(IronSourceSettings.Instance, IronSourceSettings.Instance);
        IronSourceSettings.Instance.SetUserID();
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, IronSourceSettings.Instance.UserID);
        Assert.Same(SwitcherSettings.Instance, SwitcherSettings.Instance);
        Assert.Equal("Battle Zenvovo Studio", StudioSettings.Instance.Name);
        Assert.Equal("contact@zenvovo.example", StudioSettings.Instance.ContactEmail);
    }
}
