using UnityEngine;
using UnityEngine.UI;

public class EnvironmentOption : MonoBehaviour
{
    public Slider densitySlider;
    public Slider daySlider;

    public Toggle toggleRain;
    public Text txt_title, txt_density, txt_day, txt_rain;
    // Use this for initialization
    void Start()
    {
        // Listener is added before the saved value is applied, so restoring the toggle writes the
        // same value back.
        toggleRain.onValueChanged.AddListener((a) => { ChangeToggleRain(); });
        // Any stored value other than 1, including a missing key, means no rain.
        if (PlayerPrefs.GetInt("p_isRain") == 1)
        {
            toggleRain.isOn = true;
        }
        else
        {
            toggleRain.isOn = false;
        }
        // set saved value on the slider.
        densitySlider.normalizedValue = PlayerPrefs.GetFloat("p_densityGrass");
        // listen changing value for Density.
        densitySlider.onValueChanged.AddListener(ChangeValue_Grass);
        ChangeValue_Grass(densitySlider.value);
        // set saved value on the slider.
        daySlider.value = PlayerPrefs.GetInt("p_dayOption");
        // listen changing value for Day.
        daySlider.onValueChanged.AddListener(ChangeValue_Day);
        // Called once by hand so the saved choice is applied at startup.
        ChangeValue_Day(daySlider.value);
        ChangeLanguage();
    }
    //save value for rain
    void ChangeToggleRain()
    {
        if (toggleRain.isOn)
        {
            PlayerPrefs.SetInt("p_isRain", 1);
        }
        else
        {
            PlayerPrefs.SetInt("p_isRain", 0);
        }
    }
    // save value for Density
    void ChangeValue_Grass(float value)
    {

        PlayerPrefs.SetFloat("p_densityGrass", value);
        // Re-reads the value just saved, giving the same number as value.
        float density = PlayerPrefs.GetFloat("p_densityGrass");
        // Needs an active terrain in the scene; Terrain.activeTerrain is null without one.
        Terrain.activeTerrain.detailObjectDensity = density;
    }
    //save value for Day, slider from 0 -> 1
    //0 = night (01)
    //1 = day (02)
    void ChangeValue_Day(float value)
    {

        PlayerPrefs.SetInt("p_dayOption", (int)value);
        // A value of 0 sets night; 1 sets day again.
        if ((int)value < 1)
        {
            StaticEnvironment.isDay = false;
        }
        else
        {
            StaticEnvironment.isDay = true;
        }
      
    }
    //translated texts for this screen
    public void ChangeLanguage()
    {
        txt_title.text = Language.Get("Environment");
        txt_density.text = Language.Get("Grass");
        txt_day.text = Language.Get("Day");
        txt_rain.text = Language.Get("Rain");
    }
}
