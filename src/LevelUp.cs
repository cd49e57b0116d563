/*
 * Tracks experience and level and animates a bar's x scale: Update passes any nonzero expBonus to
 * UpdateBarLevel, which sets the start and end fractions, and FixedUpdate then lerps the bar
 * between them over timeLimit seconds.
 */
using UnityEngine;
using UnityEngine.UI;


public class LevelUp : MonoBehaviour
{
	public int expLevelUp = 100;
	//Get level current of player
	private int currentExp, currentExpNew, currentLevel;
	//The total exp player gained
	public int expBonus;
	private Image healthBar;
	private bool isUpdate;
	private float currentTime, to, from;
	private float timeLimit = 1.0f;

	void Start ()
	{
		currentExp = 0;
		currentLevel = 1;
		healthBar = GameObject.Find ("health_bar").GetComponent<Image> ();
	}

	void Update ()
	{
		if (expBonus != 0) {
			UpdateBarLevel (expBonus);
		}

		if (Input.GetKeyDown ("1")) {
			expBonus = 40;
		}

		Debug.Log ("a");

	}

	void FixedUpdate ()
	{
		if (isUpdate) {
			Debug.Log ("to " + to);
			Debug.Log ("from " + from);
			ValueTo (to, from);
		}
	}

	private void UpdateBarLevel (int expbonus)
	{
		// Each level needs currentLevel * expLevelUp exp, so at level 2 with 50 exp, a bonus of 40
		// gives 90/200 = 0.45.
		float value = (float)(expbonus + currentExp) / (float)(currentLevel * expLevelUp);

		if (value < 1) {
			to = (float)currentExp / (float)(currentLevel * expLevelUp);
			currentExp += expbonus;
			from = value;
			expBonus = 0;
			currentTime = 0;
			isUpdate = true;
		} else {
			// Overflow carries into the next level: 80 exp plus 40 at level 1 leaves 20, then
			// 20/200 = 0.1.
			int carriedExp = expbonus + currentExp - currentLevel * expLevelUp;
			currentLevel += 1;
			Debug.Log ("Level current = " + currentLevel);
			currentExp = 0;
			UpdateBarLevel (carriedExp);
		}
	}

	private void ValueTo (float a, float b)
	{
		currentTime += Time.deltaTime ;
		float result = Mathf.Lerp (a, b, currentTime / timeLimit);
		healthBar.transform.localScale = new Vector3 (result, 1, 1);
		if(result == b){
			isUpdate = false;
			to = 0;
			from = 0;
		}
	}

}
