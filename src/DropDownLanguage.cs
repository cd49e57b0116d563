/*
 * Unity UI component that turns a dropdown index into a language switch and runs a yes/no
 * confirmation panel over a list of buttons. PressButton stores a 1-based id, shows the panel,
 * selects its first child and disables every button under ListItem's first child. Yes and No both
 * hide the panel, reselect button id-1 in that list, reset id and re-enable the buttons, so either
 * one must come after a PressButton call.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class DropDownLanguage : MonoBehaviour
{
    public GameObject YesNo;
    public GameObject ListItem;
    private GameObject oldObject;
    /// <summary>
    /// -1 means no confirmation is pending. Yes and No use id-1 as the child index, so an ID of 1
    /// selects the first list item.
    /// </summary>
    private int id = -1;
    void Start()
    {
    }

    void Update()
    {

    }
    /// <summary>
    /// Indices 0 to 9 map to EN, VI, JA, KO, ZH, FR, ES, IT, RU and DE in that order. Any other
    /// index switches nothing, but LanguageDefault is still told to refresh.
    /// </summary>
    public void ChangeLanguage(int i)
    {
        switch (i)
        {
            case 0:
                Language.SwitchLanguage(LanguageCode.EN);
                break;
            case 1:
                Language.SwitchLanguage(LanguageCode.VI);
                break;
            case 2:
                Language.SwitchLanguage(LanguageCode.JA);
                break;
            case 3:
                Language.SwitchLanguage(LanguageCode.KO);
                break;
            case 4:
                Language.SwitchLanguage(LanguageCode.ZH);
                break;
            case 5:
                Language.SwitchLanguage(LanguageCode.FR);
                break;
            case 6:
                Language.SwitchLanguage(LanguageCode.ES);
                break;
            case 7:
                Language.SwitchLanguage(LanguageCode.IT);
                break;
            case 8:
                Language.SwitchLanguage(LanguageCode.RU);
                break;
            case 9:
                Language.SwitchLanguage(LanguageCode.DE);
                break;
        }
        LanguageDefault.intance.ChangeLanguage();
    }
    public void PressButton(int ID)
    {
        // oldObject is set only here and is used just for the log.
        oldObject = this.gameObject;
        Debug.Log("ten cua object" + oldObject.name);
        id = ID;
        YesNo.gameObject.SetActive(true);
        // Focus moves into the panel before the list buttons are disabled, so keyboard or
        // controller navigation does not stay on a disabled button.
        EventSystem.current.SetSelectedGameObject(YesNo.gameObject.transform.GetChild(0).gameObject);
        SetInteracable(false);
    }
    public void Yes()
    {
        YesNo.gameObject.SetActive(false);
        EventSystem.current.SetSelectedGameObject(ListItem.gameObject.transform.GetChild(0).GetChild(id-1).gameObject);
        id = -1;
        SetInteracable(true);
        
    }
    public void No()
    {
        YesNo.gameObject.SetActive(false);
        EventSystem.current.SetSelectedGameObject(ListItem.gameObject.transform.GetChild(0).GetChild(id-1).gameObject);
        id = -1;
        SetInteracable(true);
    }

    public void SetInteracable(bool isInterrac)
    {
        Debug.Log(ListItem.transform.GetChild(0).transform.name);
        
        // Every direct child of the list container must carry a Button, because GetComponent is
        // dereferenced without a check.
        foreach (Transform child in ListItem.transform.GetChild(0).transform)
        {
            child.GetComponent<UnityEngine.UI.Button>().interactable = isInterrac;
        }
    }
}
