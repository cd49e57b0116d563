/*
 * Shows a cooldown on the teleport button. A click clears StaticClass.isTele and shows the lock
 * panel, the second child, full. While isTele is false, Update drains the panel's fill and then
 * restores isTele.
 */
using UnityEngine;
using UnityEngine.UI;

public class btn_heli_tele : MonoBehaviour {

	private GameObject lockPanel;
	Image imageLockPanel;
	private float time;
	public float timeAgainTele = 180;
	void Start () 
	{
		lockPanel = gameObject.transform.GetChild (1).gameObject;
		imageLockPanel = lockPanel.GetComponent<Image> ();
		lockPanel.SetActive (false);
	}

	void Update () {
		if (!StaticClass.isTele) {
			lockPanel.SetActive (true);
			time += Time.deltaTime;
			// Fill falls linearly from 1 to 0; with 180 seconds, after 45 seconds it is
			// (180-45)/180 = 0.75.
			imageLockPanel.fillAmount = (timeAgainTele - time) / timeAgainTele;
			if (time >= timeAgainTele) {
				StaticClass.isTele = true;
				time = 0;
				lockPanel.SetActive (false);
			}
		}

	}
	public void btn_heli_tele_click()
	{
		StaticClass.isTele = false;
		lockPanel.SetActive (true);
		imageLockPanel.fillAmount = 1;
		time = 0;
	}
}
