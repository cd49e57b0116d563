/*
 * Loads experience and level from PlayerPrefs, showing the level as text and progress as the
 * circle's fill. AddExp adds experience, refreshes the bar, raises the level at most once per call
 * and saves both values. Each level-up sends three level achievement states to HandleArchievement.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Player experience and level, saved in PlayerPrefs. arrayExp[level-1] is the experience needed to
/// leave that level; the last entry's level, arrayExp.Length, is the highest.
/// </summary>
public class EXP : MonoBehaviour {

    public static EXP instance;
    public  int exp_current;
    public int[] arrayExp;
    int level_current;
    public Image circle;
    public Text txt_level_player;
    public EClientGameState achievementIDReachLevel3;
    public EClientGameState achievementIDReachLevel5;
    public EClientGameState achievementIDReachLevel10;
    HandleArchievement m_StatsAndAchievements;

    void Start()
    {
        instance = this;
        // On first run both keys are seeded, so later reads find saved values.
        if (!PlayerPrefs.HasKey("p_Exp"))
        {
            PlayerPrefs.SetInt("p_Exp", 0);
            exp_current = 0;
        }
        else
        {
            exp_current = PlayerPrefs.GetInt("p_Exp");
        }

        if (!PlayerPrefs.HasKey("P_I_Level"))
        {
            PlayerPrefs.SetInt("P_I_Level", 1);
            level_current = 1;
        }
        else
        {
            level_current = PlayerPrefs.GetInt("P_I_Level");
        }
        txt_level_player.text = level_current.ToString();
        UpdateBarLevel();
        m_StatsAndAchievements = FindObjectOfType<HandleArchievement>();
        // P_I_Level1 is written before the state is sent, so the startup report of
        // achievementIDReachLevel3 happens only once across runs.
        if (m_StatsAndAchievements && !PlayerPrefs.HasKey("P_I_Level1"))
        {
            PlayerPrefs.SetInt("P_I_Level1", 1);
            m_StatsAndAchievements.OnGameStateChange(achievementIDReachLevel3);
        }
    }

    public void AddExp(int amount)
    {
        this.exp_current += amount;
        this.UpdateBarLevel();
        // Only one level is gained per call. Example: with thresholds 100 then 200, level 1 with
        // 90 experience plus 30 gives 120, leaving 20 at level 2 and a fill of 0.1.
        this.Level_Up();
        this.SaveGame();
    }

    private void Level_Up()
    {
        // The level stops at arrayExp.Length; there experience keeps adding up.
        if (level_current < arrayExp.Length && this.exp_current >= this.arrayExp[level_current - 1])
        {
            this.exp_current = exp_current - arrayExp[level_current - 1];
            // Set for other code to read; this class never clears it.
            StaticClass.isLevelUp = true;
            this.level_current += 1;
            StaticClass.level_current = this.level_current;
            this.UpdateBarLevel();
            m_StatsAndAchievements = FindObjectOfType<HandleArchievement>();
            if (m_StatsAndAchievements)
            {
                m_StatsAndAchievements.OnGameStateChange(achievementIDReachLevel3);
                m_StatsAndAchievements.OnGameStateChange(achievementIDReachLevel5);
                m_StatsAndAchievements.OnGameStateChange(achievementIDReachLevel10);
            }
            txt_level_player.text = level_current.ToString();
        }
    }

    private void SaveGame()
    {
        PlayerPrefs.SetInt("p_Exp", this.exp_current);
        PlayerPrefs.SetInt("P_I_Level", level_current);
    }

    private void UpdateBarLevel()
    {
        // The casts keep integer division from rounding the ratio down to 0.
        this.circle.fillAmount = (float)exp_current / (float)arrayExp[level_current - 1];
    }
}
