/*
 * Runs the main menu: it localizes the button labels, opens the play selection, settings, language
 * and credits panels, and loads the leaderboard or quits. Opening settings or language disables
 * all six menu buttons through SetInterac and sets isSetting; the panels call SetInterac(true)
 * again when closed. Start also loads the saved effect volume into StaticClass, which every click
 * sound in the menus uses.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class MainMenu : MonoBehaviour {

	public GameObject setting;

	public GameObject language;

	public GameObject play_select;

	/// <summary>
	/// Set in Start, so other scripts can reach it through this field only after this Start has
	/// run.
	/// </summary>
	public static MainMenu intance;
	// Text for button
	Text txt_btn_play;
	Text txt_btn_graphics;
	Text txt_btn_language;
	Text txt_btn_quit_game;
	Text txt_btn_leaderboard;
	//end

	public Texture2D imageBackground; // full
	/// <summary>
	/// Added to this object in Start and used by LoadMap to cover the screen while a scene loads.
	/// </summary>
	private GUITexture _guiTexture; // script guitexture of this

	public GameObject forcusStart;
	public GameObject forcusSetting;
	public GameObject forcusLanguage;
	public GameObject ForcusQuitgame;
	public GameObject forcusLeaderBoard;

	public GameObject Credit_GO;
	public GameObject focus_Credit;
	public AudioClip click_UI;
	private AudioSource audios;

	/// <summary>
	/// Read by Language_panel, which closes on the controller back button only while this is true.
	/// </summary>
	public bool isSetting =false;
	void Start () {
		intance =this;
		audios =GetComponent<AudioSource>();
		// Each label is found by object name, so these five objects must exist when Start runs.
		txt_btn_play =GameObject.Find("txt_btn_play").GetComponent<Text>();
		txt_btn_graphics =GameObject.Find("txt_btn_setting").GetComponent<Text>();
		txt_btn_language =GameObject.Find("txt_btn_language").GetComponent<Text>();
		txt_btn_quit_game =GameObject.Find("txt_btn_quitGame").GetComponent<Text>();
		txt_btn_leaderboard =GameObject.Find("txt_btn_leaderboard").GetComponent<Text>();
		// Loads the saved effect volume used by every PlayOneShot call in the menus.
		StaticClass.volume_sound_effect_current =PlayerPrefs.GetFloat("p_volumeEffect");
		ChangeLanguage ();

		// add GUITexture in this gameobject, used for the full screen loading picture
		_guiTexture = this.gameObject.AddComponent<GUITexture>();
	}

	/// <summary>
	/// Turns all six menu buttons on or off together, so the menu behind an open panel cannot be
	/// clicked or focused.
	/// </summary>
	public void SetInterac(bool isActive)
	{
		forcusStart.GetComponent<Button> ().interactable = isActive;
		forcusSetting.GetComponent<Button> ().interactable = isActive;
		forcusLanguage.GetComponent<Button> ().interactable = isActive;
		ForcusQuitgame.GetComponent<Button> ().interactable = isActive;
		forcusLeaderBoard.GetComponent<Button> ().interactable = isActive;
		focus_Credit.GetComponent<Button> ().interactable = isActive;
	}
	public void btn_Play_click() {
		play_select.SetActive (true);
		audios.PlayOneShot (click_UI, StaticClass.volume_sound_effect_current);
	}
	public void btn_Credit_click ()
	{
		Credit_GO.SetActive (true);
	}
	/// <summary>
	/// Hides play selection and plays the slide-in animation on the settings panel.
	/// </summary>
	public void btn_Setting_click ()
	{
		isSetting =true;
		SetInterac (false);
		play_select.SetActive (false);
		setting.SetActive (true);
		setting.GetComponent<Animation>().Play("Language_Panel_In");
		audios.PlayOneShot (click_UI, StaticClass.volume_sound_effect_current);
		
	}
	public void btn_Language_click ()
	{
		isSetting =true;
		SetInterac (false);
		play_select.SetActive (false);
		language.SetActive (true);
		language.GetComponent<Animation>().Play("Language_Panel_In");
		audios.PlayOneShot (click_UI, StaticClass.volume_sound_effect_current);
		
	}

	/// <summary>
	/// The scene switch is queued before the click sound starts.
	/// </summary>
	public void btn_Leaderboard_click ()
	{
		Application.LoadLevel ("LeaderBoard");
		audios.PlayOneShot (click_UI, StaticClass.volume_sound_effect_current);
	}

	public void btn_Quit_click ()
	{
		play_select.SetActive (false);
		audios.PlayOneShot (click_UI, StaticClass.volume_sound_effect_current);
		Application.Quit ();
	}

	/// <summary>
	/// Hides this object by moving and shrinking it, shows imageBackground over the whole screen,
	/// then loads the scene at build index 2 in the background, yielding each frame until it
	/// finishes.
	/// </summary>
	IEnumerator LoadMap()
	{
		this.transform.position = new Vector3 (0, 0, 100);
		this.transform.localScale = Vector3.zero;
		
		// load full screen for main menu
		_guiTexture.pixelInset = new Rect (0f, 0f, Screen.width, Screen.height);
		
		this._guiTexture.texture = imageBackground;
		AsyncOperation asyncOp = Application.LoadLevelAsync(2);
		while (!asyncOp.isDone) {
			yield return null; 
		}
	}
	/// <summary>
	/// Called after a language switch to rewrite every cached button label.
	/// </summary>
	public void ChangeLanguage()
	{
		txt_btn_play.text =Language.Get("Start");
		txt_btn_graphics.text =Language.Get("Setting");
		txt_btn_language.text =Language.Get("Language");
		txt_btn_leaderboard.text =Language.Get("Leaderboard");
		txt_btn_quit_game.text =Language.Get("Quit Game");
	}
}
