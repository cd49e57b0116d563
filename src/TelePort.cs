/*
 * On B or joystick button 9, and only while StaticClass.isTele allows it, plays a throw animation,
 * drops a flare, calls a helicopter, then moves the player to the world origin, where a second
 * helicopter appears. Tele drives this sequence, and TeleAgain runs beside it to restore isTele
 * after timeTeleAgain seconds.
 */
using UnityEngine;
using System.Collections;

public class TelePort : MonoBehaviour {


	public GameObject heli;
	public GameObject heli_home;

	Animator anim;
	public float coolDown;
	public float MaxCoolDown = 3f;
	public float timeTeleAgain = 30f;

	public GameObject flare;
	void Start () {
		anim = gameObject.GetComponentInChildren<Animator> ();
		coolDown = 0;
	}
	
	void Update () {
		if (Input.GetKeyDown (KeyCode.B) || Input.GetKeyDown(KeyCode.Joystick1Button9)) {
			
			if (StaticClass.isTele) {
				anim.SetTrigger ("ThrowGrenade");
				StartCoroutine ("Tele");
				StartCoroutine ("TeleAgain");
				// Clearing the flag right away makes any further press do nothing until TeleAgain
				// sets it back.
				StaticClass.isTele = false;

			}
		}
	}


	public IEnumerator Tele()
	{
		if (flare) {

			gameObject.GetComponent<Player> ().isStun = true;
			gameObject.GetComponent<Player> ().timeStun = -20;

			Vector3 grenadePos;
			grenadePos.x = transform.position.x;
			// The flare goes at the player's x and z but at a fixed height of 2.
			grenadePos.y = 2;
			grenadePos.z = transform.position.z;

			flare.transform.localScale = transform.localScale;
			flare = (GameObject)Instantiate (flare, grenadePos, Quaternion.identity);
		}
		Invoke ("SpawnHeli",1.5f);


		// Measured from the key press: the first helicopter comes at 1.5 s, the move to the origin
		// at 13 s, the second helicopter at 15 s, and the scale reset and stamina refill at 22 s.
		yield return new WaitForSeconds (13);
		gameObject.GetComponent<Player> ().isStun = true;

		StartCoroutine ("ChangePosition");
		StartCoroutine ("ScaleNormal");
	}


	IEnumerator TeleAgain()
	{
		yield return new WaitForSeconds (timeTeleAgain);
		StaticClass.isTele = true;
	}

	void SpawnHeli()
	{
		GameObject helix = Spawner.Spawn (heli, transform.position, Quaternion.identity);
	}

	IEnumerator ScaleNormal()
	{
		yield return new WaitForSeconds (9);
		Stamina.instance.slider.value = 100;
		transform.localScale = new Vector3 (1, 1, 1);
	}
	IEnumerator ChangePosition()
	{

		// The player is placed at the origin first, and the home helicopter spawns there two
		// seconds later.
		transform.position = Vector3.zero;

		yield return new WaitForSeconds (2);

		GameObject helix = Spawner.Spawn (heli_home, Vector3.zero, Quaternion.identity);
	}
}
