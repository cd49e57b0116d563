/*
 * Sound panel with music and effect sliders. Start puts both saved volumes from PlayerPrefs onto
 * the sliders, then registers the change handlers and calls each once. This makes the value labels
 * and StaticClass.volume_sound_effect_current match the saved values from the start. Joystick
 * button 1 closes the panel and hands interaction back to Setting_panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SoundSetting : MonoBehaviour
{
    public Slider sliderMusic;
    public Slider sliderEffect;
    public Text txt_title_setting_sound;
    public Text txt_music_setting, txt_effect_setting, txt_music_value, txt_effect_value;
	public static SoundSetting intance;
    public AudioClip click_UI;
    private AudioSource audios;
	public GameObject forcus_button;
    void Start()
    {
		intance = this;
        ChangeLanguage();
        // set saved values on the sliders.
        float valueEffect = PlayerPrefs.GetFloat("p_volumeEffect");
        // normalizedValue places the saved fraction within the slider's own range; a missing key
        // reads as 0.
        sliderEffect.normalizedValue = valueEffect;
        float valueMusic = PlayerPrefs.GetFloat("p_volumeMusic");
        sliderMusic.normalizedValue = valueMusic;
        // listen changing value for Music.
        sliderMusic.onValueChanged.AddListener(ChangeValue_Music);
        this.ChangeValue_Music(sliderMusic.value);
        // listen changing value for Effect.
        sliderEffect.onValueChanged.AddListener(ChangeValue_Effect);
        this.ChangeValue_Effect(sliderEffect.value);
        audios = gameObject.GetComponent<AudioSource>();
    }
    // save value for Music, save for next time in game
    void ChangeValue_Music(float value)
    {
        // Example: a value of 0.75 shows as 7, because the cast truncates 7.5.
        txt_music_value.text = ((int)(value * 10)).ToString();
        PlayerPrefs.SetFloat("p_volumeMusic", value);
    }
    //save value for Effect, save for next time in game
    void ChangeValue_Effect(float value)
    {
        txt_effect_value.text = ((int)(value * 10)).ToString();
        PlayerPrefs.SetFloat("p_volumeEffect", value);
        // The select screens read this field as their click volume, so it follows the slider live.
        StaticClass.volume_sound_effect_current = value;
    }
    void OnEnable()
    {
        ChangeLanguage();
    }
     //translated texts for this screen
    public void ChangeLanguage()
    {
        txt_title_setting_sound.text = Language.Get("Sound");
        txt_music_setting.text = Language.Get("Music");
        txt_effect_setting.text = Language.Get("Effect");
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.JoystickButton1))
        {
            // Unlocks the hub's buttons and returns controller focus before this panel hides
            // itself.
            Setting_panel.intance.SetInterac(true);
            EventSystem.current.SetSelectedGameObject(forcus_button);
            gameObject.SetActive(false);
        }
    }
}
