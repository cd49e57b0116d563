/*
 * Fills the option menu's seven labels with text looked up through Language.Get. Start does this
 * once, and the public ChangeLanguage can be called again to refresh the labels.
 */
using UnityEngine;
using UnityEngine.UI;
public class Language_OptionMenu : MonoBehaviour
{
    public Text txt_option, txt_resume, txt_unlocks, txt_input, txt_sound, txt_environment, txt_exit;
    void Start()
    {
        ChangeLanguage();
    }
    //translated texts for this menu
    public void ChangeLanguage()
    {
        txt_option.text = Language.Get("Option");
        txt_resume.text = Language.Get("Resume");
        txt_unlocks.text = Language.Get("Unlocks");
        txt_input.text = Language.Get("Input");
        txt_sound.text = Language.Get("Sound");
        txt_environment.text = Language.Get("Environment");
        txt_exit.text = Language.Get("Exit");
    }
}
