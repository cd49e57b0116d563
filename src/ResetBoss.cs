/*
 * Polls the shared StaticClass flags every frame. When the player is dead, or both players in
 * two-player mode, and a boss room number is recorded, it starts Reset, which acts only if that
 * number is numberBaseCurrent.
 */
using UnityEngine;
using System.Collections;

public class ResetBoss : MonoBehaviour {

	public int numberBaseCurrent = 9;
	
	void Update () 
	{
		if (!StaticClass.is2Player) 
		{
			if (StaticClass.isPlayerDie && StaticClass.numberDoorDestroy != 0) 
			{
				StartCoroutine (Reset (StaticClass.numberDoorDestroy));
			}
		} 
		else 
		{
			if (StaticClass.isPlayerDie && StaticClass.isPlayer2Die && StaticClass.numberDoorDestroy != 0) 
			{
				StartCoroutine (Reset (StaticClass.numberDoorDestroy));
			}
		}
	}

	IEnumerator Reset(int number)
	{
		if (number == numberBaseCurrent) 
		{
			// Clearing the room number and death flags before waiting stops Update from starting
			// further Reset coroutines on later frames.
			StaticClass.numberDoorDestroy = 0;
			StaticClass.isPlayerDie = false;
			StaticClass.isPlayer2Die = false;
			yield return new WaitForSeconds (7);
			// Switching the first child off for one second and back on reruns its components'
			// OnEnable, which rearms the door triggers; the third child is then hidden.
			gameObject.transform.GetChild (0).gameObject.SetActive (false);
			yield return new WaitForSeconds (1);
			gameObject.transform.GetChild (0).gameObject.SetActive (true);
			gameObject.transform.GetChild (2).gameObject.SetActive (false);
		}
	}
}
