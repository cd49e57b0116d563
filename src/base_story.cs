using UnityEngine;

/// <summary>
/// The story board in the base: entry i is shown once story item i has been collected
/// (P_Story_Player counts from -1, so it holds the index of the last one collected).
/// </summary>
public class base_story : MonoBehaviour {
	public static base_story instance;
	public GameObject[] stories;

	void Awake () {
		instance = this;
	}

	void Start () {
		Update_Item_Story();
	}

	public void Update_Item_Story () {
		int story_item = PlayerPrefs.GetInt("P_Story_Player");
		for (int i = 0; i < stories.Length; i++) {
			stories[i].SetActive(i <= story_item);
		}
	}
}
