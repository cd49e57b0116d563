/*
 * A Unity enemy that picks a target among objects tagged Player, Pet or Animal, walks toward it,
 * and then cycles between attacking and standing still. A repeating invoke sets isRun every three
 * seconds. Update calls Chasing while isRun is true and Attack otherwise, and touching a tagged
 * trigger clears isRun. Attack starts AttackSpeed, which waits attackDuration and then starts
 * Still, which stops movement for stillTime. TakeDamage lowers health, and the first time health
 * reaches zero or below it runs the death sequence.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class AxeEnemy : MonoBehaviour {
    public int exp = 1;

    public bool isDie = false;
    private int health = 10;
    public float movementSpeed = 1f;

    private Animator anim;

    private Transform player;

    private bool isAttack = false;
    private bool isActiveAttack = false;
    private bool isRun = false;
    public float attackDuration = 1f;

    private bool isStill = false;
    public float stillTime = 3f;

    private float distance;

    private bool isSelectTarget;

    [Range(1, 3)]
    public int dangerLevel = 1;

    public GameObject[] itemDrop;
    public EClientGameState achievementID;

    private HandleArchievement m_StatsAndAchievements;
    public int startHealth = 10;

    public AudioClip shootClip;
    public AudioClip headShot;
    public AudioClip hurt;

    private AudioSource audio;

    /// <summary>
    /// Resets the death flag and health every time the object is enabled, so a re-enabled enemy
    /// comes back alive at full health.
    /// </summary>
    void OnEnable() {
        this.isDie = false;
        this.health = this.startHealth;
    }

    void Start() {
        this.audio = this.GetComponent<AudioSource>();
        this.health = this.startHealth;
        this.anim = this.gameObject.GetComponentInChildren<Animator>();
        this.player = GameObject.FindGameObjectWithTag("Player").transform;
        // Calls Run every three seconds. This is what switches the enemy back to chasing after a
        // trigger contact set isRun to false.
        this.InvokeRepeating("Run", 0f, 3f);
        // Counts live enemies in a shared static counter. OnDestroy undoes the increment.
        StaticClass.currentEnemy += 1;
    }

    void OnDestroy() {
        StaticClass.currentEnemy -= 1;
    }

    void Update() {
        if (!this.isDie) {
            if (this.isRun) {
                this.Chasing();
            }
            else {
                this.Attack();
            }
        }
    }

    void SelectTarget() {
        GameObject[] go;
        // The integer Random.Range excludes its upper bound. So dangerLevel 1 always gives Player,
        // 2 gives Player or Pet, and 3 can give any of the three tags.
        var i = Random.Range(0, this.dangerLevel);
        if (i == 0) {
            go = GameObject.FindGameObjectsWithTag("Player");
        }
        else if (i == 1) {
            go = GameObject.FindGameObjectsWithTag("Pet");
        }
        else {
            go = GameObject.FindGameObjectsWithTag("Animal");
        }

        // When no object has the chosen tag, the previous target stays. The flag is still set, so
        // no new pick happens until the target becomes null.
        if (go.Length > 0) {
            var rand = Random.Range(0, go.Length);
            this.player = go[rand].transform;
        }

        this.isSelectTarget = true;
    }

    void Chasing() {
        if (!this.isSelectTarget) {
            this.SelectTarget();
        }

        if (this.player != null) {
            if (!this.isStill) {
                this.distance = Vector3.Distance(transform.position, this.player.position);
                // Destroy takes effect at the end of the frame, so the rest of this method still
                // runs on this call.
                if (this.distance > 30f) {
                    Destroy(gameObject);
                }

                // Mirrors the object with a negative x scale when the target is on its left.
                if (this.gameObject.transform.position.x > this.player.transform.position.x) {
                    var temp = new Vector3(1, 1, 1);
                    temp.x = -1;
                    this.transform.localScale = temp;
                }
                else {
                    var temp = new Vector3(1, 1, 1);
                    this.transform.localScale = temp;
                }

                // Moves toward the target's x and z at height 0 and stops within 2 units. Each
                // step is movementSpeed times deltaTime.
                if (this.distance > 2f) {
                    this.gameObject.transform.position = Vector3.MoveTowards(transform.position,
                        new Vector3(this.player.position.x, 0, this.player.position.z), this.movementSpeed * Time.deltaTime);
                }
            }
        }
        else {
            // A destroyed target compares equal to null in Unity. Clearing the flag makes the next
            // Chasing call pick a new target.
            this.isSelectTarget = false;
        }
    }

    void Attack() {
        // While AttackSpeed is running, isAttack is true, so Update calling Attack every frame
        // starts only one coroutine.
        if (!this.isAttack) {
            this.StartCoroutine("AttackSpeed");
            this.anim.SetBool("isRun", false);
            this.anim.SetBool("isAttack", true);
        }
    }

    void Run() {
        this.isRun = true;
    }

    IEnumerator AttackSpeed() {
        this.isAttack = true;

        // Skips the sound when a clip is already playing, so sounds do not overlap.
        if (!this.audio.isPlaying) {
            this.audio.PlayOneShot(this.shootClip, StaticClass.volume_sound_effect_current);
        }

        yield return new WaitForSeconds(this.attackDuration);

        this.isAttack = false;
        this.anim.SetBool("isStill", true);
        this.anim.SetBool("isAttack", false);

        // Still begins with a wait, so setting isStill just after starting it still lasts the full
        // stillTime.
        this.StartCoroutine("Still");
        this.isStill = true;
    }

    IEnumerator Still() {
        yield return new WaitForSeconds(this.stillTime);
        this.anim.SetBool("isRun", true);
        this.anim.SetBool("isStill", false);
        this.isStill = false;
    }

    /// <summary>
    /// While a tagged collider overlaps, this keeps isRun false on every physics step, so Update
    /// keeps attacking until the next Run call.
    /// </summary>
    void OnTriggerStay(Collider other) {
        if (other.CompareTag("Player") || other.CompareTag("Pet") || other.CompareTag("Animal")) {
            this.isRun = false;
            this.isActiveAttack = true;
        }
    }

    void OnTriggerExit(Collider other) {
        if (other.CompareTag("Player") || other.CompareTag("Pet") || other.CompareTag("Animal")) {
            this.isActiveAttack = false;
        }
    }


    void TakeDamage(int amount) {
        this.health -= amount;

        if (this.health > 0) {
            this.anim.SetTrigger("Hurt");
            if (!this.audio.isPlaying) {
                this.audio.PlayOneShot(this.hurt, StaticClass.volume_sound_effect_current);
            }
        }
        else {
            // The isDie guard makes the death sequence run once, even if more damage arrives
            // before destruction.
            if (!this.isDie) {
                this.CancelInvoke("Run");
                this.anim.SetTrigger("Die");
                this.audio.PlayOneShot(this.headShot, StaticClass.volume_sound_effect_current);
                this.isDie = true;
                if (Utils.RandomPercent(100)) {
                    this.DropItem();
                }

                // Disabling the collider stops the body from receiving further trigger and
                // collision events.
                this.gameObject.layer = 0;
                var collider = this.GetComponent<Collider>();
                collider.enabled = false;

                //Statistic for quest 1
                PlayerPrefs.SetInt("p_I_Q1_Takedown20Criminals", PlayerPrefs.GetInt("p_I_Q1_Takedown20Criminals") + 1);
                Stamina.instance.slider.value += 1;

                this.m_StatsAndAchievements = FindObjectOfType<HandleArchievement>();
                if (this.m_StatsAndAchievements) {
                    this.m_StatsAndAchievements.OnGameStateChange(this.achievementID);
                }

                // Keeps the object for two seconds, which leaves time for the Die animation before
                // removal.
                Destroy(this.gameObject, 2f);
                EXP.instance.AddExp(this.exp);
            }
        }
    }

    void DropItem() {
        if (this.itemDrop.Length > 0) {
            var i = Random.Range(0, this.itemDrop.Length);
            // Indices 0 to 2 spawn as soon as they are picked. Higher indices spawn only if
            // RandomPercent(10) also passes. For example, with five entries, index 4 needs that
            // second check.
            if (i < 3) {
                Spawner.Spawn(this.itemDrop[i], transform.position, Quaternion.identity);
            }
            else {
                if (Utils.RandomPercent(10)) {
                    Spawner.Spawn(this.itemDrop[i], transform.position, Quaternion.identity);
                }
            }
        }
    }
}
