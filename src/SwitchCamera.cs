/*
 * Enables one camera in listCam by index and disables the rest. In two-player mode, Start also
 * reports its game state to a HandleArchievement.
 */
using UnityEngine;

public class SwitchCamera : MonoBehaviour {

	public static SwitchCamera Instance;
	public Camera[] listCam;
	public EClientGameState achievementID;
	private HandleArchievement m_StatsAndAchievements;
	void Start () {
		if (StaticClass.is2Player) {
			m_StatsAndAchievements = FindObjectOfType<HandleArchievement> ();
			m_StatsAndAchievements.OnGameStateChange (achievementID);
		}
		Instance = this;
	}
	/// <summary>
	/// An index outside the list disables every camera, for example Switch(-1) or
	/// Switch(listCam.Length).
	/// </summary>
	public void Switch(int cam)
	{
		for (int i = 0; i < listCam.Length; i++) {

			if (i == cam) {
				listCam [i].enabled = true;
			} else {
				listCam [i].enabled = false;
			}
		}
	}
}
