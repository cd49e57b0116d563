using System.Reflection;
using UnityEngine;
/// <summary>
/// Sits on the scene's root canvas. After a language switch it has every panel script below it,
/// open or closed, rewrite its labels.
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
        // Every panel names its label refresh ChangeLanguage. Unity sends no message to a closed
        // panel, so each one's ChangeLanguage() is called directly. Only the children are
        // searched, not this object, whose own ChangeLanguage is this method.
        foreach (Transform child in transform)
        {
            foreach (MonoBehaviour panel in child.GetComponentsInChildren<MonoBehaviour>(true))
            {
                MethodInfo relabel = panel.GetType().GetMethod("ChangeLanguage", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
                if (relabel != null)
                    relabel.Invoke(panel, null);
            }
        }
    }
}
