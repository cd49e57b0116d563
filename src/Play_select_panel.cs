/*
 * Character-select screen for solo play. Each time it is enabled, it hides the one- and two-player
 * sub-panels and resets the companion flag and toggle. It also unlocks the elephant and shark
 * buttons and the companion toggle by the level stored under "P_I_Level". Character clicks record
 * an id and show only that character's highlight. Play stores the id under "P_S_Player1", marks a
 * one-player game in StaticClass, hides this panel behind a full-screen GUITexture and loads the
 * scene at build index 2 asynchronously.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Play screen when choose solo in game play.
/// </summary>
public class Play_select_panel : MonoBehaviour
{

    /// <summary>
    /// Image that LoadMap shows full-screen while the next scene loads.
    /// </summary>
    public Texture2D imageBackground;
    private GUITexture _guiTexture;
    public GameObject oneplayer_panel;
    public GameObject twoplayer_panel;
    public Toggle toggle;
    public Text txt_solo,txt_localcoop;
    public AudioClip click_UI;
    private AudioSource audios;
    private int level;
    public Button btn_elephant;
    public Button btn_shark;
    /// <summary>
    /// Current pick, which OnEnable does not reset; it stays "Player_01" if nothing is clicked
    /// before Play.
    /// </summary>
    string idCharacter = "Player_01";
    void Awake()
    {
        _guiTexture = gameObject.AddComponent<GUITexture>();
        // Registered in Awake, which runs once per instance, so repeated enables don't stack
        // handlers. Setting toggle.isOn in OnEnable also fires this listener whenever the value
        // actually changes.
        toggle.onValueChanged.AddListener((a) => { ChangeToggleRain(); });
    }
    void OnEnable()
    {
        // Fetched on every enable, before the toggle reset below, because that reset can fire the
        // listener that plays a click through it.
        audios = gameObject.GetComponent<AudioSource>();
        //close select 2 player
        oneplayer_panel.SetActive(false);
        twoplayer_panel.SetActive(false);
        ChangeLanguage();
        
            // Companion resets to off each time the screen opens, and the toggle with it.
            StaticClass.isCompanion = false;
            toggle.isOn = false;
        
        
        //unlock by level user
        level = PlayerPrefs.GetInt("P_I_Level");
        // Example: a stored level of 6 unlocks the elephant (needs 5) and the toggle (needs 3) but
        // not the shark (needs 7). A missing key reads as 0 and locks all three.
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
    //game play in single mode
    public void btn_one_player_click()
    {
        oneplayer_panel.SetActive(true);
        twoplayer_panel.SetActive(false);

        // StaticClass.volume_sound_effect_current follows the effect slider through
        // SoundSetting.ChangeValue_Effect.
        audios.PlayOneShot(click_UI, StaticClass.volume_sound_effect_current);
       

    }
    //game play in coop mode
    public void btn_two_player_click()
    {
        twoplayer_panel.SetActive(true);
        oneplayer_panel.SetActive(false);
        audios.PlayOneShot(click_UI, StaticClass.volume_sound_effect_current);
      
    }
    /// <summary>
    /// A known id is stored, and its highlight is shown: the slot at the id's number minus one is
    /// taken under child 1, its child 0 is turned on and the same child in the other four slots is
    /// turned off. Ids other than "Player_01" to "Player_05" only play the click.
    /// </summary>
    public void btn_select_character(string id)
    {
        audios.PlayOneShot(click_UI, StaticClass.volume_sound_effect_current);
        //Select player 1 
        switch (id)
        {
            case "Player_01":
                idCharacter = "Player_01";
                transform.GetChild(1).GetChild(0).GetChild(0).gameObject.SetActive(true);
                transform.GetChild(1).GetChild(1).GetChild(0).gameObject.SetActive(false);
                transform.GetChild(1).GetChild(2).GetChild(0).gameObject.SetActive(false);
                transform.GetChild(1).GetChild(3).GetChild(0).gameObject.SetActive(false);
                transform.GetChild(1).GetChild(4).GetChild(0).gameObject.SetActive(false);
                break;
            case "Player_02":
                idCharacter = "Player_02";
                transform.GetChild(1).GetChild(1).GetChild(0).gameObject.SetActive(true);
                transform.GetChild(1).GetChild(0).GetChild(0).gameObject.SetActive(false);
                transform.GetChild(1).GetChild(2).GetChild(0).gameObject.SetActive(false);
                transform.GetChild(1).GetChild(3).GetChild(0).gameObject.SetActive(false);
                transform.GetChild(1).GetChild(4).GetChild(0).gameObject.SetActive(false);
                break;
            case "Player_03":
                idCharacter = "Player_03";
                transform.GetChild(1).GetChild(2).GetChild(0).gameObject.SetActive(true);
                transform.GetChild(1).GetChild(0).GetChild(0).gameObject.SetActive(false);
                transform.GetChild(1).GetChild(1).GetChild(0).gameObject.SetActive(false);
                transform.GetChild(1).GetChild(3).GetChild(0).gameObject.SetActive(false);
                transform.GetChild(1).GetChild(4).GetChild(0).gameObject.SetActive(false);
                break;
            case "Player_04":
                idCharacter = "Player_04";
                transform.GetChild(1).GetChild(3).GetChild(0).gameObject.SetActive(true);
                transform.GetChild(1).GetChild(0).GetChild(0).gameObject.SetActive(false);
                transform.GetChild(1).GetChild(2).GetChild(0).gameObject.SetActive(false);
                transform.GetChild(1).GetChild(1).GetChild(0).gameObject.SetActive(false);
                transform.GetChild(1).GetChild(4).GetChild(0).gameObject.SetActive(false);
                break;
            case "Player_05":
                idCharacter = "Player_05";
                transform.GetChild(1).GetChild(4).GetChild(0).gameObject.SetActive(true);
                transform.GetChild(1).GetChild(0).GetChild(0).gameObject.SetActive(false);
                transform.GetChild(1).GetChild(2).GetChild(0).gameObject.SetActive(false);
                transform.GetChild(1).GetChild(3).GetChild(0).gameObject.SetActive(false);
                transform.GetChild(1).GetChild(1).GetChild(0).gameObject.SetActive(false);
                break;
        }
    }
    public void btn_Play_click()
    {
        audios.PlayOneShot(click_UI, StaticClass.volume_sound_effect_current);

        // Runs as a coroutine so LoadMap can yield each frame until the load finishes.
        StartCoroutine(LoadMap());
    }
    //option for companion with player
    void ChangeToggleRain()
    {

        audios.PlayOneShot(click_UI, StaticClass.volume_sound_effect_current);
        // Mirrors the toggle into StaticClass.isCompanion; OnEnable's reset also passes through
        // here when the toggle was on.
        if (toggle.isOn)
        {
            StaticClass.isCompanion = true;
        }
        else
        {
          
            StaticClass.isCompanion = false;
        }
    }
    //save select characters
    void SelectCharacter()
    {
        // Play_select_two_player.SelectCharacter sets this flag to true instead and also writes
        // "P_S_Player2".
        StaticClass.is2Player = false;
        PlayerPrefs.SetString("P_S_Player1", idCharacter);
    }
    //Load final scene to play gameplay
    IEnumerator LoadMap()
    {
        // The pick is stored before the load starts, so it is in place before the next scene runs.
        SelectCharacter();
        // Moving the panel away and scaling it to zero hides its UI without deactivating the
        // GameObject, which would stop this coroutine.
        transform.position = new Vector3(0f, 0f, 100f);
        transform.localScale = Vector3.zero;
        // Pixel rectangle matching the whole screen, so imageBackground covers the view during
        // loading.
        _guiTexture.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
        _guiTexture.texture = imageBackground;
        var asyncOp = Application.LoadLevelAsync(2);

        while (asyncOp.isDone == false)
        {
            yield return null;
        }
    }
    //translated texts for this screen
    void ChangeLanguage()
    {
        txt_solo.text = Language.Get("Solo");
        txt_localcoop.text = Language.Get("Local Coop");
    }
}
