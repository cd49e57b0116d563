/*
 * Seeds PlayerPrefs with default save data the first time the game runs. Start reads the
 * P_I_FirstPlay flag, treating a missing key as 0, and InitializeVariable writes the defaults only
 * while that flag is 0, then sets it to 1 and saves, so later launches skip the block. Option
 * settings and p_Level are written only when absent, so existing values survive the reset. On that
 * run it also copies the stored level and effect volume into StaticClass fields.
 */
using UnityEngine;

public class InitializePlayerPrefs : MonoBehaviour {

	private int firstPlay;
	
	void Start () {

		if(PlayerPrefs.HasKey("P_I_FirstPlay")){
			firstPlay = PlayerPrefs.GetInt("P_I_FirstPlay");
		}
		else{
			firstPlay = 0;
		}
		
		InitializeVariable();
	}
	
	void InitializeVariable(){
		
		// Any nonzero flag skips every write below, so clearing or zeroing P_I_FirstPlay is what
		// triggers this reset again.
		if(firstPlay == 0){

			//player_character
			PlayerPrefs.SetString("P_S_Player1","Player_01");
			PlayerPrefs.SetString("P_S_Player2","Player_03");

			//level, money and exp
			PlayerPrefs.SetInt ("P_I_Level", 1);
			PlayerPrefs.SetInt ("P_I_Exp", 0);
			PlayerPrefs.SetInt ("P_I_Money", 0);
			
			//bullets
			PlayerPrefs.SetInt("P_I_MainCurrentBullet", 0);
			
			//Health and grenade
			PlayerPrefs.SetInt("P_I_Health", 10);
			PlayerPrefs.SetInt("P_I_Grenade", 2);
			PlayerPrefs.SetInt ("P_I_Stamina", 100);
			
			//position
			PlayerPrefs.SetFloat("P_F_PosX", 0f);
			PlayerPrefs.SetFloat("P_F_PosZ", 0f);
			
			//weapons
			PlayerPrefs.SetString ("P_S_SMG1", "101");
			PlayerPrefs.SetString ("P_S_Pistol1", "201");
			PlayerPrefs.SetString ("P_S_Knife1", "301");
			
			PlayerPrefs.SetString ("P_S_SMG2", "101");
			PlayerPrefs.SetString ("P_S_Pistol2", "201");
			PlayerPrefs.SetString ("P_S_Knife2", "301");
			// Starts at -1 so that the first story pickup, which increments it, brings it to 0.
			PlayerPrefs.SetInt("P_Story_Player", -1);
			
			//recipe material
			PlayerPrefs.SetInt ("P_I_PlasmaOre", 0);
			PlayerPrefs.SetInt ("P_I_GoldOre", 0);
			PlayerPrefs.SetInt ("P_I_IronOre", 0);
			PlayerPrefs.SetInt ("P_I_Money", 0);


			if (! PlayerPrefs.HasKey ("p_volumeEffect")) {
				PlayerPrefs.SetFloat ("p_volumeEffect", 0.5f);
			}
			
			if (! PlayerPrefs.HasKey ("p_difficultCurrent")) {
				PlayerPrefs.SetInt ("p_difficultCurrent", 2);
			}
			
			//option paramater default

			if (! PlayerPrefs.HasKey ("p_volumeEffect")) {
				PlayerPrefs.SetFloat ("p_volumeEffect", 0.5f);
			}

			if (! PlayerPrefs.HasKey ("p_volumeMusic")) {
				PlayerPrefs.SetFloat ("p_volumeMusic", 0.5f);
			}

			if (! PlayerPrefs.HasKey ("p_dayOption")) {
				PlayerPrefs.SetInt ("p_dayOption", 2);
			}

			if (! PlayerPrefs.HasKey ("p_densityGrass")) {
				PlayerPrefs.SetFloat ("p_densityGrass", 0.5f);
			}

			if (! PlayerPrefs.HasKey ("p_isRain")) {
				PlayerPrefs.SetInt ("p_isRain", 1);
			}


			//default mission
			if (! PlayerPrefs.HasKey ("p_Level")) {
				PlayerPrefs.SetInt ("p_Level", 1);
				StaticClass.level_current = 1;
			} else {
				// An existing p_Level is kept rather than reset, and StaticClass.level_current
				// mirrors it.
				StaticClass.level_current = PlayerPrefs.GetInt ("p_Level");
			}

			//volume
			if (! PlayerPrefs.HasKey ("p_volumeEffect")) {
				PlayerPrefs.SetFloat ("p_volumeEffect", 0.5f);
				StaticClass.volume_sound_effect_current = 0.5f;
			} else {
				StaticClass.volume_sound_effect_current = PlayerPrefs.GetFloat("p_volumeEffect");
			}
			
			PlayerPrefs.SetInt ("p_I_Q1_Takedown20Criminals", 0);
			PlayerPrefs.SetInt ("p_I_Q1_Rescuse", 0);
			PlayerPrefs.SetInt ("p_I_Q6_Destruction", 0);
			
			//collected item, quest
			for (int i = 0; i < 8; i++) {
				PlayerPrefs.SetInt ("p_I_Reward" + i.ToString(), 0);//# = number of level
				PlayerPrefs.SetInt ("p_I_Killboss"+ i.ToString(), 0);
			}
			
			// Dot-terminated list holding the same three weapon strings given to both players
			// above.
			PlayerPrefs.SetString("P_S_ListBought","301.201.101.");
			//variable check first playing Game
			PlayerPrefs.SetInt("P_I_FirstPlay", 1);
			PlayerPrefs.Save();
			firstPlay = 1;
		}
	}
	
}
