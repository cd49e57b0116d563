/*
 * Sets up the sound sliders with translated labels. It stores a default of 0.5 for any missing
 * volume key and otherwise loads the stored value into the slider. Every later slider change is
 * written back to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
public class StaticSound : MonoBehaviour
{
    public Slider sliderMusic;
    public Slider sliderEffect;
    public Text txt_title_setting_sound, txt_music_setting, txt_effect_setting;
    void Start()
    {
        ChangeLanguage();
        // On first run 0.5 is stored but the slider keeps its scene value. The ChangeValue calls
        // below then overwrite the stored value with the slider value.
        if (!PlayerPrefs.HasKey("p_volumeEffect"))
        {
            PlayerPrefs.SetFloat("p_volumeEffect", 0.5f);
        }
        else
        {
            float Effects = PlayerPrefs.GetFloat("p_volumeEffect");
            sliderEffect.normalizedValue = Effects;
        }

        if (!PlayerPrefs.HasKey("p_volumeMusic"))
        {
            PlayerPrefs.SetFloat("p_volumeMusic", 0.5f);
        }
        else
        {
            float Musics = PlayerPrefs.GetFloat("p_volumeMusic");
            sliderMusic.normalizedValue = Musics;
        }

        sliderMusic.onValueChanged.AddListener(ChangeValue_Music);
        // The listeners only fire on later changes, so these calls save the starting values once.
        ChangeValue_Music(sliderMusic.value);

        sliderEffect.onValueChanged.AddListener(ChangeValue_Effect);
        ChangeValue_Effect(sliderEffect.value);
    }

    void ChangeValue_Music(float value)
    {
        PlayerPrefs.SetFloat("p_volumeMusic", value);
        float sound = PlayerPrefs.GetFloat("p_volumeMusic");
    }
    void ChangeValue_Effect(float value)
    {
        PlayerPrefs.SetFloat("p_volumeEffect", value);
    }

    public void ChangeLanguage()
    {
        txt_title_setting_sound.text =  Language.Get("Setting Sound");
        txt_music_setting.text =  Language.Get("Music");
        txt_effect_setting.text =  Language.Get("Effect");
    }
}
