/*
 * Static helpers for a random percent roll and for saving money and player progress to
 * PlayerPrefs.
 */
using UnityEngine;

public class Utils 
{
	/// <summary>
	/// The int form of Random.Range returns 0 to 99 and the test uses &lt;=. So percent 10 passes
	/// on 11 of the 100 values, 0 still passes on 1, and 99 or more always passes.
	/// </summary>
	public static bool RandomPercent(int percent)
	{	
		int numberRandom = Random.Range (0, 100);
		if (numberRandom <= percent) {
			return true;
		}
		return false;
	}

    public static void AddMoney(int money)
    {
        // Money is added only when the key already exists; otherwise the call does nothing.
        if (PlayerPrefs.HasKey("P_I_Money"))
        {
            int _money = PlayerPrefs.GetInt("P_I_Money");
            _money += money;
            PlayerPrefs.SetInt("P_I_Money", _money);
            PlayerPrefs.Save();
        }
    }

    public static void SaveGame(int level, int exp, int mainTBullet, int health, int grenade, int stamina, float x, float z)
    {
        PlayerPrefs.SetInt("P_I_Level", level);
        PlayerPrefs.SetInt("P_I_MainCurrentBullet", mainTBullet);
        PlayerPrefs.SetInt("P_I_Health", health);
        PlayerPrefs.SetInt("P_I_Grenade", grenade);
        PlayerPrefs.SetInt("P_I_Stamina", stamina);
        PlayerPrefs.SetFloat("P_F_PosX", x);
        PlayerPrefs.SetFloat("P_F_PosZ", z);
        // Save writes the preferences out now instead of waiting for the application to quit.
        PlayerPrefs.Save();
    }
}
