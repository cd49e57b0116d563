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
		// The leaderboard screen may have left the money board selected, or the find may not have
		// come yet: then the level board is found first and the score goes up when it is.
		if (LeaderBoardEndmission.instance.m_SteamLeaderboard.ToString () != "1024111") {
			LeaderBoardEndmission.instance.FindLeaderBoard ("BanhammerLevel");
			LeaderBoardEndmission.instance.score = score;
			return;
		}
		LeaderBoardEndmission.instance.SetLeaderBoard (score);
	}
}
