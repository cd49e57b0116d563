/*
 * Drives one of two local players: Awake chooses player 1 or player 2 UI objects and input suffix,
 * loads the three weapons named in PlayerPrefs under the hand bone and restores saved stats.
 * Update handles weapon switching, the shop and grenade throws, while FixedUpdate handles stun
 * timing and movement with facing flips. Triggers apply damage by tag through TakeDamage, which
 * refreshes the health bar via UpdateBarLevel and on death hands off to PlayerDie. ReAlive later
 * spawns a fresh character prefab and destroys this one. Static flags in StaticClass carry death
 * state between players.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

[RequireComponent(typeof(AudioSource))]
public class Player : MonoBehaviour
{
    /// <summary>
    /// Every Awake overwrites this, so with two players it holds whichever Player woke last.
    /// </summary>
    public static Player instance;

    /// <summary>
    /// While true, FixedUpdate skips all movement.
    /// </summary>
    public bool isShop;
    public GameObject CanvasShop;

    public float maxSpeed = 5f;
    /// <summary>
    /// Counts E presses in the shop zone; odd values open the shop and even ones close it, and the
    /// gamepad buttons reset it to 1 or 0.
    /// </summary>
    [HideInInspector]
    public int d;

    public GameObject stun;
    public bool isStun;
    /// <summary>
    /// Seconds spent stunned so far; FixedUpdate clears the stun once this passes one second.
    /// </summary>
    public float timeStun;

    /// <summary>
    /// bonusHealth is added to the level-based maximum health, level * 80 + 600.
    /// </summary>
    public int maxGrenade = 5, bonusHealth = 100;
    public int grenadeCount = 5;

    /// <summary>
    /// Replaced by the computed maximum in GetSavedInfo.
    /// </summary>
    public int health = 1000;
    public int stamina = 100;

    //The number of weapons player hold 3 weapon for each player
    [System.Serializable]
    public class equipWeapon
    {
        public int id;
        /// <summary>
        /// Prefab name under Resources/prefabs/weapons, filled from PlayerPrefs in Awake and
        /// ChangeWeaponforplayer.
        /// </summary>
        public string name;
    }

    /// <summary>
    /// Chooses player 2's UI objects, PlayerPrefs keys, input suffix and keyboard keys.
    /// </summary>
    public bool isPlayer2;
    /// <summary>
    /// Appended to cInput and Input axis and button names so player 2 reads its own bindings, such
    /// as Horizontal_Player_2; empty for player 1.
    /// </summary>
    private string subPlayerControl = string.Empty;
    /// <summary>
    /// Slot order matches the hand's child order: index 0, 1 and 2 come from the SMG, Pistol and
    /// Knife keys.
    /// </summary>
    public equipWeapon[] listWp = new equipWeapon[3];

    /// <summary>
    /// Damage is applied only while this is true; it starts false and TurrnOffImmune sets it 10
    /// seconds after Start, so the player ignores damage until then.
    /// </summary>
    private bool isImmuneDamage = false;
    public GameObject immuneShield;

    public bool facingRight;
    private Animator anim;
    private Rigidbody rb;
    private bool isChangeWeapon;
    public GameObject grenade;
    private Text txtGrenade;
    public int level;
    public int currentExp;
    public int startStamina;
    public bool isDie;
    public AudioClip footsteps;
    public AudioClip hurtClip;
    public AudioClip Die;
    private AudioSource audios;
    /// <summary>
    /// Slot that ChangeWeapon advances, wrapping from the last slot back to 0.
    /// </summary>
    private int weaponNumber;
    private Transform mainHand;
    private Image healthBar;
    private Image healthBar1;
    private Text txt_health_start;
    private Text txt_health_current;
    private Health uiHealth;
    private Image avatar;
    /// <summary>
    /// Lets LoadWeapon activate only the first weapon it loads; ChangeWeaponforplayer clears it
    /// before reloading.
    /// </summary>
    private bool isMainWeapon;
    public bool checkMission;
    private bool isThrow;
    /// <summary>
    /// True while the hold key slows sideways movement; it stops the normal facing flip so the
    /// player can back away.
    /// </summary>
    private bool isBack;

    private GameObject canvas;

    public GameObject forcusShop;
    /// <summary>
    /// True while inside the trigger named Shop; OpenShop responds to keys only then.
    /// </summary>
    [HideInInspector]
    public bool isOpenShop;


    /// <summary>
    /// GetSavedInfo must run after the lookups above, because it calls UpdateBarLevel, which writes
    /// to the health texts and bar found here.
    /// </summary>
    void Awake()
    {
        instance = this;
        // Player 2 writes to healthBar1, the object health_bar2, and player 1 to healthBar,
        // health_bar1; UpdateBarLevel picks between them by isPlayer2.
        if (isPlayer2)
        {
            subPlayerControl = "_Player_2";
            healthBar1 = GameObject.Find("health_bar2").GetComponent<Image>();
            txt_health_start = GameObject.Find("health_start_2").GetComponent<Text>();
            txt_health_current = GameObject.Find("health_current_2").GetComponent<Text>();
        }
        else
        {
            healthBar = GameObject.Find("health_bar1").GetComponent<Image>();
            txt_health_start = GameObject.Find("health_start_1").GetComponent<Text>();
            txt_health_current = GameObject.Find("health_current_1").GetComponent<Text>();
        }
        // Fixed path to the hand bone; weapons become its children in load order, which
        // SelectWeapon relies on.
        mainHand = transform.GetChild(0).GetChild(0).GetChild(1).GetChild(0);
        anim = GetComponentInChildren<Animator>();
        rb = GetComponent<Rigidbody>();

        if (!isPlayer2)
        {
            listWp[0].name = PlayerPrefs.GetString("P_S_SMG1");
            listWp[1].name = PlayerPrefs.GetString("P_S_Pistol1");
            listWp[2].name = PlayerPrefs.GetString("P_S_Knife1");            
        }
        else
        {
            listWp[0].name = PlayerPrefs.GetString("P_S_SMG2");
            listWp[1].name = PlayerPrefs.GetString("P_S_Pistol2");
            listWp[2].name = PlayerPrefs.GetString("P_S_Knife2");            
        }
        // Runs only after all three names are set, since each name becomes a Resources path.
        LoadWeaponInList();
        // The shop panel is child 0 of the Shop object, and the focus target is a fixed grandchild
        // of that panel.
        CanvasShop = GameObject.Find("Shop").transform.GetChild(0).gameObject;
        forcusShop = CanvasShop.transform.GetChild(5).GetChild(1).gameObject;
        canvas = GameObject.Find("Canvas");

        GetSavedInfo();
    }

    void Start()
    {
        audios = GetComponent<AudioSource>();
        if (!isPlayer2)
        {
            uiHealth = GameObject.Find("Health1").GetComponent<Health>();
            avatar = GameObject.Find("avatar1").GetComponent<Image>();
            txtGrenade = GameObject.Find("txtGrenade1").GetComponent<Text>();
        }
        else
        {
            uiHealth = GameObject.Find("Health2").GetComponent<Health>();
            avatar = GameObject.Find("avatar2").GetComponent<Image>();
            txtGrenade = GameObject.Find("txtGrenade2").GetComponent<Text>();
        }
        // After 10 seconds damage starts being applied and the shield is hidden.
        Invoke("TurrnOffImmune", 10f);
    }
    void TurrnOffImmune()
    {
        isImmuneDamage = true;
        immuneShield.SetActive(false);
    }

    void GetSavedInfo()
    {
        level = PlayerPrefs.GetInt("P_I_Level");
        if (!isPlayer2)
        {
            // Only player 1 restores a saved position; y is pinned to 0.
            Vector3 pos = Vector3.zero;
            pos.x = PlayerPrefs.GetFloat("P_F_PosX");
            pos.y = 0;
            pos.z = PlayerPrefs.GetFloat("P_F_PosZ");

            transform.position = pos;

            currentExp = PlayerPrefs.GetInt("P_I_Exp");
            // The saved health read here is replaced a few lines later by the full maximum, so
            // each load starts at full health.
            health = PlayerPrefs.GetInt("P_I_Health");
            grenadeCount = PlayerPrefs.GetInt("P_I_Grenade");
        }
        else
        {
            health = PlayerPrefs.GetInt("P_I_Health");
            grenadeCount = PlayerPrefs.GetInt("P_I_Grenade");
        }
        // Example: level 3 with bonusHealth 100 gives 3 * 80 + 600 + 100 = 940.
        health = level * 80 + 600 + bonusHealth;
        txt_health_start.text = " / " + health.ToString();
        UpdateBarLevel();
    }

    //Load weapon and save  in to hand of player in hierachy
    void LoadWeaponInList()
    {
        for (int i = 0; i < listWp.Length; i++)
        {
            LoadWeapon(listWp[i].name);
        }
    }

    void SelectWeapon(int selected)  			// THIS SELECTS THE WEAPON 
    {

        // Restarts the cooldown that clears isChangeWeapon after 0.4 seconds.
        StartCoroutine("DelayChangeWeapon");
        // Hides the first listWp.Length children, then shows the chosen one; selected must be 0 to
        // 2.
        for (int i = 0; i < listWp.Length; i++)
        {
            mainHand.GetChild(i).gameObject.SetActive(false);
        }
        mainHand.GetChild(selected).gameObject.SetActive(true);
    }

    void LoadWeapon(string weaponName)
    {
        // Loads prefabs/weapons/<name> from Resources; parenting and then resetting local scale,
        // position and rotation seats it on the hand bone.
        GameObject weapon = Instantiate(Resources.Load("prefabs/weapons/" + weaponName, typeof(GameObject))) as GameObject;  //Load prefab in Resource
        weapon.transform.parent = mainHand.transform;
        weapon.transform.localScale = new Vector3(1, 1, 1);
        weapon.transform.localPosition = new Vector3(0, 0, 0);
        weapon.transform.localRotation = Quaternion.EulerAngles(0, 0, 0);
        if (!isMainWeapon)
        {
            weapon.SetActive(true);
            isMainWeapon = true;
        }
        else
        {
            weapon.SetActive(false);
        }
    }
    //Change weapon and turn off the other weapon
    void DelayRotateWeapon()
    {
        // Invoked 0.5 seconds after ChangeWeapon, by which time weaponNumber already holds the
        // next slot.
        SelectWeapon(weaponNumber);
    }
   

    void ChangeWeapon()
    {
        // isChangeWeapon blocks repeats until DelayChangeWeapon clears it 0.4 seconds after the
        // delayed SelectWeapon, about 0.9 seconds in all.
        if (!isChangeWeapon)
        {
            anim.SetTrigger("ChangeWeapon");
            isChangeWeapon = true;
            Invoke("DelayRotateWeapon", 0.5f);
            // With three slots: 0 goes to 1, 1 to 2, and 2 wraps to 0.
            if (weaponNumber < listWp.Length - 1)
            {
                weaponNumber++;
            }
            else
            {
                weaponNumber = 0;
            }
        }
    }
    void Update()
    {
        // MissionFailed clears checkMission before its first yield, so one set of the flag starts
        // it only once.
        if (checkMission)
        {
            StartCoroutine(MissionFailed());
        }

        if (!isPlayer2)
        {
            // Direct selection skips the isChangeWeapon guard and leaves weaponNumber unchanged,
            // so the next cycle continues from weaponNumber.
            if (Input.GetKeyDown(KeyCode.Alpha1))
            {
                anim.SetTrigger("ChangeWeapon");
                SelectWeapon(0);
            }
            else if (Input.GetKeyDown(KeyCode.Alpha2))
            {
                anim.SetTrigger("ChangeWeapon");
                SelectWeapon(1);
            }
            else if (Input.GetKeyDown(KeyCode.Alpha3))
            {
                anim.SetTrigger("ChangeWeapon");
                SelectWeapon(2);
            }
        }
        else
        {
            if (Input.GetKeyDown(KeyCode.RightControl))
            {
                anim.SetTrigger("ChangeWeapon");
                SelectWeapon(0);
            }
            else if (Input.GetKeyDown(KeyCode.RightShift))
            {
                anim.SetTrigger("ChangeWeapon");
                SelectWeapon(1);
            }
            else if (Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                anim.SetTrigger("ChangeWeapon");
                SelectWeapon(2);
            }
        }



        // Runs whether or not the player is dead.
        OpenShop();


        if (!isPlayer2)
        {
            // Only player 1's grenade count is written to its text each frame.
            txtGrenade.text = grenadeCount.ToString();
        }

        if (!isDie)
        {
            if (!isPlayer2)
            {
                if (Input.GetKeyDown(KeyCode.Joystick1Button3) || cInput.GetButtonDown("ChangeWeapon" + subPlayerControl))
                {
                    ChangeWeapon();
                }
            }
            else
            {
                if (Input.GetKeyDown(KeyCode.Joystick2Button3) || cInput.GetButtonDown("ChangeWeapon" + subPlayerControl))
                {
                    ChangeWeapon();
                }
            }

            // The axis stays positive while held, so isThrow from ReThrowGrenade limits throws to
            // one per second.
            if ((cInput.GetButtonDown("Grenade" + subPlayerControl) || Input.GetAxis("X_Grenade" + subPlayerControl) > 0))
            {
                if (grenadeCount > 0 && !isThrow)
                {
                    grenadeCount--;
                    StartCoroutine("ReThrowGrenade");
                    anim.SetTrigger("ThrowGrenade");
                    Vector3 pos = new Vector3();
                    pos.x = transform.position.x;
                    // Spawn height is fixed at 2 whatever the player's y.
                    pos.y = 2;
                    pos.z = transform.position.z;

                    // Copying the player's x scale of 1 or -1 mirrors the grenade to the facing
                    // side. Every throw spawns from the prefab in the field.
                    Spawner.Spawn(grenade, pos, Quaternion.identity).transform.localScale = transform.localScale;
                }
            }
        }
    }

    /// <summary>
    /// Like ReAlive, but always respawns at the origin after 5 seconds and is started by the
    /// checkMission flag.
    /// </summary>
    public IEnumerator MissionFailed ()
    {
		Debug.Log ("mission failed");
		checkMission = false;
		yield return new WaitForSeconds (5f);

		StaticClass.isPlayerDie = false;
		StaticClass.otherPlayerCountDown = false;
		string playerName;
		if (!isPlayer2) {
			playerName = PlayerPrefs.GetString ("P_S_Player1");
		} else {
			// Player 2's prefab lives under a P2 subfolder of prefabs/characters.
			playerName = "P2/" + PlayerPrefs.GetString ("P_S_Player2");
		}
		
		GameObject players = Instantiate (Resources.Load ("prefabs/characters/" + playerName, typeof(GameObject))) as GameObject;  //Load prefab in Resource
		players.transform.position = Vector3.zero;
		// Destroy takes effect at the end of the frame, so the next line still runs.
		Destroy (this.gameObject);
		isDie = false;
	}

    IEnumerator ReThrowGrenade()
    {
        isThrow = true;
        yield return new WaitForSeconds(1f);
        isThrow = false;
    }


    void FixedUpdate()
    {

        // With StaticClass.isTele set, B or joystick button 9 refills health to the maximum.
        if (Input.GetKeyDown(KeyCode.B) || Input.GetKeyDown(KeyCode.Joystick1Button9))
        {
            if (StaticClass.isTele)
            {
                health = level * 80 + 600 + bonusHealth;
                UpdateBarLevel();
            }
        }

        #region check polices stun
        // Each physics step adds the step time; after more than 1 second the stun animation, stun
        // object and flag are cleared and the timer reset.
        if (isStun)
        {
            anim.SetBool("isStun", true);
            timeStun += Time.deltaTime;
            if (timeStun > 1f)
            {
                anim.SetBool("isStun", false);
                stun.gameObject.SetActive(false);
                isStun = false;
                timeStun = 0;
            }
        }
        #endregion

        // Movement runs only when not shopping, not dead and not stunned.
        if (!isShop)
        {
            if (!isDie)
            {
                if (!isStun)
                {
                    // cInput takes precedence; the X_ gamepad axis is read only when the cInput
                    // axis is exactly 0.
                    float moveX = cInput.GetAxis("Horizontal" + subPlayerControl);
                    if (moveX == 0)
                    {
                        moveX = Input.GetAxis("X_Horizontal" + subPlayerControl);
                    }

                    float moveZ = cInput.GetAxis("Vertical" + subPlayerControl);
                    if (moveZ == 0)
                    {
                        moveZ = Input.GetAxis("X_Vertical" + subPlayerControl);
                    }
                    if (Mathf.Abs(moveZ) > 0 || Mathf.Abs(moveX) > 0)
                    {
                        anim.SetFloat("Speed", 1);
                        audios.clip = footsteps;
                        // Footsteps play 0.1 below the shared effect volume.
                        audios.volume = StaticClass.volume_sound_effect_current - 0.1f;

                        if (!audios.isPlaying)
                        {
                            audios.Play();
                        }
                    }
                    else
                    {
                        anim.SetFloat("Speed", 0);
                        // Stops only while the footstep loop plays (a one-shot does not count), so
                        // standing still no longer cuts the hurt sound every physics step.
                        if (audios.isPlaying)
                        {
                            audios.Stop();
                        }
                    }

                    // The product gates speed along the input direction: moveX 1 with velocity.x 6
                    // and maxSpeed 5 gives 6, so no move; moving against the velocity gives a
                    // negative product, which always passes.
                    if (moveX * rb.velocity.x < maxSpeed)
                    {
                        if (!isPlayer2)
                        {
                            // While held, sideways speed drops to a third and the flip runs the
                            // opposite way from normal walking (moving right sets x scale -1), so
                            // the player faces away from the move; isBack then skips the normal
                            // flip below.
                            if (Input.GetKey("space") || Input.GetKey(KeyCode.Joystick1Button0))
                            {
                                isBack = true;
                                transform.Translate(Vector3.right * moveX / 3 * Time.deltaTime * maxSpeed);
                                if (moveX > 0 && !facingRight)
                                {
                                    FlipLeft();
                                }
                                else if (moveX < 0 && facingRight)
                                {
                                    FlipRight();
                                }
                            }
                            else
                            {
                                transform.Translate(Vector3.right * moveX * Time.deltaTime * maxSpeed);
                                isBack = false;
                            }
                        }
                        else
                        {
                            if (Input.GetKey("delete") || Input.GetKey(KeyCode.Joystick2Button0))
                            {
                                isBack = true;
                                transform.Translate(Vector3.right * moveX / 3 * Time.deltaTime * maxSpeed);
                                if (moveX > 0 && !facingRight)
                                {
                                    FlipLeft();
                                }
                                else if (moveX < 0 && facingRight)
                                {
                                    FlipRight();
                                }
                            }
                            else
                            {
                                transform.Translate(Vector3.right * moveX * Time.deltaTime * maxSpeed);
                                isBack = false;
                            }
                        }
                    }

                    // Forward and back movement uses the same velocity gate, without a slow mode.
                    if (moveZ * rb.velocity.z < maxSpeed)
                    {
                        transform.Translate(Vector3.forward * moveZ * Time.deltaTime * maxSpeed);
                    }

                    // Normal walking: moving left sets x scale -1, moving right sets x scale 1.
                    if (!isBack)
                    {
                        if (moveX < 0 && !facingRight)
                        {
                            FlipLeft();
                        }
                        else if (moveX > 0 && facingRight)
                        {
                            FlipRight();
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// FlipLeft is only called when facingRight is false and FlipRight only when it is true, so the
    /// toggle always leaves facingRight true after FlipLeft and false after FlipRight.
    /// </summary>
    void FlipLeft()
    {
        facingRight = !facingRight;
        Vector3 tmpScale = new Vector3(-1, 1, 1);

        transform.localScale = tmpScale;
    }
    void FlipRight()
    {
        facingRight = !facingRight;
        Vector3 tmpScale = new Vector3(1, 1, 1);

        transform.localScale = tmpScale;
    }


    IEnumerator  DelayChangeWeapon()
    {

        yield return new WaitForSeconds(0.4f);
        isChangeWeapon = false;
    }

    /// <summary>
    /// Runs every physics step while overlapping, so Sdamage tags drain 1, 2 or 4 health per step
    /// rather than per hit.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Heli"))
        {
            // Touching a Heli-tagged trigger shrinks the player to zero scale.
            transform.localScale = Vector3.zero;
        }
        if (other.CompareTag("Sdamage1"))
        {
            TakeDamage(1);
            // The push is opposite the x scale: scale 1 pushes toward -x, scale -1 toward +x.
            rb.AddForce(new Vector3(-transform.localScale.x * 1f, 0, 0));
        }
        if (other.CompareTag("Sdamage2"))
        {
            TakeDamage(2);
            rb.AddForce(new Vector3(-transform.localScale.x * 500f, 0, 0));
        }
        if (other.CompareTag("Sdamage3"))
        {
            TakeDamage(4);
            rb.AddForce(new Vector3(-transform.localScale.x * 500f, 0, 0));
        }
    }
    //When the weapon touch player
    void OnTriggerEnter(Collider other)
    {
        // Matches by object name, not tag.
        if (other.name == "Shop") isOpenShop = true;

        // Edamage1 to Edamage5 deal 10, 20, 30, 60 and 80 once per entry, with knockback rising
        // from 10 to 10000 along the negative x scale.
        if (other.CompareTag("Edamage1"))
        {
            TakeDamage(10);
            rb.AddForce(new Vector3(-transform.localScale.x * 10, 0, 0));
        }

        if (other.CompareTag("Edamage2"))
        {
            TakeDamage(20);
            rb.AddForce(new Vector3(-transform.localScale.x * 50, 0, 0));
        }

        if (other.CompareTag("Edamage3"))
        {
            TakeDamage(30);
            rb.AddForce(new Vector3(-transform.localScale.x * 300, 0, 0));
        }
        if (other.CompareTag("Edamage4"))
        {
            TakeDamage(60);
            rb.AddForce(new Vector3(-transform.localScale.x * 10000, 0, 0));
        }
        if (other.CompareTag("Edamage5"))
        {
            TakeDamage(80);
            rb.AddForce(new Vector3(-transform.localScale.x * 10000, 0, 0));
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.name == "Shop") isOpenShop = false;
    }
    //Player take damage
    public void TakeDamage(int amount)
    {
        // Damage applies only after the 10-second start delay sets isImmuneDamage.
        if (isImmuneDamage)
        {
            health -= amount;
            UpdateBarLevel();
            // Hurt plays only for positive damage that leaves health above 0; at 0 or below while
            // alive, the death sound plays and PlayerDie sets isDie, so later hits update the bar
            // but never trigger death again.
            if (health > 0 && !isDie && amount > 0)
            {
                anim.SetTrigger("Hurt");
                audios.PlayOneShot(hurtClip, StaticClass.volume_sound_effect_current);
            }
            else if (!isDie && health <= 0)
            {
                audios.PlayOneShot(Die, StaticClass.volume_sound_effect_current);
                PlayerDie();
            }
        }
    }

    /// <summary>
    /// Rereads the level from PlayerPrefs on each call, so the cap and bar follow level changes
    /// saved elsewhere.
    /// </summary>
    void UpdateBarLevel()
    {
        level = PlayerPrefs.GetInt("P_I_Level");
        if (health > level * 80 + 600 + bonusHealth)
        {
            health = level * 80 + 600 + bonusHealth;
        }

        if (health <= 0)
        {
            txt_health_current.text = "0";
        }
        else txt_health_current.text = health.ToString();
        txt_health_start.text = " / " + (level * 80 + 600 + bonusHealth).ToString();
        // The float denominator makes this real division; 470 of 940 gives 0.5, then the result is
        // clamped to 0 to 1.
        float targetValue = health / (level * 80.0f + 600.0f + bonusHealth);
        if (targetValue < 0)
        {
            targetValue = 0;
        }
        if (targetValue > 1)
        {
            targetValue = 1;
        }

        if (!isPlayer2)
        {
            healthBar.transform.localScale = new Vector3(targetValue, 1, 1);
        }
        else
        {
            healthBar1.transform.localScale = new Vector3(targetValue, 1, 1);
        }
    }


    /// <summary>
    /// Layer 0 is Unity's Default layer, which moves the dead body off its own layer.
    /// </summary>
    void PlayerDie()
    {
        anim.SetTrigger("Dead");
        StaticClass.isChangeMusic = false;
        isDie = true;
        gameObject.layer = 0;
        // The first death in two-player mode starts a 20-second respawn and marks the countdown; a
        // death while it is already set also respawns after 20 seconds and raises isPlayer2Die and
        // isPlayerDie.
        if (StaticClass.is2Player)
        {
            if (!StaticClass.otherPlayerCountDown)
            {
                StaticClass.otherPlayerCountDown = true;
                Invoke("SpawnOtherPlayer", 20f);
                isDie = true;
            }
            else
            {
                Invoke("cc", 20f);
                StaticClass.isPlayer2Die = true;
                StaticClass.isPlayerDie = true;
            }
        }
        else
        {
            // Single player: ReAlive starts at once and marks the mission failed.
            isDie = true;
            StartCoroutine(ReAlive());
            StaticClass.isPlayerDie = true;
        }
    }
    /// <summary>
    /// Called by name through Invoke; like SpawnOtherPlayer, it only starts ReAlive.
    /// </summary>
    void cc()
    {
        StartCoroutine(ReAlive());
    }

    void SpawnOtherPlayer()
    {
        StartCoroutine(ReAlive());
    }

    /// <summary>
    /// The spawn position is chosen before waiting: the origin in single player, otherwise where
    /// this player died.
    /// </summary>
    public IEnumerator ReAlive()
    {
        Vector3 pos;
        if (!StaticClass.is2Player)
        {
            StaticClass.isMissionFailed = true;
            pos = new Vector3(0, 0, 0);
        }
        else
            pos = transform.position;

        // WaitForSeconds uses scaled time, so the wait pauses while the shop has timeScale at 0.
        yield return new WaitForSeconds(5f);

        StaticClass.isPlayerDie = false;
        StaticClass.otherPlayerCountDown = false;
        string playerName;
        if (!isPlayer2)
        {
            playerName = PlayerPrefs.GetString("P_S_Player1");
        }
        else
        {
            playerName = "P2/" + PlayerPrefs.GetString("P_S_Player2");
        }
        GameObject players = Instantiate(Resources.Load("prefabs/characters/" + playerName, typeof(GameObject))) as GameObject;  //Load prefab in Resource
        players.transform.position = pos;
        Destroy(gameObject);
        isDie = false;
    }

    /// <summary>
    /// Toggles children 4 and 5 of the canvas's child 5; the shop hides them while open.
    /// </summary>
    public void ActiMiniMapInterac(bool isactive)
    {
        canvas.transform.GetChild(5).GetChild(4).gameObject.SetActive(isactive);
        canvas.transform.GetChild(5).GetChild(5).gameObject.SetActive(isactive);
    }

    /// <summary>
    /// Restores timeScale 1 and the minimap controls and sets isOpenShop true.
    /// </summary>
    public void CloseShop()
    {
        CanvasShop.SetActive(false);
        isOpenShop = true;
        ActiMiniMapInterac(true);
        Time.timeScale = 1;
    }

    /// <summary>
    /// Rereads the three names, clears isMainWeapon so the first reloaded weapon is active,
    /// destroys the current weapons and loads new ones.
    /// </summary>
    public void ChangeWeaponforplayer()
    {
        if (!isPlayer2)
        {
            listWp[0].name = PlayerPrefs.GetString("P_S_SMG1");
            listWp[1].name = PlayerPrefs.GetString("P_S_Pistol1");
            listWp[2].name = PlayerPrefs.GetString("P_S_Knife1");
        }
        else
        {
            listWp[0].name = PlayerPrefs.GetString("P_S_SMG2");
            listWp[1].name = PlayerPrefs.GetString("P_S_Pistol2");
            listWp[2].name = PlayerPrefs.GetString("P_S_Knife2");
        }

        isMainWeapon = false;
        // Same path as mainHand; Destroy is deferred to the end of the frame, so the new weapons
        // briefly sit at children 3 to 5 beside the old ones, then shift to 0 to 2.
        Destroy(gameObject.transform.GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetChild(0).gameObject);
        Destroy(gameObject.transform.GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetChild(1).gameObject);
        Destroy(gameObject.transform.GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetChild(2).gameObject);
        LoadWeaponInList();
    }

    void OpenShop()
    {
        // E toggles by the parity of d; all three branches need isOpenShop and no purchase in
        // progress in ShopManager.
        if (Input.GetKeyDown(KeyCode.E) && isOpenShop && !ShopManager.instance.isBuying)
        {

            d = d + 1;
            if ((d % 2) == 1)
            {
                // With timeScale 0 FixedUpdate stops, halting movement and stun timing, while
                // Update still runs so the shop keys keep working.
                Time.timeScale = 0;
                CanvasShop.SetActive(true);
                // Gives the shop UI focus so it can be navigated by gamepad or keys.
                EventSystem.current.SetSelectedGameObject(forcusShop);
                ActiMiniMapInterac(false);
            }
            else
            {
                Time.timeScale = 1;
                CloseShop();
            }
        }


        // Joystick button 2 always opens and sets d to 1, so the next E press closes.
        if (Input.GetKeyDown(KeyCode.JoystickButton2) && isOpenShop && !ShopManager.instance.isBuying)
        {
            Time.timeScale = 0;
            CanvasShop.SetActive(true);
            d = 1;
            EventSystem.current.SetSelectedGameObject(forcusShop);
            ActiMiniMapInterac(false);

        }

        // Joystick button 1 always closes and sets d to 0, so the next E press opens.
        if ((Input.GetKeyDown(KeyCode.JoystickButton1)) && isOpenShop && !ShopManager.instance.isBuying)
        {
            Time.timeScale = 1;
            CloseShop();
            d = 0;
        }
    }
}
