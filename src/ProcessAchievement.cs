/*
 * At Start, passes its configured game state to the first HandleArchievement in the scene, and
 * does nothing if there is none.
 */
using UnityEngine;

public class ProcessAchievement : MonoBehaviour 
{
	public EClientGameState achievementID;
	private HandleArchievement m_StatsAndAchievements;
	void Start ()
	{
		m_StatsAndAchievements = FindObjectOfType<HandleArchievement> ();
		if (m_StatsAndAchievements) 
		{
			m_StatsAndAchievements.OnGameStateChange (achievementID);
		}
	}
}
