/*
 * Turns enemy to face left and sets the shared isLeft flag when the Player enters; fires attack
 * while the Player stays.
 */
using UnityEngine;

public class TriggerAttackLeft : MonoBehaviour {
	public Animator animator;

	public GameObject enemy;

	void OnTriggerEnter(Collider other) {
		if(other.CompareTag("Player")){
			enemy.transform.localScale=new Vector3(-1f,1f,1f);
			TriggerAttackRight.isLeft=true;
		}

	}
	

	void OnTriggerStay(Collider other) {
		if(other.CompareTag("Player"))
		{
			animator.SetTrigger("attack");
		}
	}
}
