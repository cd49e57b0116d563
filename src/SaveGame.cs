/*
 * Saves player state every 200 seconds, with the first save after 200 seconds, and again on
 * application quit. Save reads the first Player-tagged object, skips it when it is named
 * Player_05(Clone), and passes level, exp, bullets, health, grenades, stamina and x/z position to
 * Utils.SaveGame.
 */
using UnityEngine;

public class SaveGame : MonoBehaviour {
	public static SaveGame Instance;

	Player playerInfo;
	private int mainTBullet;
	private int level;
	private int exp;

	private float x;
	private float z;

	void Start () {
		Instance = this;

		level = 0;
		exp = 0;
		InvokeRepeating("Save",200,200);
		
	}
	
	
	public void Save() {
		if (GameObject.FindGameObjectWithTag("Player").name != "Player_05(Clone)")
			{
		playerInfo = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();

		level = PlayerPrefs.GetInt("P_I_Level");
		mainTBullet = StaticClass.totalBulletToSave;

		int stamina = (int)Stamina.instance.slider.value;

		x = playerInfo.transform.position.x;
		z = playerInfo.transform.position.z;


		Utils.SaveGame(level, exp, mainTBullet, playerInfo.health, playerInfo.grenadeCount, stamina, x, z);
		}
	}

	void OnApplicationQuit() {
		Save();
	}

}
