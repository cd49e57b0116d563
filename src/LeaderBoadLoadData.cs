using UnityEngine;
using UnityEngine.UI;
using Steamworks;
/// <summary>
/// Fills the row objects under leaderboardEntries with the entries held by
/// LeaderBoardEndmission.instance.
/// </summary>
public class LeaderBoadLoadData : MonoBehaviour
{
	public GameObject leaderboardEntries;

    public Text rank;
    public Text score;
    public Text playername;

	public LeaderboardEntry_t[] leaderboard = new LeaderboardEntry_t[10];
	void Start()
	{
		// This shares the singleton's array, so later downloads land here too, and each download
		// runs LoadLeaderBoard again.
		leaderboard = LeaderBoardEndmission.instance.leaderboard;
		LoadLeaderBoard ();

        rank.text = Language.Get("Rank");
        score.text = Language.Get("Score");
        playername.text = Language.Get("PlayersName");
	}
	public void LoadLeaderBoard()
	{
		// Child 0 is never written. Entries go to rows 1 to 10, and each row needs children 0, 1
		// and 2 for rank, name and score.
		int i = 1;
		foreach (LeaderboardEntry_t currentScore in leaderboard) 
		{
			leaderboardEntries.transform.GetChild (i).GetChild (0).GetComponent<Text> ().text = currentScore.m_nGlobalRank.ToString();
			leaderboardEntries.transform.GetChild (i).GetChild (1).GetComponent<Text> ().text = SteamFriends.GetFriendPersonaName( currentScore.m_steamIDUser);
			leaderboardEntries.transform.GetChild (i).GetChild (2).GetComponent<Text> ().text = currentScore.m_nScore.ToString();
            i++;
		}
	}

	/// <summary>
	/// An id of 1 selects the level board and any other id selects the money board. Upload and
	/// reload run at once only when the found handle matches the expected value; otherwise the
	/// score goes up, and the entries come down, when the find result arrives.
	/// </summary>
	public void Leaderboard(int id)
	{
		if (id == 1) {
			LeaderBoardEndmission.instance.FindLeaderBoard ("BanhammerLevel");

			int level = PlayerPrefs.GetInt ("P_I_Level");

			if (LeaderBoardEndmission.instance.m_SteamLeaderboard.ToString () == "1024111") {
				LeaderBoardEndmission.instance.SetLeaderBoard (level);
				LeaderBoardEndmission.instance.LoadLeaderBoardEntries ();

				leaderboard = LeaderBoardEndmission.instance.leaderboard;
				LoadLeaderBoard();
			} else {
				LeaderBoardEndmission.instance.score = level;
			}
		} else 
		{
			LeaderBoardEndmission.instance.FindLeaderBoard ("BanhammerMoney");
		
			int money = PlayerPrefs.GetInt ("P_I_Money", 1);

			if (LeaderBoardEndmission.instance.m_SteamLeaderboard.ToString() == "1014321") {
				LeaderBoardEndmission.instance.SetLeaderBoard (money);
				LeaderBoardEndmission.instance.LoadLeaderBoardEntries ();
				leaderboard = LeaderBoardEndmission.instance.leaderboard;
				LoadLeaderBoard();
			} else {
				LeaderBoardEndmission.instance.score = money;
			}
		}
	}

	public void Back()
	{
		Application.LoadLevel ("MainMenu");
	}

}
