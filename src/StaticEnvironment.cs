/*
 * Holds the day, day-option and rain flags shared by spawning and lighting. Awake sets night when
 * p_dayOption is below 1 or missing.
 */
using UnityEngine;

public class StaticEnvironment : MonoBehaviour {

    public static bool isDay = true;
    public static int dayOption = 1;
    public static bool isRain = true;
    void Awake()
    {
        if(PlayerPrefs.GetInt("p_dayOption") < 1)
        {
            isDay = false;
        }
    }
}
