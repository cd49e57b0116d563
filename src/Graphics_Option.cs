/*
 * Runs the graphics settings panel. A slider sets the grass detail density of the active terrain,
 * stored under p_densityGrass, and two buttons step Unity's quality level down or up. Labels are
 * translated with Language.Get. The static intance lets other code refresh the labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class Graphics_Option : MonoBehaviour
{
    public Slider densitySlider;
    public Text txt_graphics_current, txt_title_graphics_panel, txt_density;
    public Button btn_decease;
    public Button btn_increase;
    public static Graphics_Option intance;
    void Start()
    {
        intance = this;
        // On first run this stores 0.5 but leaves the slider at its scene value. The
        // ChangeValue_Grass call below then overwrites the stored value with the slider value.
        if (!PlayerPrefs.HasKey("p_densityGrass"))
        {
            PlayerPrefs.SetFloat("p_densityGrass", 0.5f);
        }
        else
        {
            float density = PlayerPrefs.GetFloat("p_densityGrass");
            // The stored value is applied as a fraction of the slider's range.
            densitySlider.normalizedValue = density;
        }

        densitySlider.onValueChanged.AddListener(ChangeValue_Grass);
        // Setting the slider value earlier does not reach the listener, which was added
        // afterwards, so this call applies the density to the terrain once at start.
        ChangeValue_Grass(densitySlider.value);

        btn_decease.onClick.AddListener(btn_Decrease_click);
        btn_increase.onClick.AddListener(btn_Increase_click);
        ChangeLanguage();
    }
    void ChangeValue_Grass(float value)
    {
        PlayerPrefs.SetFloat("p_densityGrass", value);
        float density = PlayerPrefs.GetFloat("p_densityGrass");
        // Needs an active terrain in the scene.
        Terrain.activeTerrain.detailObjectDensity = density;     
    }

    private void btn_Decrease_click()
    {
        // At the lowest or highest quality level the level stays where it is, and the label is
        // refreshed either way.
        QualitySettings.DecreaseLevel();

        ChangeLanguage();
    }

    private void btn_Increase_click()
    {
        QualitySettings.IncreaseLevel();
       
        ChangeLanguage();
    }

    public void ChangeLanguage()
    {
        // The name of the current quality level is used as the translation key.
        string level = QualitySettings.names[QualitySettings.GetQualityLevel()];
        txt_graphics_current.text = Language.Get(level);
        txt_title_graphics_panel.text = Language.Get("Graphics Setting");
        txt_density.text = Language.Get("Density Grass");
        
    }
}
