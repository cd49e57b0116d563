/*
 * Drains energy by numberHealthChange every physics step and scales the "health_bar" image's x to
 * the remaining fraction. Start must run first, since it sets level 1 and full energy of 1100 (100
 * per level plus 1000).
 */
using UnityEngine;
using UnityEngine.UI;
public class Energy : MonoBehaviour 
{

	float currentEnergy;
	int currentLevel;
	Image healthBar;
	float energyLevelUp = 1000;

    //  Health points
	public float numberHealthChange = -0.1f;

	// Use this for initialization
	void Start () 
	{
		currentLevel = 1;
		currentEnergy = currentLevel * 100 + energyLevelUp;
		healthBar = GameObject.Find("health_bar").GetComponent<Image>();
	}

    
	// FixedUpdate is called once per physics step
	void FixedUpdate () 
	{
		// Decrease health per physics step
		UpdateBarLevel(numberHealthChange);
	}

	
	/// <summary>
	/// The fraction uses energy plus the change before energy is clamped, then is itself clamped to
	/// 0..1; from 1100, -0.1 gives 1099.9/1100.
	/// </summary>
	private void UpdateBarLevel (float energyChange)
	{
		//Maths
		float calcHealth = (currentEnergy + energyChange) / (currentLevel*100 + energyLevelUp);

		//Clamping
		if (calcHealth < 0)
		{
			calcHealth = 0;
		}
		if (calcHealth > 1)
		{
			calcHealth = 1;
		}

		//Assigning
		currentEnergy += energyChange;
		if (currentEnergy > (currentLevel*100 + energyLevelUp))
		{
			currentEnergy = (currentLevel * 100 + energyLevelUp);
		}
		if (currentEnergy < 0)
		{
			currentEnergy = 0;
		}

        // Any other value written to the public field lasts only one step.
        numberHealthChange = -0.1f;
		healthBar.transform.localScale = new Vector3(calcHealth, 1, 1);
	}

}
