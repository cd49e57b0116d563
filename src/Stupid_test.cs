/*
 * On the first trigger entry, puts a bunker on each of the first nine children, one every 0.1
 * seconds; Random.Range(0, 2) picks only bunker[0] or bunker[1].
 */
using UnityEngine;
using System.Collections;

public class Stupid_test : MonoBehaviour {

	public GameObject[] bunker;
	bool isFirst;
	void OnTriggerEnter()
	{
		if (!isFirst) {
			StartCoroutine (Ins_Bunker ());
			isFirst = true;
		}
	}

	IEnumerator Ins_Bunker ()
    {
		for (int i = 0; i < 9; i++) 
		{
			Instantiate (bunker [Random.Range (0, 2)], gameObject.transform.GetChild (i).gameObject.transform.position, Quaternion.identity);
			yield return new WaitForSeconds (0.1f);
		}
	}
}
