/*
 * Every delay seconds, places the vihu prefab at a random spawn point facing a random yaw, unless
 * the game is over or Zombie.count is at maxZombies, then calls Zombie.Calculate(1).
 */
using UnityEngine;
using System;

[Serializable]
public class spawnerZombie : MonoBehaviour
{
    public GameObject vihu;
    public float delay = 1.5f;
    public Transform[] spawnPoints;
    public int spawned;
    public int maxZombies = 10;
    public virtual void Start()
    {
        spawned = 0;
        InvokeRepeating("Spawn", delay, delay);
    }
    public virtual void Spawn()
    {
        if (Score.gameOver || Zombie.count >= maxZombies) return;
        int spawnIndex = 0;
        spawnIndex = UnityEngine.Random.Range(0, spawnPoints.Length);
        GameObject nextVihu = null;
        // Integer Range excludes its maximum, so the yaw runs from -111 to 110 degrees.
        nextVihu = (GameObject)Instantiate(vihu, spawnPoints[spawnIndex].position, Quaternion.Euler(0f, UnityEngine.Random.Range(-111, 111), 0f));
        Zombie.Calculate(1);
        spawned++;
    }
}
