/*
 * Handles pickups on the player object. Entering a trigger tagged Item dispatches on the pickup's
 * spawned name, updates Player, PlayerPrefs or money, spawns a feedback effect from items, and
 * destroys the pickup. Ammo boxes also add a grenade and refill weapons found at fixed child paths
 * in the player's hierarchy. Update polls StaticClass flags for animal rescue and death events,
 * clearing each before acting so each event fires once.
 */
using System.Collections;
using UnityEngine;

public class PlayerGetItem : MonoBehaviour {
	
	
	private Player playerScript;
	private GameObject canvas;
	public GameObject[] items;	
    private HandleArchievement m_StatsAndAchievements;

    

    void Start () {
		playerScript = gameObject.GetComponent<Player>(); 
		canvas = GameObject.Find("Item_canvas");
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.CompareTag("Item")) {
            if (other.name == "ammobox_item(Clone)") {
                // Grenades stop increasing at maxGrenade; the ammo refill still happens.
                if (playerScript.grenadeCount < playerScript.maxGrenade) {
                    playerScript.grenadeCount++;
                }

                // Probes the first weapon slot at child index 1; if it has no WeaponInfo, child
                // index 2 of the same parent is assumed to hold a WeaponInfoShotgun.
                if (gameObject.transform.GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetChild(0).GetChild(1).GetComponent<WeaponInfo>()) {
                WeaponInfo gun = gameObject.transform.GetChild(0).GetChild(0).GetChild(1)
                                      .GetChild(0).GetChild(0).GetChild(1).GetComponent<WeaponInfo>();
                    gun.AddBulet();
                }
                else {
                    WeaponInfoShotgun gun1 = gameObject.transform.GetChild(0).GetChild(0).GetChild(1)
                                      .GetChild(0).GetChild(0).GetChild(2).GetComponent<WeaponInfoShotgun>();
                    gun1.AddBulet();                    
                }
                // The second weapon branch gets 30 rounds added to totalBullet before AddBulet
                // runs.
                if (gameObject.transform.GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetChild(1).GetChild(1).GetComponent<WeaponInfo>()) {
                    WeaponInfo gun1 = gameObject.transform.GetChild(0).GetChild(0).GetChild(1)
                                      .GetChild(0).GetChild(1).GetChild(1).GetComponent<WeaponInfo>();
                    gun1.totalBullet += 30;
                    gun1.AddBulet();
                }

                EffectGetItem(1);
			}
			
			// Also runs for ammo boxes, whose name matches none of GetItem's checks.
			GetItem(other.name);
			Destroy(other.gameObject);
        }
	}

	void GetItem(string name) {
		
		if (name == "health_item(Clone)") {
			        // Healing goes through TakeDamage with a negative amount.
			        playerScript.TakeDamage(-120);
			        EffectGetItem(0);
			}
		
		if (name == "money_item(Clone)") {
			// Integer Random.Range excludes the upper bound, so this adds 10 to 19 money.
			Utils.AddMoney(Random.Range(10, 20));	
			EffectGetItem(2);
		}
		
		if (name == "story_item(Clone)") {
            // The achievement handler is looked up on each pickup and skipped when the scene has
            // none.
            m_StatsAndAchievements = FindObjectOfType<HandleArchievement>();
            if (m_StatsAndAchievements)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.AC_UnlockAllStories);
            }
            int story_item = PlayerPrefs.GetInt("P_Story_Player");
            story_item++;
            PlayerPrefs.SetInt("P_Story_Player", story_item);
            base_story.instance.Update_Item_Story();
			StaticClass.isStory = true;
        	}

        if (name == "crafting_metal(Clone)") {
		    int crafting_metal = PlayerPrefs.GetInt("P_I_IronOre");
		    crafting_metal++;
		    PlayerPrefs.SetInt("P_I_IronOre",crafting_metal);
			EffectGetItem(4);
        }
		
		if (name == "crafting_plasma(Clone)") {
		    int plasma_ore = PlayerPrefs.GetInt("P_I_PlasmaOre");
		    plasma_ore++;
		    PlayerPrefs.SetInt("P_I_PlasmaOre",plasma_ore);
			EffectGetItem(5);
        }
		
		if (name == "crafting_gold(Clone)") {
			int goldore = PlayerPrefs.GetInt("P_I_GoldOre");
			goldore++;
			PlayerPrefs.SetInt("P_I_GoldOre",goldore);
			EffectGetItem(3);
        }
	}


	/// <summary>
	/// The index picks the prefab, so items must stay ordered to match the callers: 0 health, 1
	/// ammo, 2 money, 3 gold, 4 metal, 5 plasma, 6 animal death, 7 the stamina reward.
	/// </summary>
	void EffectGetItem(int i) {
		GameObject getin = Instantiate(items[i]);
		getin.transform.SetParent(gameObject.transform);
		getin.transform.localPosition =  new Vector3(0f,0f,0f);
	}
	
	
	void Update() {
		if (StaticClass.isSaveAnimal) {
			StaticClass.isSaveAnimal = false;
			StartCoroutine(Player_save_animal());
		}
		if (StaticClass.isDieAnimal) {
			StaticClass.isDieAnimal = false;
			EffectGetItem(6);
		}
	}
	

	/// <summary>
	/// Rewards arrive one second apart: heal, then +10 on the stamina slider, then 10 to 19 money.
	/// </summary>
	IEnumerator  Player_save_animal() {
		yield return new WaitForSeconds(1f);
		EffectGetItem(0);
		playerScript.TakeDamage(-120);
		yield return new WaitForSeconds(1f);
		EffectGetItem(7);
		Stamina.instance.slider.value += 10;
		yield return new WaitForSeconds(1f);
		EffectGetItem(2);
		Utils.AddMoney(Random.Range(10, 20));
	 }
	
}
