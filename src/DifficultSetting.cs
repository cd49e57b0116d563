/*
 * Lets the player step a difficulty between 1 and 3, showing its localized name and setting
 * StaticClass.maxCurrentEnemy to 10, 14 or 18 on every change. The value is reloaded from
 * p_difficultCurrent on Start and on each OnEnable, and only the close button writes it back. The
 * static intance exposes the live panel to other scripts.
 */
using UnityEngine;
using UnityEngine.UI;

public class DifficultSetting : MonoBehaviour {
	public static DifficultSetting intance;
	public  Button btn_decrease;
	public  Button btn_increase;
	public  Button btn_close_panel;
	public  Text txt_difficult_current;

	public  Text txt_title;

	/// <summary>
	/// Expected to be 1, 2 or 3; PlayerPrefs.GetInt yields 0 for a missing key, which shows no
	/// label.
	/// </summary>
	private int difficultCurrent;
	public GameObject forcusSetting;
	public AudioClip click_UI;
	private AudioSource audios;

	public GameObject forcus_button;
	// Use this for initialization
	void Start () {
		intance =this;
		difficultCurrent = PlayerPrefs.GetInt("p_difficultCurrent");
		ChangeText ();
		btn_close_panel.onClick.AddListener(Btn_Close);
		btn_decrease.onClick.AddListener(() => 
		                                 {
			Click_Button(-1);
		});
		btn_increase.onClick.AddListener(() => 
		                                 {
			Click_Button(1);
		});
		audios =GetComponent<AudioSource>();
		ChangeLanguage ();
	}
	void OnEnable()
	{
		difficultCurrent= PlayerPrefs.GetInt ("p_difficultCurrent");
		ChangeText ();
		ChangeLanguage ();
	}
	/// <summary>
	/// Moves one step in the direction of i's sign and clamps to 1..3; at 3 an increase keeps 3, at
	/// 1 a decrease keeps 1.
	/// </summary>
	void Click_Button(int i)
	{
		audios.PlayOneShot (click_UI, StaticClass.volume_sound_effect_current);
		if (i > 0) {
			if(difficultCurrent<3)
			{
				difficultCurrent++;
			}
		}
		else
		{
			if(difficultCurrent >1)
			{
				difficultCurrent--;
			}
		}
		ChangeText ();
	}
	/// <summary>
	/// A value outside 1..3 matches no case, so the label and enemy cap stay as they were.
	/// </summary>
	void ChangeText()
	{
		switch (difficultCurrent) {
		case 1:
		{
			txt_difficult_current.text= Language.Get("Easy");
			StaticClass.maxCurrentEnemy=10;
			break;
		}
		case 2:
		{
			txt_difficult_current.text= Language.Get("Normal");
			StaticClass.maxCurrentEnemy=14;
			break;
		}
		case 3:
		{
			txt_difficult_current.text= Language.Get("Hard");
			StaticClass.maxCurrentEnemy=18;
			break;
		}
		}
	}

	void Btn_Close()
	{
		audios.PlayOneShot (click_UI, StaticClass.volume_sound_effect_current);
		// Saving here keeps the choice across runs; the enemy cap already changed with each click.
		PlayerPrefs.SetInt("p_difficultCurrent",difficultCurrent);
		Setting_panel.intance.SetInterac(true);
		UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject (forcusSetting);
		gameObject.SetActive (false);
	}

	public void ChangeLanguage()
	{
		txt_title.text =Language.Get("Difficult");

		switch (difficultCurrent) {
		case 1:
		{
			txt_difficult_current.text= Language.Get("Easy");
			break;
		}
		case 2:
		{
			txt_difficult_current.text= Language.Get("Normal");
			break;
		}
		case 3:
		{
			txt_difficult_current.text= Language.Get("Hard");
			break;
		}
		}
	}
	/// <summary>
	/// This exit skips saving, but any cap set by clicks stays until the next OnEnable reloads the
	/// saved value.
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
