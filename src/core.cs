using UnityEngine;

/// <summary>
/// The level's core object. It holds the pause state that pause, the cars and the buttons read,
/// and its Start begins the level: the run's score state and the enemy, zombie and civilian
/// counts start over.
/// </summary>
[System.Serializable]
public class core : MonoBehaviour {
	
	public static bool isPaused;
	
	public virtual void Start () {
		Score.Start ();
		Enemy.Reset ();
		Zombie.Reset ();
		Civilian.Reset ();
	}
}
