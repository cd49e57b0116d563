/*
 * Keeps stamina on a UI slider, loads it from P_I_Stamina in Start and exposes it through the
 * static instance. FixedUpdate drains 0.2 roughly every second. Once StaminaChange drops the
 * slider to 0 or below, it marks the mission failed, refills the slider to 100, and sets
 * checkMission on every Player-tagged object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Stamina : MonoBehaviour {
	public Slider slider;
	public float stamina = 100f;
	public static Stamina instance;
	private float time;
	


	void Start () {
		instance = this;
		stamina = PlayerPrefs.GetInt("P_I_Stamina");
		slider.value = stamina;
	}
    void FixedUpdate()
    {
       
            time += Time.deltaTime;
            if (time > 1f)
            {
                time = 0f;
                StaminaChange(-0.2f);
            }
        
    }
	public void StaminaChange(float amount) { // thay doi mau`
		slider.value += amount;
		if (slider.value <= 0) { // hoi mau
			StaticClass.isMissionFailed = true;
			slider.value = 100;
		    // Setting the timer to -10 delays the next drain to about 11 seconds after the refill.
		    time = -10f;
            GameObject[] player = GameObject.FindGameObjectsWithTag("Player");
            if (player.Length > 0)
            {
                foreach (GameObject element in player)
                {
                     Player playerScript = element.GetComponent<Player>();
                     playerScript.checkMission = true;

                }
            }
		}
		
	}

}
