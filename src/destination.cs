/*
 * Makes a NavMeshAgent chase the Player-tagged object by setting the agent's destination to the
 * player's position on a fixed interval.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class destination : MonoBehaviour
{
    public Transform player;
    public NavMeshAgent getGoal;
    public bool turnedOn = false;
    public float tracingFrequency = 1.0f;
    public virtual void Start()
    {
        if (!getGoal)
            getGoal = (NavMeshAgent) this.GetComponent(typeof(NavMeshAgent));
        if (!player)
            player = GameObject.FindWithTag("Player").transform;
        // The first retarget comes after half a second, then one every tracingFrequency seconds;
        // changing tracingFrequency after Start has no effect.
        InvokeRepeating("TracePlayer", 0.5f, tracingFrequency);
    }

    public virtual void TracePlayer()
    {
        getGoal.destination = player.position;
    }
}
