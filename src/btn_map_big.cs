/*
 * Toggles big_map between shown and hidden on each button click.
 */
using UnityEngine;

public class btn_map_big : MonoBehaviour {

	public GameObject big_map;
	public void click_btn_map_big ()
	{
		if (big_map.activeSelf) {
			big_map.SetActive(false);
		} else {
			big_map.SetActive(true);
		}
	}
}
