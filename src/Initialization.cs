/*
 * Resets time scale to normal and writes a default for each missing settings key in Awake, then in
 * Start sets the enemy cap from the saved difficulty.
 */
using UnityEngine;

public class Initialization : MonoBehaviour {
	void Awake () 
	{
		Time.timeScale = 1;
		if (!PlayerPrefs.HasKey ("p_difficultCurrent")) {
			PlayerPrefs.SetInt("p_difficultCurrent",2);
		}
		if (!PlayerPrefs.HasKey ("p_volumeEffect")) {
			PlayerPrefs.SetFloat ("p_volumeEffect",0.5f);
		}
		if (!PlayerPrefs.HasKey ("p_volumeMusic")) {
			PlayerPrefs.SetFloat ("p_volumeMusic",0.5f);
		}
		if (!PlayerPrefs.HasKey ("p_dayOption")) {
			PlayerPrefs.SetInt("p_dayOption",1);
		}
		if (!PlayerPrefs.HasKey ("p_densityGrass")) {
			PlayerPrefs.SetFloat("p_densityGrass",0.7f);
		}
		if (!PlayerPrefs.HasKey ("p_isRain")) {
			PlayerPrefs.SetInt("p_isRain",1);
		}
	}
	void Start () 
	{
		// Any value other than 1 or 3 gets 14, the same cap as the default difficulty 2.
		int difficulty= PlayerPrefs.GetInt("p_difficultCurrent");
		if (difficulty == 1) {
			StaticClass.maxCurrentEnemy=10;
		}
		else if(difficulty ==3)
		{
			StaticClass.maxCurrentEnemy=18;
		}
		else
		{
			StaticClass.maxCurrentEnemy=14;
		}
	}
}
