/*
 * Runs the sound settings panel. It loads the stored music and effect volumes into the sliders,
 * then saves each slider change to PlayerPrefs. Each value is shown as an integer from 0 to 10 and
 * passed on through StaticClass. A missing key reads as 0.
 */
using UnityEngine;
using UnityEngine.UI;
public class SoundOption : MonoBehaviour
{
    public Slider sliderMusic;
    public Slider sliderEffect;
    public Text txt_title_setting_sound, txt_music_setting, txt_effect_setting,
        txt_music_value, txt_effect_value;
    void Start()
    {
        ChangeLanguage();
        float Effects = PlayerPrefs.GetFloat("p_volumeEffect");
        sliderEffect.normalizedValue = Effects;

        float Musics = PlayerPrefs.GetFloat("p_volumeMusic");
        sliderMusic.normalizedValue = Musics;

        sliderMusic.onValueChanged.AddListener(ChangeValue_Music);
        // The listener only catches later changes, so this call applies the current values once.
        ChangeValue_Music(sliderMusic.value);

        sliderEffect.onValueChanged.AddListener(ChangeValue_Effect);
        ChangeValue_Effect(sliderEffect.value);
    }

    void ChangeValue_Music(float value)
    {
        // The value is truncated, so 0.57 shows as 5.
        txt_music_value.text = ((int)(value * 10)).ToString();
        PlayerPrefs.SetFloat("p_volumeMusic", value);
        // Flags that the music volume changed, for other code to act on.
        StaticClass.isChangeVolumeMusic = true;
    }
    void ChangeValue_Effect(float value)
    {
        txt_effect_value.text = ((int)(value * 10)).ToString();
        PlayerPrefs.SetFloat("p_volumeEffect", value);
        // This cached effect volume is what intensityLight passes to PlayOneShot.
        StaticClass.volume_sound_effect_current = value;
    }
    public void ChangeLanguage()
    {
        txt_title_setting_sound.text = Language.Get("Sound");
        txt_music_setting.text = Language.Get("Music");
        txt_effect_setting.text = Language.Get("Effect");
    }
}
