/*
 * Every delay seconds, spawns a random vihu prefab at a random spawn point and turns it toward the
 * end point with the same index. It then hands that end point to the object's civilianAI as its
 * target, capped by maxCivilians.
 */
using UnityEngine;
using System;

[Serializable]
public class spawnerCivilian : MonoBehaviour
{
    public GameObject[] vihu;
    public float delay = 1.5f;
    public Transform[] spawnPoints;
    public Transform[] endPoints;
    public int spawned;
    public int maxCivilians = 8;
    private int i;
    public virtual void Start()
    {
        spawned = 0;
        InvokeRepeating("Spawn", delay, delay);
    }
    public virtual void Spawn()
    {
        if (Score.gameOver || Civilian.count >= maxCivilians) return;
        int spawnIndex = 0;
        spawnIndex = UnityEngine.Random.Range(0, spawnPoints.Length);
        GameObject nextVihu = null;
        nextVihu = (GameObject)Instantiate(vihu[UnityEngine.Random.Range(0, vihu.Length)], spawnPoints[spawnIndex].position, Quaternion.identity);
        // endPoints must be at least as long as spawnPoints, since both are read with the same
        // index.
        nextVihu.transform.LookAt(endPoints[spawnIndex]);
        ((civilianAI)nextVihu.GetComponent(typeof(civilianAI))).SetTarget(endPoints[spawnIndex]);
        i++;
        if (i >= spawnPoints.Length) i = 0;
        spawned++;
    }
}
