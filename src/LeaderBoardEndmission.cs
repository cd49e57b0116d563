using UnityEngine;
using System;
using Steamworks;

/// <summary>
/// Persistent singleton that starts Steam, pumps its callbacks, and finds, uploads and downloads
/// leaderboard entries.
/// </summary>
public class LeaderBoardEndmission : MonoBehaviour 
{
	private bool m_bInitialized = false;

	private static LeaderBoardEndmission m_MySteamLeaderBoard;

	public SteamLeaderboard_t m_SteamLeaderboard;
	private SteamLeaderboardEntries_t m_SteamLeaderboardEntries;

	private CallResult<LeaderboardScoresDownloaded_t> LeaderboardScoresDownloaded;
	private CallResult<LeaderboardFindResult_t> LeaderboardFindResult;
	private CallResult<LeaderboardScoreUploaded_t> LeaderboardScoreUploaded;

	// The score that goes up once the board being found is found; -1 for none.
	internal int score = -1;
	private float time;
	private float t;
	void Awake()
	{
		// A second copy destroys itself before Init. Its m_bInitialized stays false, so its
		// OnDestroy never shuts Steam down.
		if (m_MySteamLeaderBoard != null) {
			Destroy (gameObject);
			return;
		}

		m_MySteamLeaderBoard = this;
		DontDestroyOnLoad (gameObject);

		// Throwing here ends Awake with m_bInitialized false, so Update, OnEnable and OnDestroy
		// all skip Steam.
		if( !Packsize.Test() )
		{
			
			throw new System.Exception( "Packsize is wrong! You are likely using a Linux/OSX build on Windows or vice versa." );
		}

		if( !DllCheck.Test() )
		{
			
			throw new System.Exception( "DllCheck returned false." );
		}

		try
		{
			m_bInitialized = SteamAPI.Init();
		}
		catch( System.DllNotFoundException e ) // We catch this exception here, as it will be the first time the Steam library is called.
		{
			Debug.LogError( "[Steamworks] Could not load [lib]steam_api.dll/so/dylib. It's likely not in the correct location. Refer to the README for more details.\n" + e, this );

			return;
		}

		if( !m_bInitialized )
		{
			Debug.LogError( "SteamAPI_Init() failed", this );

			return;
		}
	}

	void OnEnable()
	{
		if (m_MySteamLeaderBoard == null) {
			m_MySteamLeaderBoard = this;
		}

		// FindLeaderBoard, SetLeaderBoard and LoadLeaderBoardEntries use these CallResults, so
		// they need a successful Init first.
		if (!m_bInitialized) {
			return;
		}
		LeaderboardFindResult = CallResult<LeaderboardFindResult_t>.Create(OnLeaderboardFindResult);
		LeaderboardScoreUploaded = CallResult<LeaderboardScoreUploaded_t>.Create(OnLeaderboardScoreUploaded);
		LeaderboardScoresDownloaded = CallResult<LeaderboardScoresDownloaded_t>.Create(OnLeaderboardScoresDownloaded);

		// This runs after half a second with whatever m_SteamLeaderboard holds by then; the find
		// result downloads the entries again, so a find that comes later still loads them.
		Invoke ("LoadLeaderBoardEntries", 0.5f);
	}
	void OnLeaderboardFindResult( LeaderboardFindResult_t pCallback, bool bIOFailure ) 
	{
		// The handle changes only when the board is found; otherwise the previous handle stays.
		if (pCallback.m_bLeaderboardFound != 0) {
			m_SteamLeaderboard = pCallback.m_hSteamLeaderboard;
			if (score >= 0)
				SetLeaderBoard (score);
			LoadLeaderBoardEntries ();
		}
	}
	public static LeaderBoardEndmission instance = null;
	void Start()
	{
		// instance is set in Start, not Awake, so other scripts cannot rely on it during their
		// Awake.
		instance = this;

		FindLeaderBoard ("BanhammerLevel");
	}

	public void FindLeaderBoard(string leaderboardName)
	{
		// The lookup is asynchronous. m_SteamLeaderboard changes only when RunCallbacks delivers
		// the result in a later Update.
		SteamAPICall_t hSteamAPICall = SteamUserStats.FindLeaderboard( leaderboardName );
		LeaderboardFindResult.Set( hSteamAPICall );
		// Set drops an earlier find's result, so the score kept for that find goes too.
		score = -1;
	}

	void OnLeaderboardScoreUploaded( LeaderboardScoreUploaded_t pCallback, bool bIOFailure )
	{
	}

	void OnDestroy()
	{
		if( !m_bInitialized )
		{
			return;
		}

		SteamAPI.Shutdown();
	}

	void Update()
	{
		if( !m_bInitialized )
		{
			return;
		}

		SteamAPI.RunCallbacks();
	}

	public void LoadLeaderBoardEntries()
	{
		// Requests global ranks 1 to 10, matching the 10 slots of leaderboard.
		SteamAPICall_t hSteamAPICall = SteamUserStats.DownloadLeaderboardEntries( m_SteamLeaderboard, ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobal, 1, 10);
		LeaderboardScoresDownloaded.Set( hSteamAPICall );
	}
	public void SetLeaderBoard(int score)
	{
		// With KeepBest, Steam keeps the player's best score, and a worse upload does not replace
		// it.
		SteamAPICall_t hSteamAPICall = SteamUserStats.UploadLeaderboardScore (m_SteamLeaderboard, ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodKeepBest, score, null, 0);
		LeaderboardScoreUploaded.Set( hSteamAPICall );
	}


	public LeaderboardEntry_t[] leaderboard = new LeaderboardEntry_t[10];
	void OnLeaderboardScoresDownloaded(LeaderboardScoresDownloaded_t pCallback, bool bIOFailure)
	{
		// Slots are written by index. A reply with fewer than 10 entries leaves the later slots
		// holding older or default values.
		for (int i = 0; i < pCallback.m_cEntryCount; i++) 
		{
			int[] pDetails = new int[3];

			LeaderboardEntry_t leaderboardEntry = new LeaderboardEntry_t();

			if (SteamUserStats.GetDownloadedLeaderboardEntry (pCallback.m_hSteamLeaderboardEntries, i, out leaderboardEntry, pDetails, 3)) {
				leaderboard [i] = leaderboardEntry;
			}
		}
		m_SteamLeaderboardEntries = pCallback.m_hSteamLeaderboardEntries;
		// An open leaderboard screen shows the entries as they arrive.
		LeaderBoadLoadData screen = FindObjectOfType<LeaderBoadLoadData> ();
		if (screen != null)
			screen.LoadLeaderBoard ();
	}

}
