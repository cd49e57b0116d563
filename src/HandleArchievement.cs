/*
 * Tracks gameplay counters and turns them into Steam achievements through the Steamworks.NET API.
 * A single persistent MonoBehaviour registers Steam callbacks when enabled and keeps asking Steam
 * for the current user's stats from Update until the request goes out. A successful received
 * callback copies every achievement flag and integer stat into local fields and marks the data
 * valid. Callers then use OnGameStateChange to add one to a counter. Each later Update tests every
 * still-locked achievement against its threshold, unlocks those that pass, and, when anything is
 * dirty, writes all counters back and asks Steam to store them. Nothing is counted or unlocked
 * before that first successful load, so the needed order is enable, request, receive, then count.
 */
using UnityEngine;
using Steamworks;
using UnityEngine.UI;

/// <summary>
/// Meant to exist once per process; Awake, OnEnable and OnDestroy together keep s_instance pointing
/// at the surviving object.
/// </summary>
class HandleArchievement : MonoBehaviour
{
    /// <summary>
    /// Member names double as the API names sent to Steam, because UnlockAchievement and
    /// OnUserStatsReceived pass ToString() of the value. Renaming a member therefore changes which
    /// Steam achievement is set or read, while the numeric values play no part in that lookup.
    /// </summary>
    private enum Achievement : int
    {
        AC_100Axe = 0,//0  - 100 Killed zombies with the Axe  car wreckers
        AC_100Knife = 1,  // 100 Knife Kills a cure for all this!
        AC_Kill100Shotgun1 = 2,
        AC_Kill100Shotgun2=3,

        AC_Kill100BHSmg = 4,  // Better Keep Your Head Down
        AC_Kill100BhHeavy =5, // Assault Rifle
						
		AC_Kill100Saws = 6, // 100 chainsaw saw kills  = Car Wreckers
		AC_Kill100ChainSaws=7, // a cure for all this!
		
		AC_Kill100BHSniper1=8,// Body Piles
		AC_Kill100BHSniper2=9,  // Better Keep your head down
        AC_UnlockTomzShark=10, // = Assault Rifle
		AC_UnlockElfire=11, // = Assault Rifle
		
		AC_KillBoxer01=12,//kill Wasteland Boxer - Car Wreckers
		AC_KillBoxer02=13, // = acure for all this

		AC_KillBossChainsaw=14, // one for each boss    = body piles

		AC_KillBHJaxThrasher=15, // kill jax thrasher  -  better keep your head down
		
		AC_OwnTacticalShotGun = 16,	// - Asssult rilfle
		AC_OwnSocolalaShotGun =17, // Car Wreckers
		AC_OwnPlasmaRifle = 18,// A cure for all this
		AC_OwnBanHammer =19, // Body Piles


        AC_Destroy20bunkers = 20, //  destroy 20 bunkers  - Better Keep your head down

		AC_ReachLeve3=21, // Assault Rifle
		AC_ReachLevel10=22,  // car wreckers

		AC_UnlockAllStories = 23, // A Cure for all this
		
		AC_CompleteAllQuests=24, // body piles
		
		AC_Craft1Times = 25, // Better Keep your head down
		AC_Craft5Times = 26, // Assault Rifle

		AC_Coop=27,  // Body piles
		
		AC_Companion = 28, // Better Keep Your Head Down

        AC_Rescuse20Animals = 29,//Assault Rifle

        AC_Kill100Hammers = 30,//Car Wreckers

        AC_OwnAutoShotgun = 31,//A Cure for This!

        AC_ReachLeve5 = 32,//Body Piles
		
		AC_AllGun = 33 //Body Piles
    };

    /// <summary>
    /// Lists the stat names in the same order as the Achievement enum, 0 to 33. The names Steam
    /// actually reads and writes are the string literals in Update and OnUserStatsReceived, not
    /// these members.
    /// </summary>
    private enum StatsValue : int
    {
        st_100Axe,
        st_100Knife,
        st_100Shotgun1,
        st_100Shotgun2,
        st_100BhSmg,
        st_100BhHeavy,
        st_100saws,
        st_Kill100ChainSaws,
        st_100BhSniper1,
        st_100BhSniper2,
        st_UnlockTomzShark,
        st_UnlockElfire,
        st_KillBoxer01,
        st_KillBoxer02,
        st_KillBossChainsaw,
        st_KillBHJaxThrasher,
        st_OwnTacticalShotGun,
        st_OwnSocolalaShotGun,
        st_OwnPlasmaRifle,
        st_OwnBanHammer,
        st_Destroy20Bunkers,
        st_Level3,
        st_ReachLevel10,
        st_Story,
        st_CompleteAllQuests,
        st_Craft1Times,
        st_Craft5Times,
        st_Coop,
        st_Companion,
        st_Rescuse20Animals,
        st_100Hammers,
        st_OwnAutoShotgun,
        st_ReachLevel5,
        st_AllGun
    };

	/// <summary>
	/// App ID of the running game, cached in OnEnable and compared with each callback's m_nGameID
	/// so that results for other apps are ignored.
	/// </summary>
	private CGameID  m_GameID;
	/// <summary>
	/// True once RequestCurrentStats has returned success; while it is false, Update asks again
	/// every frame.
	/// </summary>
	private bool     m_bRequestedStats;
	/// <summary>
	/// Set only by a successful, matching UserStatsReceived callback. It gates both the threshold
	/// checks in Update and the counting in OnGameStateChange, so events that arrive before the
	/// first load are dropped rather than queued.
	/// </summary>
	private bool     m_bStatsValid;
	/// <summary>
	/// Dirty flag raised by OnGameStateChange and UnlockAchievement. Update then pushes every
	/// counter and calls StoreStats, leaving the flag raised if that call fails so the next frame
	/// retries.
	/// </summary>
	private bool     m_bStoreStats;
	
	/// <summary>
	/// Local mirrors of Steam integer stats: overwritten from Steam in OnUserStatsReceived,
	/// incremented in OnGameStateChange, and written back in Update under the literal names used
	/// there.
	/// </summary>
	private int		st_100Axe;
	private int		st_100Knife;
	private int		st_100Shotgun1;
	private int		st_100Shotgun2;
    private int     st_100BhSmg;
    private int     st_100BhHeavy;
    private int		st_100saws;
    private int		st_Kill100ChainSaws;
    private int		st_100BhSniper1;
    private int		st_100BhSniper2;
    private int		st_UnlockTomzShark;
    private int		st_UnlockElfire;
    private int		st_KillBoxer01;
    private int		st_KillBoxer02;
    private int		st_KillBossChainsaw;
    private int		st_KillBHJaxThrasher;
	private int 	st_OwnTacticalShotGun;
	private int		st_OwnSocolalaShotGun;
    private int     st_OwnPlasmaRifle;
    private int     st_OwnBanHammer;
    private int     st_Destroy20Bunkers;
    private int     st_Level3;
    private int     st_ReachLevel10;
    private int     st_Story;
    private int     st_CompleteAllQuests;
    private int     st_Craft1Times;
    private int     st_Craft5Times;
    private int     st_Coop;
    private int     st_Companion;
    private int		st_Rescuse20Animals;
	private int		st_100Hammers;
	//= A Cure for This!
	private int		st_OwnAutoShotgun;
	private int		st_ReachLevel5;
	/// <summary>
	/// Steam sees this one as "st_Allgun" in both GetStat and SetStat; the string literal, not the
	/// field or enum spelling, is what must match the Steam configuration.
	/// </summary>
	private int		st_Allgun;

    /// <summary>
    /// Created in OnEnable; holding them in fields keeps the registrations alive so Steam results
    /// keep reaching OnUserStatsReceived, OnUserStatsStored and OnAchievementStored.
    /// </summary>
    protected Callback<UserStatsReceived_t> m_UserStatsReceived;
    protected Callback<UserStatsStored_t> m_UserStatsStored;
    protected Callback<UserAchievementStored_t> m_UserAchievementStored;

	/// <summary>
	/// The one live instance. Awake destroys any later copy, and OnDestroy clears this only when
	/// the recorded instance itself goes away.
	/// </summary>
	private static HandleArchievement s_instance;

	/// <summary>
	/// Per-achievement record holding its ID, display text and whether Steam reports it as
	/// unlocked. The constructor text is replaced by Steam's display attributes once stats load and
	/// Steam recognises the ID.
	/// </summary>
	private class Achievement_t
	{
		public Achievement m_eAchievementID;
		public string m_strName;
		public string m_strDescription;
		public bool m_bAchieved;

		/// <summary>
		/// Creates an Achievement. You must also mirror the data provided here in https://partner.steamgames.com/apps/achievements/480
		/// </summary>
		/// <param name="achievementID">The "API Name Progress Stat" used to uniquely identify the achievement.</param>
		/// <param name="name">The "Display Name" that will be shown to players in game and on the Steam Community.</param>
		/// <param name="desc">The "Description" that will be shown to players in game and on the Steam Community.</param>
		public Achievement_t(Achievement achievementID, string name, string desc)
		{
			m_eAchievementID = achievementID;
			m_strName = name;
			m_strDescription = desc;
			// Starts locked; the real state arrives from Steam in OnUserStatsReceived before
			// Update ever checks it.
			m_bAchieved = false;
		}
	}
	
	// An array to create and store our Achievements
	// Look at the top to see the Enum "Achievement" 
	// Just add your new achievements to the Enum and fill out their details here
	private Achievement_t[] m_Achievements = new Achievement_t[] {
		new Achievement_t(Achievement.AC_100Axe, "Car Wrecker", "Destroy five cars"),
		new Achievement_t(Achievement.AC_100Knife, "A cure for all This ", "Finish the game"),
		
		new Achievement_t(Achievement.AC_Kill100Shotgun1, "Body Piles", "Kill 100 Monsters"),
		new Achievement_t(Achievement.AC_Kill100Shotgun2, "Body Piles", "Kill 100 Monsters"),
		new Achievement_t(Achievement.AC_Kill100BHSmg, "Better Keep Your Head Down", "Unlock the first sniper"),
		new Achievement_t(Achievement.AC_Kill100BhHeavy, "Assault Rilfe", "Unlock the final gun in the game"),
		
		new Achievement_t(Achievement.AC_Kill100Saws, "Car Wrecker", "Destroy five cars"), 
		new Achievement_t(Achievement.AC_Kill100ChainSaws, "A cure for all This ", "Finish the game"),
		new Achievement_t(Achievement.AC_Kill100BHSniper1, "Body Piles", "Kill 100 Monsters"),
		new Achievement_t(Achievement.AC_Kill100BHSniper2, "Better Keep Your Head Down", "Unlock the first sniper"),

		//unlock tomz shark=assault rifle tomz shark
		//unlock elfire=assault rifle elfire

		new Achievement_t(Achievement.AC_UnlockTomzShark, "Assault Rilfe", "Unlock the final gun in the game"),
		new Achievement_t(Achievement.AC_UnlockElfire, "Assault Rilfe", "Unlock the final gun in the game"),

		new Achievement_t(Achievement.AC_KillBoxer01, "Car Wrecker", "Destroy five cars"),
		new Achievement_t(Achievement.AC_KillBoxer02, "A cure for all This ", "Finish the game"), 
		
		new Achievement_t(Achievement.AC_KillBossChainsaw, "Body Piles", "Kill 100 Monsters"),

		new Achievement_t(Achievement.AC_KillBHJaxThrasher, "Better Keep Your Head Down", "Unlock the first sniper"),

		new Achievement_t(Achievement.AC_OwnTacticalShotGun, "Assault Rilfe", "Unlock the final gun in the game"),
        new Achievement_t(Achievement.AC_OwnSocolalaShotGun, "Car Wrecker", "Destroy five cars"),
        new Achievement_t(Achievement.AC_OwnPlasmaRifle, "A cure for all This ", "Finish the game"), 
		new Achievement_t(Achievement.AC_OwnBanHammer, "Body Piles", "Kill 100 Monsters"),
		
		new Achievement_t(Achievement.AC_Destroy20bunkers, "Better Keep Your Head Down", "Unlock the first sniper"),
        new Achievement_t(Achievement.AC_ReachLeve3, "Assault Rilfe", "Unlock the final gun in the game"),
        new Achievement_t(Achievement.AC_ReachLevel10, "Car Wrecker", "Destroy five cars"), 

        new Achievement_t(Achievement.AC_UnlockAllStories, "A cure for all This ", "Finish the game"), 
		new Achievement_t(Achievement.AC_CompleteAllQuests, "Body Piles", "Kill 100 Monsters"),
		new Achievement_t(Achievement.AC_Craft1Times, "Better Keep Your Head Down", "Unlock the first sniper"), 
		new Achievement_t(Achievement.AC_Craft5Times, "Assault Rilfe", "Unlock the final gun in the game"), 
		
		new Achievement_t(Achievement.AC_Coop, "Body Piles", "Kill 100 Monsters"),
		
		 new Achievement_t(Achievement.AC_Companion, "Better Keep Your Head Down", "Unlock the first sniper"),
        
        new Achievement_t(Achievement.AC_Rescuse20Animals, "Assault Rilfe", "Unlock the final gun in the game"),
        new Achievement_t(Achievement.AC_Kill100Hammers, "Car Wrecker", "Destroy five cars"),
        new Achievement_t(Achievement.AC_OwnAutoShotgun, "A cure for all This ", "Finish the game"),
        new Achievement_t(Achievement.AC_ReachLeve5, "Body Piles", "Kill 100 Monsters"),
		new Achievement_t(Achievement.AC_AllGun, "Body Piles", "Kill 100 Monsters")
    };

	/// <summary>
	/// Keeps the first instance alive across scene loads. A duplicate destroys its whole GameObject
	/// and returns before it can claim the singleton or be marked persistent.
	/// </summary>
	void Awake()
	{
		// Singleton pattern:  There can be only one.
		if (s_instance != null)
		{
			Destroy(gameObject);
			return;
		}
		s_instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void OnEnable()
	{
		// Singleton pattern:  There can be only one.
		if (s_instance == null)
		{
			// Reclaims the slot whenever enabling finds no instance recorded, for example after
			// the previous holder was destroyed.
			s_instance = this;
		}

		// Without an initialized Steam API no callbacks are registered and the flags are left
		// untouched, so stats are never received and counting stays off.
		if (!SteamManager.Initialized)
		{
			return;
		}

		// Cache the GameID for use in the Callbacks
		m_GameID = new CGameID(SteamUtils.GetAppID());

		// These need to be valid for the player as long as this object is enabled
		m_UserStatsReceived = Callback<UserStatsReceived_t>.Create(OnUserStatsReceived);
		m_UserStatsStored = Callback<UserStatsStored_t>.Create(OnUserStatsStored);
		m_UserAchievementStored = Callback<UserAchievementStored_t>.Create(OnAchievementStored);

		// Reset Stats
		m_bRequestedStats = false;
		// Clearing validity along with the request flag suspends counting and unlocking until the
		// fresh request's callback arrives. This happens on every enable.
		m_bStatsValid = false;
    }

    // This should only ever happen when the game is completely unloaded
    void OnDestroy()
	{
		// Only the recorded instance clears the singleton, so a duplicate destroyed in Awake
		// leaves the survivor registered.
		if (s_instance != this)
		{
			return;
		}

		// Get Rid of the Singleton
		s_instance = null;
	}

	/// <summary>
	/// Runs every frame in three stages. First it requests stats until the request succeeds. Then,
	/// once the data is valid, it tests each locked achievement against its threshold. Finally it
	/// flushes counters to Steam if anything is dirty.
	/// </summary>
	void Update()
	{
		if (!SteamManager.Initialized)
		{
			return;
		}

		string name = SteamFriends.GetPersonaName();

		// Get info from Steam
		if (!m_bRequestedStats)
		{
			// These need to be set for Achievements and Stats to be retrieved
			if (!SteamManager.Initialized)
			{
				m_bRequestedStats = true;
				return;
			}

		// Load Stats and Achievements
		bool bSuccess = SteamUserStats.RequestCurrentStats();

		// This function should only return false if we weren't logged in, and we already checked that.
		// But handle it being false again anyway, just ask again later.
		m_bRequestedStats = bSuccess;
     }

        // Returns until OnUserStatsReceived has loaded data, so thresholds are never tested
        // against local fields that still hold their default zero.
        if (!m_bStatsValid)

            return;





        // Get the Achievement

        foreach (Achievement_t ach in m_Achievements)

        {

            // Achieved entries are skipped, so each one reaches SetAchievement at most once
            // between loads; a reload from Steam refreshes these flags.
            if (ach.m_bAchieved)

                continue;



            // Each case compares one counter with a fixed minimum. Kill counts need 100, single
            // events need 1, and a few use other limits noted below. For example, st_100Axe at 99
            // unlocks nothing; one more matching OnGameStateChange call makes it 100, and that
            // frame unlocks AC_100Axe.
            switch (ach.m_eAchievementID)

            {

                case Achievement.AC_100Axe:

                    if (st_100Axe >= 100)

                    {

                        UnlockAchievement(ach);

                    }

                    break;

                case Achievement.AC_100Knife:

                    if (st_100Knife >= 100)

                    {

                        UnlockAchievement(ach);

                    }

                    break;



                case Achievement.AC_Kill100Shotgun1:

                    if (st_100Shotgun1 >= 100)

                    {

                        UnlockAchievement(ach);

                    }

                    break;



                case Achievement.AC_Kill100Shotgun2:

                    if (st_100Shotgun2 >= 100)

                    {

                        UnlockAchievement(ach);

                    }

                    break;



                case Achievement.AC_Kill100BHSmg:

                    if (st_100BhSmg >= 100)

                    {

                        UnlockAchievement(ach);

                    }

                    break;



                case Achievement.AC_Kill100BhHeavy:

                    if (st_100BhHeavy >= 100)

                    {

                        UnlockAchievement(ach);

                    }

                    break;



                case Achievement.AC_Kill100Saws:

                    if (st_100saws >= 100)

                    {

                        UnlockAchievement(ach);

                    }

                    break;



                case Achievement.AC_Kill100ChainSaws:

                    if (st_Kill100ChainSaws >= 100)

                    {

                        UnlockAchievement(ach);

                    }

                    break;



                case Achievement.AC_Kill100BHSniper1:

                    if (st_100BhSniper1 >= 100)

                    {

                        UnlockAchievement(ach);

                    }

                    break;



                case Achievement.AC_Kill100BHSniper2:

                    if (st_100BhSniper2 >= 100)

                    {

                        UnlockAchievement(ach);

                    }

                    break;





                case Achievement.AC_UnlockTomzShark:

                    // Unlock, boss and ownership entries pass on the first counted event, since
                    // any value of 1 or more meets the test.
                    if (st_UnlockTomzShark >= 1)

                    {

                        UnlockAchievement(ach);

                    }

                    break;



                case Achievement.AC_UnlockElfire:

                    if (st_UnlockElfire >= 1)

                    {

                        UnlockAchievement(ach);

                    }

                    break;



                case Achievement.AC_KillBoxer01:

                    if (st_KillBoxer01 >= 1)

                    {

                        UnlockAchievement(ach);

                    }

                    break;



                case Achievement.AC_KillBoxer02:

                    if (st_KillBoxer02 >= 1)

                    {

                        UnlockAchievement(ach);

                    }

                    break;



                case Achievement.AC_KillBossChainsaw:

                    if (st_KillBossChainsaw >= 1)

                    {

                        UnlockAchievement(ach);

                    }

                    break;



                case Achievement.AC_KillBHJaxThrasher:

                    if (st_KillBHJaxThrasher >= 1)

                    {

                        UnlockAchievement(ach);

                    }

                    break;





                case Achievement.AC_OwnTacticalShotGun:

                    if (st_OwnTacticalShotGun >= 1)

                    {

                        UnlockAchievement(ach);

                    }

                    break;



                case Achievement.AC_OwnSocolalaShotGun:

                    if (st_OwnSocolalaShotGun >= 1)

                    {

                        UnlockAchievement(ach);

                    }

                    break;



                case Achievement.AC_OwnPlasmaRifle:

                    if (st_OwnPlasmaRifle >= 1)

                    {

                        UnlockAchievement(ach);

                    }

                    break;



                case Achievement.AC_OwnBanHammer:

                    if (st_OwnBanHammer >= 1)

                    {

                        UnlockAchievement(ach);

                    }

                    break;





                case Achievement.AC_Destroy20bunkers:

                    // Needs 20 counted events: at 19 nothing happens, and the twentieth matching
                    // call unlocks it on the next frame.
                    if (st_Destroy20Bunkers >= 20)

                    {

                        UnlockAchievement(ach);

                    }

                    break;



                case Achievement.AC_ReachLeve3:

                    // The counter rises by one per matching call rather than being set to a value,
                    // so meeting this minimum of 3 takes three such calls.
                    if (st_Level3 >= 3)

                    {

                        UnlockAchievement(ach);

                    }

                    break;



                case Achievement.AC_ReachLevel10:

                    // Same scheme with a minimum of 10 matching calls.
                    if (st_ReachLevel10 >= 10)

                    {

                        UnlockAchievement(ach);

                    }

                    break;





                case Achievement.AC_UnlockAllStories:

                    // Passes at 15 or more counted events.
                    if (st_Story >= 15)

                    {

                        UnlockAchievement(ach);

                    }

                    break;



                case Achievement.AC_CompleteAllQuests:

                    if (st_CompleteAllQuests >= 1)

                    {

                        UnlockAchievement(ach);

                    }

                    break;



                case Achievement.AC_Craft1Times:

                    if (st_Craft1Times >= 1)

                    {

                        UnlockAchievement(ach);

                    }

                    break;



                case Achievement.AC_Craft5Times:

                    // Needs five matching calls, while the entry above passes after one.
                    if (st_Craft5Times >= 5)

                    {

                        UnlockAchievement(ach);

                    }

                    break;

                case Achievement.AC_Coop:

                    if (st_Coop >= 1)

                    {

                        UnlockAchievement(ach);

                    }

                    break;



                case Achievement.AC_Companion:

                    if (st_Companion >= 1)

                    {

                        UnlockAchievement(ach);

                    }

                    break;



                case Achievement.AC_Rescuse20Animals:

                    // Minimum here is 50 counted events.
                    if (st_Rescuse20Animals >= 50)

                    {

                        UnlockAchievement(ach);

                    }

                    break;



                case Achievement.AC_Kill100Hammers:

                    if (st_100Hammers >= 100)

                    {

                        UnlockAchievement(ach);

                    }

                    break;



                case Achievement.AC_OwnAutoShotgun:

                    if (st_OwnAutoShotgun >= 1)

                    {

                        UnlockAchievement(ach);

                    }

                    break;



                case Achievement.AC_ReachLeve5:

                    // Passes after five matching calls, the same counting scheme as the level
                    // entries above.
                    if (st_ReachLevel5 >= 5)

                    {

                        UnlockAchievement(ach);

                    }

                    break;



                case Achievement.AC_AllGun:

                    // Passes once st_Allgun reaches 5.
                    if (st_Allgun >= 5)

                    {

                        UnlockAchievement(ach);

                    }

                    break;

            }

        }





        // Store stats in the Steam database if necessary

        if (m_bStoreStats) {

            // already set any achievements in UnlockAchievement

            SteamUserStats.SetStat("st_100Axe", st_100Axe);

            

            // Each stat goes to Steam under a literal name that must match both the stat's API
            // name in the Steam app configuration and the GetStat call in OnUserStatsReceived.
            // Every counter is written on each flush, not only the one that changed.
            SteamUserStats.SetStat("st_100saws", st_100saws);



            SteamUserStats.SetStat("st_100Knife", st_100Knife);


            SteamUserStats.SetStat("st_100Shotgun1", st_100Shotgun1);

            SteamUserStats.SetStat("st_100Shotgun2", st_100Shotgun2);





            SteamUserStats.SetStat("st_100BhSmg", st_100BhSmg);



            SteamUserStats.SetStat("st_100BhHeavy", st_100BhHeavy);



            SteamUserStats.SetStat("st_Kill100ChainSaws", st_Kill100ChainSaws);





            SteamUserStats.SetStat("st_100BhSniper1", st_100BhSniper1);



            SteamUserStats.SetStat("st_100BhSniper2", st_100BhSniper2);





            SteamUserStats.SetStat("st_UnlockTomzShark", st_UnlockTomzShark);



            SteamUserStats.SetStat("st_UnlockElfire", st_UnlockElfire);





            SteamUserStats.SetStat("st_KillBoxer01", st_KillBoxer01);



            SteamUserStats.SetStat("st_KillBoxer02", st_KillBoxer02);





            SteamUserStats.SetStat("st_KillBossChainsaw", st_KillBossChainsaw);



            SteamUserStats.SetStat("st_KillBHJaxThrasher", st_KillBHJaxThrasher);







            SteamUserStats.SetStat("st_OwnTacticalShotGun", st_OwnTacticalShotGun);



            SteamUserStats.SetStat("st_OwnSocolalaShotGun", st_OwnSocolalaShotGun);



            SteamUserStats.SetStat("st_OwnPlasmaRifle", st_OwnPlasmaRifle);



            SteamUserStats.SetStat("st_OwnBanHammer", st_OwnBanHammer);





            SteamUserStats.SetStat("st_Destroy20Bunkers", st_Destroy20Bunkers);



            SteamUserStats.SetStat("st_Level3", st_Level3);



            SteamUserStats.SetStat("st_ReachLevel10", st_ReachLevel10);





            SteamUserStats.SetStat("st_Story", st_Story);



            SteamUserStats.SetStat("st_CompleteAllQuests", st_CompleteAllQuests);



            SteamUserStats.SetStat("st_Craft1Times", st_Craft1Times);



            SteamUserStats.SetStat("st_Craft5Times", st_Craft5Times);



            SteamUserStats.SetStat("st_Coop", st_Coop);



            SteamUserStats.SetStat("st_Companion", st_Companion);



            SteamUserStats.SetStat("st_Rescuse20Animals", st_Rescuse20Animals);



            SteamUserStats.SetStat("st_100Hammers", st_100Hammers);



            SteamUserStats.SetStat("st_OwnAutoShotgun", st_OwnAutoShotgun);



            SteamUserStats.SetStat("st_ReachLevel5", st_ReachLevel5);



            SteamUserStats.SetStat("st_Allgun", st_Allgun);



            // StoreStats uploads both the stats set above and any achievements set through
            // SetAchievement since the last store. A true result only means the request went out;
            // the server's answer arrives later through OnUserStatsStored.
            bool bSuccess = SteamUserStats.StoreStats();

            // If this failed, we never sent anything to the server, try

            // again later.

            m_bStoreStats = !bSuccess;

        }



    }



    // Call this everytime the player do some enemy kill

    public void OnGameStateChange(EClientGameState eNewState)

    {

        // Events that arrive before stats are valid are discarded, not queued, so counts made
        // before the first successful load are lost.
        if (!m_bStatsValid)

            return;



        // Each comparison adds one to the counter paired with that state. That pairing must line
        // up with the switch in Update and with the literal stat names used in the flush and the
        // load.
        if (eNewState == EClientGameState.AC_100Axe)

            st_100Axe++;



        if (eNewState == EClientGameState.AC_100Knife)

            st_100Knife++;



        if (eNewState == EClientGameState.AC_Kill100Shotgun1)

            st_100Shotgun1++;



        if (eNewState == EClientGameState.AC_Kill100Shotgun2)

            st_100Shotgun2++;



        if (eNewState == EClientGameState.AC_Kill100BHSmg)

            st_100BhSmg++;



        if (eNewState == EClientGameState.AC_Kill100BhHeavy)

            st_100BhHeavy++;



        if (eNewState == EClientGameState.AC_Kill100Saws)

            st_100saws++;



        if (eNewState == EClientGameState.AC_Kill100ChainSaws)

            st_Kill100ChainSaws++;



        if (eNewState == EClientGameState.AC_Kill100BHSniper1)

            st_100BhSniper1++;



        if (eNewState == EClientGameState.AC_Kill100BHSniper2)

            st_100BhSniper2++;





        if (eNewState == EClientGameState.AC_UnlockTomzShark)

            st_UnlockTomzShark++;



        if (eNewState == EClientGameState.AC_UnlockElfire)

            st_UnlockElfire++;



        if (eNewState == EClientGameState.AC_KillBoxer01)

            st_KillBoxer01++;



        if (eNewState == EClientGameState.AC_KillBoxer02)

            st_KillBoxer02++;



        if (eNewState == EClientGameState.AC_KillBossChainsaw)

            st_KillBossChainsaw++;



        if (eNewState == EClientGameState.AC_KillBHJaxThrasher)

            st_KillBHJaxThrasher++;





        if (eNewState == EClientGameState.AC_OwnTacticalShotGun)

            st_OwnTacticalShotGun++;



        if (eNewState == EClientGameState.AC_OwnSocolalaShotGun)

            st_OwnSocolalaShotGun++;



        if (eNewState == EClientGameState.AC_OwnPlasmaRifle)

            st_OwnPlasmaRifle++;



        if (eNewState == EClientGameState.AC_OwnBanHammer)

            st_OwnBanHammer++;





        if (eNewState == EClientGameState.AC_Destroy20bunkers)

            st_Destroy20Bunkers++;



        // Adds one per call; reaching the Update threshold of 3 therefore depends on how many
        // times this state is reported, not on any level value passed in.
        if (eNewState == EClientGameState.AC_ReachLeve3)

            st_Level3++;



        if (eNewState == EClientGameState.AC_ReachLevel10)

            st_ReachLevel10++;





        if (eNewState == EClientGameState.AC_UnlockAllStories)

            st_Story++;



        if (eNewState == EClientGameState.AC_CompleteAllQuests)

            st_CompleteAllQuests++;



        if (eNewState == EClientGameState.AC_Craft1Times)

            st_Craft1Times++;



        if (eNewState == EClientGameState.AC_Craft5Times)

            st_Craft5Times++;



        if (eNewState == EClientGameState.AC_Coop)

            st_Coop++;



        if (eNewState == EClientGameState.AC_Companion)

            st_Companion++;



        if (eNewState == EClientGameState.AC_Rescuse20Animals)

            st_Rescuse20Animals++;



        if (eNewState == EClientGameState.AC_Kill100Hammers)

            st_100Hammers++;



        if (eNewState == EClientGameState.AC_OwnAutoShotgun)

            st_OwnAutoShotgun++;



        if (eNewState == EClientGameState.AC_ReachLeve5)

            st_ReachLevel5++;



        if (eNewState == EClientGameState.AC_AllGun)

            st_Allgun++;



        // Marks the stats dirty on every call that gets past the validity check, even if no state
        // matched. The next Update then rewrites all counters and calls StoreStats.
        m_bStoreStats = true;

    }







    //-----------------------------------------------------------------------------

    // Purpose: Unlock this achievement

    //-----------------------------------------------------------------------------

    private void UnlockAchievement(Achievement_t achievement)
	{
		// Setting the local flag first keeps Update from unlocking the same entry again in later
		// frames.
		achievement.m_bAchieved = true;

		// mark it down
		SteamUserStats.SetAchievement(achievement.m_eAchievementID.ToString());

		// Store stats end of frame
		m_bStoreStats = true;
	}

	//-----------------------------------------------------------------------------
	// Purpose: We have stats data from Steam. It is authoritative, so update
	//			our data with those results now.
	//-----------------------------------------------------------------------------
	private void OnUserStatsReceived(UserStatsReceived_t pCallback)
	{
		// Returns without touching any state when the Steam API is not initialized.
		if (!SteamManager.Initialized)
			return;

		// we may get callbacks for other games' stats arriving, ignore them
		if ((ulong)m_GameID == pCallback.m_nGameID)
		{
			// Only a successful result marks the data valid. Any other result is logged and leaves
			// m_bStatsValid false; because m_bRequestedStats is already true, Update does not
			// issue a new request.
			if (EResult.k_EResultOK == pCallback.m_eResult)
			{
				Debug.Log("Received stats and achievements from Steam\n");

				m_bStatsValid = true;

				// load achievements
				foreach (Achievement_t ach in m_Achievements)
				{
					// Steam's unlocked flag overwrites the local one through the out parameter, so
					// achievements already unlocked on the account are skipped by Update.
					bool ret = SteamUserStats.GetAchievement(ach.m_eAchievementID.ToString(), out ach.m_bAchieved);
					if (ret)
					{
						// Display name and description replace the constructor text only when
						// Steam recognises the ID; otherwise the text from m_Achievements stays.
						ach.m_strName = SteamUserStats.GetAchievementDisplayAttribute(ach.m_eAchievementID.ToString(), "name");
						ach.m_strDescription = SteamUserStats.GetAchievementDisplayAttribute(ach.m_eAchievementID.ToString(), "desc");
					}
					else
					{
						Debug.LogWarning("SteamUserStats.GetAchievement failed for Achievement " + ach.m_eAchievementID + "\nIs it registered in the Steam Partner site?");
					}
				}

                // load stats



                SteamUserStats.GetStat("st_100Axe", out st_100Axe);



                // These values overwrite any local counts. The literals must stay identical to
                // those in Update's flush, or a stat written under one name would be read back
                // under another.
                SteamUserStats.GetStat("st_100saws", out st_100saws);



                SteamUserStats.GetStat("st_100Knife", out st_100Knife);



                SteamUserStats.GetStat("st_100Shotgun1", out st_100Shotgun1);

                SteamUserStats.GetStat("st_100Shotgun2", out st_100Shotgun2);





                SteamUserStats.GetStat("st_100BhSmg", out st_100BhSmg);



                SteamUserStats.GetStat("st_100BhHeavy", out st_100BhHeavy);



                SteamUserStats.GetStat("st_Kill100ChainSaws", out st_Kill100ChainSaws);





                SteamUserStats.GetStat("st_100BhSniper1", out st_100BhSniper1);



                SteamUserStats.GetStat("st_100BhSniper2", out st_100BhSniper2);





                SteamUserStats.GetStat("st_UnlockTomzShark", out st_UnlockTomzShark);



                SteamUserStats.GetStat("st_UnlockElfire", out st_UnlockElfire);





                SteamUserStats.GetStat("st_KillBoxer01", out st_KillBoxer01);



                SteamUserStats.GetStat("st_KillBoxer02", out st_KillBoxer02);





                SteamUserStats.GetStat("st_KillBossChainsaw", out st_KillBossChainsaw);



                SteamUserStats.GetStat("st_KillBHJaxThrasher", out st_KillBHJaxThrasher);





                SteamUserStats.GetStat("st_OwnTacticalShotGun", out st_OwnTacticalShotGun);



                SteamUserStats.GetStat("st_OwnSocolalaShotGun", out st_OwnSocolalaShotGun);



                SteamUserStats.GetStat("st_OwnPlasmaRifle", out st_OwnPlasmaRifle);



                SteamUserStats.GetStat("st_OwnBanHammer", out st_OwnBanHammer);





                SteamUserStats.GetStat("st_Destroy20Bunkers", out st_Destroy20Bunkers);



                SteamUserStats.GetStat("st_Level3", out st_Level3);



                SteamUserStats.GetStat("st_ReachLevel10", out st_ReachLevel10);





                SteamUserStats.GetStat("st_Story", out st_Story);



                SteamUserStats.GetStat("st_CompleteAllQuests", out st_CompleteAllQuests);



                SteamUserStats.GetStat("st_Craft1Times", out st_Craft1Times);



                SteamUserStats.GetStat("st_Craft5Times", out st_Craft5Times);



                SteamUserStats.GetStat("st_Coop", out st_Coop);



                SteamUserStats.GetStat("st_Companion", out st_Companion);



                SteamUserStats.GetStat("st_Rescuse20Animals", out st_Rescuse20Animals);



                SteamUserStats.GetStat("st_100Hammers", out st_100Hammers);



                SteamUserStats.GetStat("st_OwnAutoShotgun", out st_OwnAutoShotgun);



                SteamUserStats.GetStat("st_ReachLevel5", out st_ReachLevel5);



                SteamUserStats.GetStat("st_Allgun", out st_Allgun);

            }
			else
			{
				Debug.Log("RequestStats - failed, " + pCallback.m_eResult);
			}
		}
	}

	//-----------------------------------------------------------------------------
	// Purpose: Our stats data was stored!
	//-----------------------------------------------------------------------------
	private void OnUserStatsStored(UserStatsStored_t pCallback)
	{
		// we may get callbacks for other games' stats arriving, ignore them
		if ((ulong)m_GameID == pCallback.m_nGameID)
		{
			// A result of k_EResultInvalidParam triggers a reload of all values. Any other result,
			// including success, needs no action here.
			if (EResult.k_EResultInvalidParam == pCallback.m_eResult)
			{
				// One or more stats we set broke a constraint. They've been reverted,
				// and we should re-iterate the values now to keep in sync.
				// Fake up a callback here so that we re-load the values.
				UserStatsReceived_t callback = new UserStatsReceived_t();
				callback.m_eResult = EResult.k_EResultOK;
				// Using the cached app ID lets the made-up callback pass the game-ID check in
				// OnUserStatsReceived, and k_EResultOK sends it into the loading branch.
				callback.m_nGameID = (ulong)m_GameID;
				// Calls the handler directly, without a new RequestCurrentStats, so values are
				// re-read from what Steam holds after reverting.
				OnUserStatsReceived(callback);
			}
		}
	}

	//-----------------------------------------------------------------------------
	// Purpose: An achievement was stored
	//-----------------------------------------------------------------------------
	private void OnAchievementStored(UserAchievementStored_t pCallback)
	{
		// We may get callbacks for other games' stats arriving, ignore them
		if ((ulong)m_GameID == pCallback.m_nGameID)
		{
			// A zero maximum progress marks a real unlock; a non-zero maximum means Steam stored
			// progress toward the achievement, which is logged as current and maximum values.
			if (0 == pCallback.m_nMaxProgress)
			{
				Debug.Log("Achievement '" + pCallback.m_rgchAchievementName + "' unlocked!");
			}
			else
			{
				Debug.Log("Achievement '" + pCallback.m_rgchAchievementName + "' progress callback, (" + pCallback.m_nCurProgress + "," + pCallback.m_nMaxProgress + ")");
			}
		}
	}
    
	
}
