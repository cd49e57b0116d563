/*
 * Shows and changes Unity's quality level with decrease and increase buttons, labelling it with
 * the localized name of the current level. Each click changes the level and at once refreshes the
 * label. The static intance exposes the live panel to other scripts.
 */
using UnityEngine;
using UnityEngine.UI;
public class Graphic_SetUp : MonoBehaviour {
	public Text txt_graphics;

	public Text txt_title_graphics_panel;

	public Button btn_decease;
	public Button btn_increase;

	public static Graphic_SetUp intance;
	public AudioClip click_UI;
	private AudioSource audios;
	public GameObject forcus_button;
	// Use this for initialization
	void Start () {
		intance =this;
		audios =GetComponent<AudioSource>();
		btn_decease.onClick.AddListener (btn_Decrease_click);
		btn_increase.onClick.AddListener (btn_Increase_click);
		ChangeLanguage ();
	}
	void btn_Decrease_click()
	{
		audios.PlayOneShot (click_UI, StaticClass.volume_sound_effect_current);
		// Unity stops at the lowest and highest quality levels, so extra clicks only replay the
		// sound.
		QualitySettings.DecreaseLevel ();
		ChangeLanguage ();
	}
	void btn_Increase_click()
	{
		audios.PlayOneShot (click_UI, StaticClass.volume_sound_effect_current);
		QualitySettings.IncreaseLevel ();
		ChangeLanguage ();
	}
	void OnEnable()
	{
		ChangeLanguage ();
	}
	/// <summary>
	/// Uses the current quality level's name from QualitySettings.names as the localization key.
	/// </summary>
	public void ChangeLanguage()
	{
		string value = QualitySettings.names [QualitySettings.GetQualityLevel ()];
		txt_graphics.text = Language.Get (value);
		txt_title_graphics_panel.text =Language.Get ("Graphics");
	}

	/// <summary>
	/// The controller back button gives interaction back to the settings panel and moves focus to
	/// forcus_button.
	/// </summary>
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.JoystickButton1))
		{

			Setting_panel.intance.SetInterac(true);
			UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject (forcus_button);
			gameObject.SetActive (false);
		}
	}
}
