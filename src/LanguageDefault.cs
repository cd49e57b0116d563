using UnityEngine;
/// <summary>
/// Sits on the scene's root canvas. After a language switch it tells every open panel below it
/// to rewrite its labels; closed panels rewrite theirs when they open again.
/// </summary>
public class LanguageDefault : MonoBehaviour
{
    public static LanguageDefault intance;
    void Awake()
    {
        intance = this;
    }
    public void ChangeLanguage()
    {
        // Every panel names its label refresh ChangeLanguage. The message goes to the children,
        // not to this object, whose own ChangeLanguage is this method.
        foreach (Transform child in transform)
        {
            child.BroadcastMessage("ChangeLanguage");
        }
    }
}
