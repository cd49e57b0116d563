/*
 * Edits three environment options that other scenes read from PlayerPrefs: rain on or off in
 * p_isRain, grass density in p_densityGrass and a day option in p_dayOption. Each control writes
 * its key immediately on change, so there is no separate save step. Start restores the controls
 * from the saved values and OnEnable refreshes the localized labels.
 */
using UnityEngine;
using UnityEngine.UI;
public class EnvironmentSetting : MonoBehaviour {
	
	public Slider densitySlider;
	public Slider daySlider;
	public Toggle toggleRain;
	public Text txt_title;
	public Text txt_density;
	public Text txt_day;
	public Text txt_rain;

	public static EnvironmentSetting intance;
	public AudioClip click_UI;
	private AudioSource audios;
	public GameObject forcus_button;
	// Use this for initialization
	void Start () 
	{
		intance=this;
		audios=GetComponent<AudioSource>();

		// Registered before isOn is restored, so a saved state differing from the toggle's current
		// one fires ChangeToggleRain, playing the click and writing the same value back.
		toggleRain.onValueChanged.AddListener ((bool a) => 
		                                       {
			ChangeToggleRain();
		});
		if(PlayerPrefs.GetInt("p_isRain") ==1)
		{
			toggleRain.isOn=true;
		}
		else
		{
			toggleRain.isOn =false;
		}

		// Restored as a fraction of the slider range but saved back as the slider's raw value; on
		// a 0..1 slider, 0.7 in gives 0.7 saved.
		densitySlider.normalizedValue =PlayerPrefs.GetFloat ("p_densityGrass") ;
		densitySlider.onValueChanged.AddListener (ChangeValue_Grass);
		ChangeValue_Grass (densitySlider.value);
		// The day option is stored as an int, so ChangeValue_Day truncates a fractional slider
		// value, e.g. 1.8 becomes 1.
		daySlider.value =PlayerPrefs.GetInt ("p_dayOption") ;
		daySlider.onValueChanged.AddListener (ChangeValue_Day);
		ChangeValue_Day (daySlider.value);
		ChangeLanguage ();
	}


	void ChangeToggleRain()
	{
		audios.PlayOneShot (click_UI, StaticClass.volume_sound_effect_current);
		if(toggleRain.isOn)
		{
			PlayerPrefs.SetInt ("p_isRain", 1);
		}
		else
		{
			PlayerPrefs.SetInt ("p_isRain", 0);
		}
	}
	void ChangeValue_Grass(float value)
	{
		PlayerPrefs.SetFloat ("p_densityGrass", value);
	}
	void ChangeValue_Day(float value)
	{
		PlayerPrefs.SetInt ("p_dayOption", (int)value);
	}


	void OnEnable ()
	{
		ChangeLanguage ();
	}
	
	public void ChangeLanguage()
	{
		txt_title.text=Language.Get("Environment");
		txt_density.text=Language.Get("Grass");
		txt_day.text=Language.Get("Day");
		txt_rain.text=Language.Get("Rain");
	}
	/// <summary>
	/// The controller back button closes the panel; nothing needs saving since every change was
	/// already written.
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
