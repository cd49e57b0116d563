/*
 * Records an animal rescue when the player first touches this case. It reports achievementID to a
 * HandleArchievement in the scene and increments a saved counter. It also sets the animator's
 * isHit flag and raises StaticClass's stamina and save-animal flags.
 */
using UnityEngine;

public class Unlock_case : MonoBehaviour {
	private Animator anim;
    public EClientGameState achievementID;
    private HandleArchievement m_StatsAndAchievements;
    private GameObject canvas;
    public GameObject itemSaveAnimal;
    private bool isFirst = true;
    void Start () {
		anim = this.gameObject.GetComponent<Animator>();
        canvas = GameObject.Find("Item_canvas");
	}
	
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
            if (isFirst)
            {
                m_StatsAndAchievements = FindObjectOfType<HandleArchievement>();
                if (m_StatsAndAchievements)
                {
                    m_StatsAndAchievements.OnGameStateChange(achievementID);
                }
                // A missing key reads as 0, so the first rescue stores 1.
                PlayerPrefs.SetInt("p_I_Q1_Rescuse", PlayerPrefs.GetInt("p_I_Q1_Rescuse") + 1);
                anim.SetBool("isHit", true);
                StaticClass.isChangeStamina = true;
                StaticClass.isSaveAnimal = true;
                isFirst = false;
            }
               
            
		}
	}
}
