/*
 * Each frame, copies the public value into the circle image's fillAmount, which Unity clamps to
 * 0–1.
 */
using UnityEngine;
using UnityEngine.UI;

public class level_character : MonoBehaviour
{
    public Image circle;
    public float value;
    void Start()
    {
    }

    void Update()
    {
        circle.fillAmount = value;
    }
    public static void exp_update(float valueUpdate)
    {
    }

}
