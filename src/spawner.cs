/*
 * Spawns the vihu prefab at the spawn points in turn, first after 0.2 seconds and then every delay
 * seconds, and pauses while the game is over or Enemy.count is at maxEnemies.
 */
using UnityEngine;
using System;

[Serializable]
public class spawner : MonoBehaviour
{
    public GameObject vihu;
    public float delay = 1.5f;
    public Transform[] spawnPoints;
    public int spawned;
    public int maxEnemies = 10;
    public int hazardCount = 5;
    public float spawnWait = 0.9f;
    private int ransu;
    public virtual void Start()
    {
        spawned = 0;
        InvokeRepeating("Spawn", 0.2f, delay);
    }
    public virtual void Spawn()
    {
        if (Score.gameOver || Enemy.count >= maxEnemies) return;
        GameObject nextVihu = null;
        // A null slot spawns nothing, yet the index still moves on and spawned still grows.
        if (spawnPoints[ransu]) nextVihu = (GameObject)Instantiate(vihu, spawnPoints[ransu].position, Quaternion.identity);
        ransu++;
        if (ransu >= spawnPoints.Length) ransu = 0;
        spawned++;
    }
}
