using System.Linq;
using Steamworks;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 12 (leaderboards) and 13 (achievements), through the Steam stand-in.</summary>
public class SteamJobsTests : GameTest
{
    /// <summary>The leaderboard screen: a header row and ten rows of rank, name and score texts.</summary>
    static LeaderBoadLoadData Screen()
    {
        var data = World.Inactive("LeaderBoard").AddComponent<LeaderBoadLoadData>();
        data.leaderboardEntries = new GameObject("Entries");
        for (int i = 0; i <= 10; i++)
        {
            var row = new GameObject("Row" + i).transform;
            row.SetParent(data.leaderboardEntries.transform, false);
            for (int c = 0; c < 3; c++) World.Make<Text>("Cell" + c, row);
        }
        data.rank = World.Make<Text>("Rank");
        data.score = World.Make<Text>("Score");
        data.playername = World.Make<Text>("Name");
        data.gameObject.SetActive(true);
        Engine.Step();
        return data;
    }

    static string Row(LeaderBoadLoadData data, int i)
    {
        Transform row = data.leaderboardEntries.transform.GetChild(i);
        return string.Join("/", Enumerable.Range(0, 3).Select(c => row.GetChild(c).GetComponent<Text>().text));
    }

    /// <summary>SteamManager and the (internal) HandleArchievement, run until the stats are received.</summary>
    static GameObject StartAchievements()
    {
        World.Make<SteamManager>("SteamManager");
        var go = new GameObject("Achievements");
        go.AddComponent(typeof(StaticClass).Assembly.GetType("HandleArchievement"));
        Engine.Step(); // stats requested
        Engine.Step(); // stats received
        return go;
    }

    [Fact] // job 12
    public void EndOfMissionLevelIsUploadedKeepingTheBestAndShownAsRankNameScoreRows()
    {
        PlayerPrefs.SetInt("P_I_Level", 25);
        World.Make<LeaderBoardEndmission>("SteamLeaderBoard"); // Start finds the level board
        World.Make<LeaderBoardUpdate>("EndMission");           // uploads the saved level after 1 s
        Engine.Run(1.1f);

        var es = World.Make<EventSystem>("EventSystem");
        var manager = World.Inactive("Manager").AddComponent<ManagerLeaderboard>();
        manager.forcusLeaderLevel = new GameObject("LevelButton");
        manager.gameObject.SetActive(true);
        LeaderBoadLoadData data = Screen();
        Assert.Same(manager.forcusLeaderLevel, es.currentSelectedGameObject);
        Assert.Equal("0//0", Row(data, 1)); // the download at 0.5 s came before the upload

        data.Leaderboard(1); // uploads the saved 25 again and downloads the top ten
        Engine.Run(0.04f);   // shown as the download arrives
        Assert.Equal("1/Player/25", Row(data, 1));
        Assert.Equal("0//0", Row(data, 2));
    }

    [Fact] // job 12: the money board is a board of its own, used only once its handle is found; each button uploads the saved value
    public void MoneyButtonFindsTheMoneyBoardFirstThenUploadsToItAlone()
    {
        World.Make<LeaderBoardEndmission>("SteamLeaderBoard");
        Engine.Run(0.6f);
        LeaderBoadLoadData data = Screen();
        PlayerPrefs.SetInt("P_I_Money", 5555);
        PlayerPrefs.SetInt("P_I_Level", 7);

        data.Leaderboard(2); // the handle is still the level board's: 5555 goes up once the money board is found
        Engine.Run(0.04f);
        Assert.Equal("1/Player/5555", Row(data, 1));
        PlayerPrefs.SetInt("P_I_Money", 300);
        data.Leaderboard(2); // 300 uploaded, below the best
        Engine.Run(0.04f);
        Assert.Equal("1/Player/5555", Row(data, 1));

        World.Make<LeaderBoardUpdate>("EndMission"); // a mission ends with the money board selected: 7 goes to the level board
        Engine.Run(1.1f);
        PlayerPrefs.SetInt("P_I_Level", 3);
        data.Leaderboard(1); // back to the level board: nothing of the money board is uploaded there
        Engine.Run(0.04f);
        Assert.Equal("1/Player/7", Row(data, 1));
    }

    [Fact] // job 13
    public void BuyingThePlasmaRifleUnlocksItsAchievementAndStoresTheStats()
    {
        StartAchievements();
        var bought = World.Inactive("PlasmaRifleBought").AddComponent<ProcessAchievement>();
        bought.achievementID = EClientGameState.AC_OwnPlasmaRifle;
        bought.gameObject.SetActive(true);
        Engine.Step(); // Start raises the event; the next Update unlocks and stores
        Engine.Step();

        Assert.Equal(new[] { "AC_OwnPlasmaRifle" }, SteamUserStats.StoredAchievements);
        Assert.Equal(1, SteamUserStats.StoredStats["st_OwnPlasmaRifle"]);
        Assert.Equal(0, SteamUserStats.StoredStats["st_Destroy20Bunkers"]);
        Assert.Contains("Achievement 'AC_OwnPlasmaRifle' unlocked!", Debug.Logs);
    }

    [Fact] // job 13: a counted threshold, and counters carried over from the server into the next session
    public void TwentiethBunkerUnlocksEvenWhenTheFirstNineteenCameInAnEarlierSession()
    {
        GameObject achievements = StartAchievements();
        for (int i = 0; i < 19; i++) { achievements.SendMessage("OnGameStateChange", EClientGameState.AC_Destroy20bunkers); Engine.Step(); }
        Assert.Equal(19, SteamUserStats.StoredStats["st_Destroy20Bunkers"]);
        Assert.Empty(SteamUserStats.StoredAchievements);

        Object.Destroy(Object.FindObjectOfType<SteamManager>().gameObject); // the game is closed
        Object.Destroy(achievements);
        Engine.Step();
        achievements = StartAchievements();
        achievements.SendMessage("OnGameStateChange", EClientGameState.AC_Destroy20bunkers);
        Engine.Step();
        Assert.Equal(20, SteamUserStats.StoredStats["st_Destroy20Bunkers"]);
        Assert.Equal(new[] { "AC_Destroy20bunkers" }, SteamUserStats.StoredAchievements);

        for (int i = 0; i < 100; i++) achievements.SendMessage("OnGameStateChange", EClientGameState.AC_Kill100Shotgun2);
        Engine.Step();
        Assert.Contains("AC_Kill100Shotgun2", SteamUserStats.StoredAchievements);
    }
}
