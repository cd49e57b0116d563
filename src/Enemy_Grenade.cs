/*
 * Spawns grenades and handles death for an enemy: Ins places a grenade at grenadeTranform,
 * mirrored on x while the shared TriggerAttackRight.isLeft is false, and a collider tagged grenade
 * kills it.
 */
using UnityEngine;

public class Enemy_Grenade : MonoBehaviour {
	public GameObject grenade;
	private Animator anim;
	public Transform grenadeTranform;
	public AudioClip dieClip;
	private AudioSource audios;

	void Start ()
	{
		anim =gameObject.GetComponent<Animator>();
		audios =GetComponent<AudioSource>();
	}
	public void Ins()
	{
		GameObject ins= (GameObject)Instantiate(grenade,grenadeTranform.position,Quaternion.identity);
		if(!TriggerAttackRight.isLeft){
			Vector3 scale= ins.transform.localScale;
			scale.x*=-1;
			ins.transform.localScale=scale;
		}

	}

	void OnTriggerEnter(Collider other) {


			if(other.CompareTag("grenade"))
			{
				Debug.Log("?");
				TakeDamage(100);
			}

	}
	
	/// <summary>
	/// amount is not read; any grenade hit plays Die and removes the parent after two seconds.
	/// </summary>
	void TakeDamage(int amount)
	{
		anim.SetTrigger("Die");
		if (!audios.isPlaying) {
			audios.PlayOneShot (dieClip, StaticClass.volume_sound_effect_current);
		}
		Destroy(gameObject.transform.parent.gameObject,2);
	}
	/// <summary>
	/// Lowers the shared enemy count and lets the body fall before destroying it after three
	/// seconds.
	/// </summary>
	void Gone()
	{
		GetComponent<Rigidbody>().useGravity=true;
		StaticClass.currentEnemy--;
		Destroy (gameObject, 3);
	}

}
