using UnityEngine;

public class LeaderBoardUpdate : MonoBehaviour 
{
	int score = 1;
	void Start()
	{		
		score = int.Parse (PlayerPrefs.GetInt ("P_I_Level").ToString ());

		// The one-second delay gives the singleton time to start and find its board.
		Invoke ("Leader", 1f);
	}
	void Leader()
	{
		LeaderBoardEndmission.instance.SetLeaderBoard (score);
	}
}
