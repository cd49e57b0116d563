using UnityEngine;

public class TriggerAttackRight : MonoBehaviour {
	/// <summary>
	/// Static, so every enemy shares one value; Enemy_Grenade reads it to mirror its grenade.
	/// </summary>
	public static bool isLeft =false;
	public Animator animator;
	public GameObject enemy;

	/// <summary>
	/// Faces enemy right by resetting its x scale to 1 and clears the shared isLeft when the Player
	/// enters.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if(other.CompareTag("Player")){
			enemy.transform.localScale=new Vector3(1f,1f,1f);
			isLeft =false;
		}
		
	}
	void OnTriggerStay(Collider other) {
		if(other.CompareTag("Player"))
		{
			animator.SetTrigger("attack");
		}
	}
}
