/*
 * Shows the second player's UI in two-player mode and sets terrain grass density from saved
 * settings. It toggles the big map on M or joystick button 4, and opens the mission failed and
 * level up panels when their static flags are raised.
 */
using UnityEngine;

[RequireComponent (typeof (AudioSource))]
public class UIManager : MonoBehaviour
{
	public GameObject UIP2;
	public GameObject big_map;
	public GameObject mission_failed;
	public GameObject level_up;
	bool active_map = false;

	void Start()
	{
		if (StaticClass.is2Player) 
		{
			UIP2.SetActive (true);
		}
		// A missing key reads as 0, which draws no grass details.
		Terrain.activeTerrain.detailObjectDensity = PlayerPrefs.GetFloat ("p_densityGrass");
	}

	void Update () 
	{	
		if (Input.GetKeyDown (KeyCode.M) || Input.GetKeyDown(KeyCode.Joystick1Button4)) {
			if (active_map) 
			{
				big_map.SetActive (false);
				active_map = false;
				// Time scale 0 pauses time-based updates while the map is open; closing the map
				// restores 1.
				Time.timeScale = 1;
			} else 
			{
				big_map.SetActive (true);
				active_map = true;
				Time.timeScale = 0;
			}

		}

		if (StaticClass.isMissionFailed) {
			mission_failed.SetActive (true);
			// Clearing the flag at once shows the panel once per raise instead of every frame.
			StaticClass.isMissionFailed = false;
		}

		if (StaticClass.isLevelUp) {

			level_up.SetActive (true);
			StaticClass.isLevelUp = false;
		}

	}

}
