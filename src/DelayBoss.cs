/*
 * Turns on the first child object time_delay_boss_appear seconds (default 90) after Start.
 */
using UnityEngine;

public class DelayBoss : MonoBehaviour {

	public float time_delay_boss_appear = 90;
	void Start () 
	{
		Invoke ("DelayBossAppear", time_delay_boss_appear);
	}
	
	void DelayBossAppear()
	{
		gameObject.transform.GetChild (0).gameObject.SetActive (true);
	}
}
