/*
 * Lets the player pick one of ten interface languages, each button passing an index to
 * SwitchLanguage. After switching, it refreshes the main menu labels and its own title, since
 * those texts were set once and do not update themselves. Closing hands control back to MainMenu
 * by re-enabling its buttons and restoring controller focus.
 */
using UnityEngine;
using UnityEngine.UI;
public class Language_panel : MonoBehaviour {

	public Button btn_close;

	public Button btn_en;
	public Button btn_vi;
	public Button btn_ja;
	public Button btn_ko;
	public Button btn_zh;
	public Button btn_fr;
	public Button btn_es;
	public Button btn_it;
	public Button btn_ru;
	public Button btn_de;

	/// <summary>
	/// Found by object name in Start rather than assigned in the inspector, so an object named
	/// txt_title_language must exist then.
	/// </summary>
	Text txt_title_language;

	public GameObject forcusSetting;

	public AudioClip click_UI;
	private AudioSource audios;
	// Use this for initialization
	void Start () {
		audios =GetComponent<AudioSource>();
		btn_close.onClick.AddListener (btn_Close_click);

		// Indices 0 to 9 must match the cases in SwitchLanguage; each lambda fixes its own index.
		btn_en.onClick.AddListener (() => 
		                            {
			SwitchLanguage(0);
		});
		btn_vi.onClick.AddListener (() => 
		                            {
			SwitchLanguage(1);
		});
		btn_ja.onClick.AddListener (() => 
		                            {
			SwitchLanguage(2);
		});
		btn_ko.onClick.AddListener (() => 
		                            {
			SwitchLanguage(3);
		});
		btn_zh.onClick.AddListener (() => 
		                            {
			SwitchLanguage(4);
		});
		btn_fr.onClick.AddListener (() => 
		                            {
			SwitchLanguage(5);
		});
		btn_es.onClick.AddListener (() => 
		                            {
			SwitchLanguage(6);
		});
		btn_it.onClick.AddListener (() => 
		                            {
			SwitchLanguage(7);
		});
		btn_ru.onClick.AddListener (() => 
		                            {
			SwitchLanguage(8);
		});
		btn_de.onClick.AddListener (() => 
		                            {
			SwitchLanguage(9);
		});
		txt_title_language= GameObject.Find ("txt_title_language").GetComponent<Text> ();
		ChangeLanguage ();
	}

	public void Update()
	{
		// GetKey is true on every frame the button is held, so clearing isSetting first makes the
		// close run only once per opening.
		if (Input.GetKey (KeyCode.JoystickButton1) && MainMenu.intance.isSetting) {
			MainMenu.intance.isSetting=false;
			btn_Close_click();
		}
	}
	/// <summary>
	/// An index outside 0..9 still plays the click and refreshes the texts in the current language.
	/// </summary>
	public void SwitchLanguage(int i)
	{
		audios.PlayOneShot (click_UI, StaticClass.volume_sound_effect_current);
		switch (i) {
		case 0:
		{
			Language.SwitchLanguage(LanguageCode.EN);
			break;
		}
		case 1:
		{
			Language.SwitchLanguage(LanguageCode.VI);
			break;
		}
		case 2:
		{
			Language.SwitchLanguage(LanguageCode.JA);
			break;
		}
		case 3:
		{			
			Language.SwitchLanguage(LanguageCode.KO);
			break;
		}
		case 4:
		{		
			Language.SwitchLanguage(LanguageCode.ZH);
			break;
		}
		case 5:
		{			
			Language.SwitchLanguage(LanguageCode.FR);
			break;
		}
		case 6:
		{			
			Language.SwitchLanguage(LanguageCode.ES);
			break;
		}
		case 7:
		{			
			Language.SwitchLanguage(LanguageCode.IT);
			break;
		}
		case 8:
		{			
			Language.SwitchLanguage(LanguageCode.RU);
			break;
		}
		case 9:
		{			
			Language.SwitchLanguage(LanguageCode.DE);
			break;
		}
		}
		// MainMenu and this panel cache their texts, so both must be refreshed after the switch.
		MainMenu.intance.ChangeLanguage ();
		ChangeLanguage ();

	}

	public void ChangeLanguage()
	{
		txt_title_language.text = Language.Get ("Language");

	}
	/// <summary>
	/// Re-enables the main menu buttons before focus moves to forcusSetting, so focus lands on a
	/// usable button.
	/// </summary>
	void btn_Close_click ()
	{
		audios.PlayOneShot (click_UI, StaticClass.volume_sound_effect_current);
		gameObject.SetActive (false);
		MainMenu.intance.SetInterac (true);
		UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject (forcusSetting);
		gameObject.GetComponent<Animation>().Play("Language_Panel_Out");

	}
}
