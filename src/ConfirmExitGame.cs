/*
 * Confirm-quit dialog: the yes button saves the game, then loads the scene at build index 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConfirmExitGame : MonoBehaviour
{
    public Button btn_yes;
    public Text txt_title, txt_yes, txt_no, txt_note;

    void Start()
    {
        btn_yes.onClick.AddListener(btn_yes_click);
        ChangeLanguage();
    }
    void btn_yes_click()
    {
        // Save runs before the load, which replaces the loaded scene.
        SaveGame.Instance.Save();
        
        Application.LoadLevel(1);
    }
    public void ChangeLanguage()
    {
        txt_title.text = Language.Get("Confirm");
        txt_yes.text = Language.Get("Yes");
        txt_no.text = Language.Get("No");
        txt_note.text = Language.Get("ConfirmQuitGame");
    }
}
