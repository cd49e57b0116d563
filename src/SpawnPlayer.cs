/*
 * Loads character prefabs from Resources/prefabs/characters and places them at the origin, using
 * the names stored in P_S_Player1 and, in two-player mode, P_S_Player2 under the P2 subfolder.
 * When StaticClass.isCompanion is set, the Companion prefab follows one second later, rotated 45
 * degrees on x.
 */
using UnityEngine;

public class SpawnPlayer : MonoBehaviour {

	void Start () {
		if (!StaticClass.is2Player) {
			string currentPlayer_1 = PlayerPrefs.GetString ("P_S_Player1");
			SpawnPlayers (currentPlayer_1);
		} else {
			string currentPlayer_1 = PlayerPrefs.GetString ("P_S_Player1");
			SpawnPlayers (currentPlayer_1);
			string currentPlayer_2 = "P2/" + PlayerPrefs.GetString ("P_S_Player2");
			SpawnPlayers (currentPlayer_2);
		}
		
		if (StaticClass.isCompanion) {
			Invoke("SpawnCompanion",1.0f);
		}
	}

	void SpawnPlayers(string name) {
		Object.Instantiate(
		           Resources.Load(
		               "prefabs/characters/" + name),
		           Vector3.zero, Quaternion.identity);
	}
	
	void SpawnCompanion() {
		Object.Instantiate(
		           Resources.Load(
		               "prefabs/characters/Companion"),
		           Vector3.zero, Quaternion.Euler(45, 0, 0));
	}
}
