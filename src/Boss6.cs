/*
 * Pressing key 6 destroys this boss, opens the SpawnBoss6 door and schedules another boss.
 */
using UnityEngine;

public class Boss6 : MonoBehaviour {
	
	void Update () 
	{
		if (Input.GetKeyDown ("6")) {
			Debug.Log ("boss 6 die");
			Destroy (gameObject);
			SpawnBoss6.intance.DestroyDoor ();
			SpawnBoss6.intance.SpawnBoss ();
		}
	}
}
