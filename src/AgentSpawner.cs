/*
 * Spawns agent prefabs at random child spawn points on a fixed interval and destroys each agent
 * after a set lifetime. Start collects the spawn points and starts a coroutine that checks the
 * interval once per second, for as long as the object lives.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class AgentSpawner : MonoBehaviour
{
    public GameObject agentPrefab;
    public float spawnInterval = 5;
    public float destroyDelay = 10;

    List<Transform> spawnPoints = new List<Transform>();
    float timeAtLastSpawn;
	
	void Start()
    {
        // Only the children present at Start count as spawn points, so agents parented here later
        // are never chosen.
        foreach (Transform child in transform)
        {
            spawnPoints.Add(child);
        }
        timeAtLastSpawn = Time.time;

        // With no children the coroutine is not started, which avoids Random.Range over an empty
        // list.
        if (spawnPoints.Count > 0)
        {
            StartCoroutine("SpawnNewAgents");
        }
    }
	
	IEnumerator SpawnNewAgents()
    {
        while (true)
        {
            // Because this is checked once a second and uses a strict greater-than, a spawn can
            // come up to about a second after the interval has passed.
            if (Time.time - timeAtLastSpawn > spawnInterval)
            {
                Transform tr = spawnPoints[Random.Range(0, spawnPoints.Count)];

                // A destroyed spawn point tests false, so nothing spawns and the timer is not
                // reset, which makes the next check try again.
                if (tr)
                {
                    Quaternion rot = Quaternion.AngleAxis(Random.Range(0.0f, 360.0f), Vector3.up);
                    GameObject agent = Instantiate(agentPrefab, tr.position, rot);
                    agent.transform.parent = this.transform;
                    Destroy(agent, destroyDelay);
                    timeAtLastSpawn = Time.time;
                }
            }

            yield return new WaitForSeconds(1);
        }
    }
}
