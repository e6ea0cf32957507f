/*
 * Every delay seconds, starting after one delay, spawns the vihu prefab at a random spawn point
 * unless the game is over or Enemy.count has reached maxEnemies; spawned counts only the spawns
 * that happened.
 */
using UnityEngine;
using System;

[Serializable]
public class spawnManager : MonoBehaviour
{
    public GameObject vihu;
    public float delay = 1.5f;
    public Transform[] spawnPoints;
    public int spawned;
    public int maxEnemies = 10;
    public virtual void Start()
    {
        spawned = 0;
        InvokeRepeating("Spawn", delay, delay);
    }
    public virtual void Spawn()
    {
        if (Score.gameOver || Enemy.count >= maxEnemies) return;
        int spawnIndex = 0;
        spawnIndex = UnityEngine.Random.Range(0, spawnPoints.Length);
        GameObject nextVihu = null;
        nextVihu = (GameObject)Instantiate(vihu, spawnPoints[spawnIndex].position, Quaternion.identity);
        spawned++;
    }
}
