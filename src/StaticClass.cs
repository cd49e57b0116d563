/*
 * Holds static fields that keep their values across scene loads and let scripts signal each other
 * without references. Several act as one-shot flags that one script raises and another clears.
 */
using UnityEngine;

public class StaticClass : MonoBehaviour
{
    public static int tempCurrentBullet = 0;
    public static int tempTotalBullet = 0;
	public static int totalBulletToSave = 0;

	public static int tempMagDropPistol = 0;
	public static int tempMagDropMainGun = 0;

    public static bool is2Player = false;

    public static int currentLevel = 0;
    public static int currentEnemy = 0;

    public static int maxCurrentEnemy = 8;

    public static int numberDoorDestroy = 0;

    /// <summary>
    /// stamina_change pulses the stamina bar while this is true and clears it three seconds after
    /// it first sees it.
    /// </summary>
    public static bool isChangeStamina = false;
    public static bool isChangeMusic = false;

    public static bool isStory = false;
    public static bool isSaveAnimal = false;
    public static bool isDieAnimal = false;

    /// <summary>
    /// UIManager shows the mission failed panel on the first frame this is true and then clears it.
    /// </summary>
    public static bool isMissionFailed = false;

    public static bool isLevelUp = false;

    public static bool isCompanion = false;
	/// <summary>
	/// Starts true so the first teleport is allowed; TelePort clears it on use and sets it again
	/// after its cooldown.
	/// </summary>
	public static bool isTele = true;

	public static bool isChangeVolumeMusic = false;


	public static int level_current = 0;
	public static float volume_sound_effect_current;


	public static bool otherPlayerCountDown = false;

	public static bool isPlayerDie = false;
	public static bool isPlayer2Die = false;

	public static bool isStoryHome = false;
	public static bool isConfig = false;
}
