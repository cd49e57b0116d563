/*
 * Turns rain on at a fixed interval, first after timeRainAppear seconds and then every
 * timeRainAppear seconds, but only if p_isRain is 1. Each shower turns itself off after a random
 * duration.
 */
using UnityEngine;
using System.Collections;

public class RandomRain : MonoBehaviour
{
    GameObject rain;
    public float timeRainAppear = 500;
    public float minTimeRain = 50;
    public float maxTimeRain = 80;
    // Use this for initialization
    void Start()
    {
        // The rain object must be the first child.
        rain = this.gameObject.transform.GetChild(0).gameObject;
        InvokeRepeating("OnRain", timeRainAppear, timeRainAppear);
    }

    void OnRain()
    {
        if (PlayerPrefs.GetInt("p_isRain") == 1)
        {
            rain.SetActive(true);
            StartCoroutine("OffRain");
        }
       
    }
    IEnumerator OffRain()
    {
        // The duration is a float between minTimeRain and maxTimeRain, 50 to 80 seconds by
        // default.
        float ran = Random.Range(minTimeRain, maxTimeRain);
        yield return new WaitForSeconds(ran);
        rain.SetActive(false);
    }
}
