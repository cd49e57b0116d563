/*
 * Sets the Play label through Language.Get each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
public class LanguageOnePlayer : MonoBehaviour
{
    public Text txt_play;
    private void OnEnable()
    {
        ChangeLanguage();
    }
    void ChangeLanguage()
    {
        txt_play.text = Language.Get("Play");
    }
}
