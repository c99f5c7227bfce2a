// The engine's part: starts the SDKs, builds a scene from the game's classes and runs it for 13 s of game time.
using System;
using System.Collections.Generic;
using System.Linq;
using DeltaDNA;
using UnityEngine;

DDNA.Instance.Campaigns["logoScreenShowed"] = new Dictionary<string, object> { { "geometry_isBiggerLevel1", true } };
DDNA.Instance.StartSDK();
Engine.Boot(typeof(IronSourceAdNetwork).Assembly);

ABTest_BiggerLevel abTest = new GameObject("ABTest").AddComponent<ABTest_BiggerLevel>();
new GameObject("Analytics").AddComponent<AnalyticsManager>();
new GameObject("Ads").AddComponent<IronSourceAdUnitsInitializer>();

AgentSpawner spawner = new GameObject("AgentSpawner").AddComponent<AgentSpawner>();
spawner.agentPrefab = new GameObject("Agent");
new GameObject("SpawnPoint1").transform.parent = spawner.transform;
new GameObject("SpawnPoint2").transform.parent = spawner.transform;

GameObject fighter = new GameObject("Fighter");
fighter.AddComponent<BaseCharacterController>();
GameObject fist = new GameObject("Fist");
fist.transform.parent = fighter.transform;
fist.AddComponent<CapsuleCollider>();
fist.AddComponent<AttackLimb>().type = eAttackLimb.Hand;

Engine.Step(13);
Engine.Pause(true);
Engine.Pause(false);

Console.WriteLine("IsBiggerLevel1: " + abTest.IsBiggerLevel1);
Console.WriteLine("Agents spawned: " + spawner.transform.Cast<Transform>().Count(t => t.name == "Agent(Clone)"));
Console.WriteLine("Fighter MotionType: " + fighter.GetComponent<Animator>().GetFloat("MotionType"));
