/*
 * Scales a boss's health bar by remaining health and hides it at zero; Start caches the child bar
 * in a static field, which HealthBossUpdate needs first.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBoss : MonoBehaviour 
{
	public static GameObject healthBarBoss;
	BoxingEnemy script;	
	float bossScaleX;
	GameObject boss;

	// Use this for initialization
	void Start () 
	{	
		healthBarBoss = gameObject.transform.GetChild(0).gameObject;
		healthBarBoss.transform.localScale = new Vector3 (1, 1, 1);
		boss = gameObject.transform.parent.gameObject;
		bossScaleX = boss.transform.localScale.x;
	}
	
	public static void HealthBossUpdate(int health, int maxHealth) 
	{
		// For example, 30 of 120 health gives x scale 0.25.
		healthBarBoss.transform.localScale = new Vector3 ((float)health/maxHealth, 1, 1);
		if((float)health/maxHealth <= 0)
		{
			healthBarBoss.transform.parent.gameObject.SetActive (false);
		}

	}

	void Update()
	{
		if(bossScaleX!=boss.transform.localScale.x)
		{
			bossScaleX = boss.transform.localScale.x;
			// Counters each flip of the boss so the bar keeps facing one way.
			gameObject.transform.localScale = new Vector3 (gameObject.transform.localScale.x*-1, 1, 1);
		}
	}
}
