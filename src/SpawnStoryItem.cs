using UnityEngine;

public class SpawnStoryItem : MonoBehaviour {

    public GameObject storyItem; // the story item
	public Transform[] listStoryPosition; // positions where story items can spawn
	
	void Start () {
		int story_item = PlayerPrefs.GetInt("P_Story_Player"); // get the story that already participate

        // With the counter at -1 on first play this spawns 15 items, so listStoryPosition needs at
        // least 15 entries.
        int story_remain = 14 - story_item; // number of remain story item


		// Items already collected drop from the end of the list, not from where they were picked
		// up.
		if (story_remain > 0) { // if story remain > 0
		    for (int i = 0; i < story_remain; i++) {
		        Spawn(i);
		    }
		}
	}


	void Spawn(int i) { 
		//put the object
		Instantiate (storyItem, listStoryPosition[i].position, Quaternion.identity);
	}
}
