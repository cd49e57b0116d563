/*
 * Character-select screen for two-player play. isPlayer1, set by Player01_click and
 * Player02_click, decides whether a character click changes player 1's or player 2's pick and
 * highlights; indicators under children 5 and 6 show which side is active. OnEnable makes player 1
 * active, resets the companion flag and toggle, and gates the elephant and shark buttons and the
 * toggle by the stored level. SelectCharacter writes both picks to PlayerPrefs, marks a two-player
 * game in StaticClass and runs the same hide-and-load sequence as the solo screen, loading the
 * scene at build index 2.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Play screen when choose coop in game play.
/// </summary>
public class Play_select_two_player : MonoBehaviour
{
    public Texture2D imageBackground;
    private GUITexture _guiTexture;
    public Toggle toggle;
    public Text txt_play, txt_player1, txt_player2;
    public AudioClip click_UI;
    private AudioSource audios;
    private int level;
    public Button btn_elephant;
    public Button btn_shark;
    /// <summary>
    /// Defaults if no character is clicked: player 1 gets "Player_01" and player 2 gets
    /// "Player_02". OnEnable does not reset these, so picks carry over when the screen reopens.
    /// </summary>
    string id_player1 = "Player_01";
    string id_player2 = "Player_02";
    /// <summary>
    /// Which player the next character click applies to; true means player 1.
    /// </summary>
    bool isPlayer1 = true;

    void Awake()
    {
        // Added once per instance; LoadMap later sets its texture and full-screen size.
        _guiTexture = gameObject.AddComponent<GUITexture>();

        // Registered in Awake rather than OnEnable, so re-enabling the screen adds no second
        // handler.
        toggle.onValueChanged.AddListener((a) => { ChangeToggleRain(); });
    }

    void OnEnable()
    {
        // The highlights of the player 1/2 buttons are reset with it, so they show who clicks go to.
        isPlayer1 = true;
        // Child 5 holds player 1's indicator and child 6 holds player 2's, each as its child 1.
        // Player01_click and Player02_click toggle the same pair.
        gameObject.transform.GetChild(5).GetChild(1).gameObject.SetActive(true);
        gameObject.transform.GetChild(6).GetChild(1).gameObject.SetActive(false);
        ChangeLanguage();
        // Fetched before the toggle reset below, because turning a checked toggle off calls
        // ChangeToggleRain, which plays a click through audios.
        audios = gameObject.GetComponent<AudioSource>();

            // Companion resets to off each time the screen opens, and the toggle with it.
            StaticClass.isCompanion = false;
            toggle.isOn = false;
        // Same thresholds as the solo screen: level 5 for the elephant, 7 for the shark and 3 for
        // the companion toggle. A missing key reads as 0 and locks all three.
        level = PlayerPrefs.GetInt("P_I_Level");
        if (level >= 5)
        {

            btn_elephant.interactable = true;
        }
        else
        {

            btn_elephant.interactable = false;
        }
        if (level >= 7)
        {

            btn_shark.interactable = true;
        }
        else
        {

            btn_shark.interactable = false;
        }
        if (level >= 3)
        {

            toggle.interactable = true;
        }
        else
        {

            toggle.interactable = false;
        }
    }
    //option for companion with player
    void ChangeToggleRain()
    {
        audios.PlayOneShot(click_UI, StaticClass.volume_sound_effect_current);
        // Copies the toggle state into StaticClass.isCompanion and logs it in either branch.
        if (toggle.isOn)
        {
            StaticClass.isCompanion = true;
            Debug.Log(StaticClass.isCompanion);
        }
        else
        {
            StaticClass.isCompanion = false;
            Debug.Log(StaticClass.isCompanion);
        }
    }

    /// <summary>
    /// Sends later character clicks to player 1 and moves the indicator to player 1's side.
    /// </summary>
    public void Player01_click()
    {
        isPlayer1 = true;
        gameObject.transform.GetChild(5).GetChild(1).gameObject.SetActive(true);
        gameObject.transform.GetChild(6).GetChild(1).gameObject.SetActive(false);
        audios.PlayOneShot(click_UI, StaticClass.volume_sound_effect_current);
    }

    /// <summary>
    /// Sends later character clicks to player 2 and moves the indicator to player 2's side.
    /// </summary>
    public void Player02_click()
    {
        isPlayer1 = false;
        gameObject.transform.GetChild(5).GetChild(1).gameObject.SetActive(false);
        gameObject.transform.GetChild(6).GetChild(1).gameObject.SetActive(true);
        audios.PlayOneShot(click_UI, StaticClass.volume_sound_effect_current);
    }

    /// <summary>
    /// Children 0 to 4 are character slots in id order, each with two highlights: child 1 marks
    /// player 1's pick and child 0 marks player 2's. A click turns on the active player's highlight
    /// in the chosen slot and turns it off in the other four, leaving the other player's highlights
    /// alone. Both players can therefore show on the same slot. Ids outside "Player_01" to
    /// "Player_05" only play the click.
    /// </summary>
    public void btn_select_character(string id)
    {
        audios.PlayOneShot(click_UI, StaticClass.volume_sound_effect_current);
        switch (id)
        {
            case "Player_01":
                // Example: with isPlayer1 false, "Player_01" sets id_player2 and turns on child 0
                // of slot 0, clearing child 0 of slots 1 to 4.
                if (isPlayer1)
                {
                    id_player1 = "Player_01";
                    gameObject.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
                    gameObject.transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
                    gameObject.transform.GetChild(2).GetChild(1).gameObject.SetActive(false);
                    gameObject.transform.GetChild(3).GetChild(1).gameObject.SetActive(false);
                    gameObject.transform.GetChild(4).GetChild(1).gameObject.SetActive(false);
                }
                else
                {
                    id_player2 = "Player_01";
                    gameObject.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
                    gameObject.transform.GetChild(1).GetChild(0).gameObject.SetActive(false);
                    gameObject.transform.GetChild(2).GetChild(0).gameObject.SetActive(false);
                    gameObject.transform.GetChild(3).GetChild(0).gameObject.SetActive(false);
                    gameObject.transform.GetChild(4).GetChild(0).gameObject.SetActive(false);
                }
                break;
            case "Player_02":
                if (isPlayer1)
                {
                    id_player1 = "Player_02";
                    gameObject.transform.GetChild(1).GetChild(1).gameObject.SetActive(true);
                    gameObject.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                    gameObject.transform.GetChild(2).GetChild(1).gameObject.SetActive(false);
                    gameObject.transform.GetChild(3).GetChild(1).gameObject.SetActive(false);
                    gameObject.transform.GetChild(4).GetChild(1).gameObject.SetActive(false);
                }
                else
                {
                    id_player2 = "Player_02";
                    gameObject.transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
                    gameObject.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
                    gameObject.transform.GetChild(2).GetChild(0).gameObject.SetActive(false);
                    gameObject.transform.GetChild(3).GetChild(0).gameObject.SetActive(false);
                    gameObject.transform.GetChild(4).GetChild(0).gameObject.SetActive(false);
                }
                break;
            case "Player_03":
                if (isPlayer1)
                {
                    Debug.Log("3");
                    id_player1 = "Player_03";
                    gameObject.transform.GetChild(2).GetChild(1).gameObject.SetActive(true);
                    gameObject.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                    gameObject.transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
                    gameObject.transform.GetChild(3).GetChild(1).gameObject.SetActive(false);
                    gameObject.transform.GetChild(4).GetChild(1).gameObject.SetActive(false);
                }
                else
                {
                    id_player2 = "Player_03";
                    gameObject.transform.GetChild(2).GetChild(0).gameObject.SetActive(true);
                    gameObject.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
                    gameObject.transform.GetChild(1).GetChild(0).gameObject.SetActive(false);
                    gameObject.transform.GetChild(3).GetChild(0).gameObject.SetActive(false);
                    gameObject.transform.GetChild(4).GetChild(0).gameObject.SetActive(false);
                }
                break;
            case "Player_04":
                if (isPlayer1)
                {
                    id_player1 = "Player_04";
                    gameObject.transform.GetChild(3).GetChild(1).gameObject.SetActive(true);
                    gameObject.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                    gameObject.transform.GetChild(2).GetChild(1).gameObject.SetActive(false);
                    gameObject.transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
                    gameObject.transform.GetChild(4).GetChild(1).gameObject.SetActive(false);
                }
                else
                {
                    id_player2 = "Player_04";
                    gameObject.transform.GetChild(3).GetChild(0).gameObject.SetActive(true);
                    gameObject.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
                    gameObject.transform.GetChild(2).GetChild(0).gameObject.SetActive(false);
                    gameObject.transform.GetChild(1).GetChild(0).gameObject.SetActive(false);
                    gameObject.transform.GetChild(4).GetChild(0).gameObject.SetActive(false);
                }
                break;
            case "Player_05":
                if (isPlayer1)
                {
                    id_player1 = "Player_05";
                    gameObject.transform.GetChild(4).GetChild(1).gameObject.SetActive(true);
                    gameObject.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                    gameObject.transform.GetChild(2).GetChild(1).gameObject.SetActive(false);
                    gameObject.transform.GetChild(3).GetChild(1).gameObject.SetActive(false);
                    gameObject.transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
                }
                else
                {
                    id_player2 = "Player_05";
                    gameObject.transform.GetChild(4).GetChild(0).gameObject.SetActive(true);
                    gameObject.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
                    gameObject.transform.GetChild(2).GetChild(0).gameObject.SetActive(false);
                    gameObject.transform.GetChild(3).GetChild(0).gameObject.SetActive(false);
                    gameObject.transform.GetChild(1).GetChild(0).gameObject.SetActive(false);
                }
                break;
        }
    }
    //save select character
    public void SelectCharacter()
    {
        // The solo screen writes only "P_S_Player1" and sets is2Player false; here both ids and
        // the flag are written before loading starts.
        StaticClass.is2Player = true;
        PlayerPrefs.SetString("P_S_Player1", id_player1);
        PlayerPrefs.SetString("P_S_Player2", id_player2);

        // This one call both saves and starts the load, whereas the solo screen saves from inside
        // its coroutine.
        StartCoroutine(LoadMap());

    }
    //load map in game play screen (all coop)
    IEnumerator LoadMap()
    {
        // The click plays here inside the coroutine, before the panel is hidden.
        audios.PlayOneShot(click_UI, StaticClass.volume_sound_effect_current);
        // Moving the panel away and scaling it to zero hides it without deactivating the
        // GameObject, which would stop this coroutine.
        transform.position = new Vector3(0f, 0f, 100f);
        transform.localScale = Vector3.zero;
        // Full-screen pixel rectangle, so imageBackground covers the view while the load runs.
        _guiTexture.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
        _guiTexture.texture = imageBackground;
        var asyncOp = Application.LoadLevelAsync(2);

        // Polled once per frame until the async load reports done.
        while (asyncOp.isDone == false)
        {
            yield return null;
        }
    }
    //translated texts for this screen
    public void ChangeLanguage()
    {
        txt_play.text = Language.Get("Play");
        // The number follows the translated word with no separator, so any spacing must come from
        // the translated text.
        txt_player1.text = Language.Get("Player") + "1";
        txt_player2.text = Language.Get("Player") + "2";
    }
}
