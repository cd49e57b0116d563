/*
 * Runs a repeating day-night cycle on a Light over timeAll seconds: full intensity by day, a
 * linear fade at dusk, minimum at night and a ramp up at dawn. A bird clip plays when day starts
 * and a random owl clip when night starts, and StaticEnvironment.isDay is set. Each frame
 * p_dayOption is polled, and a change rebuilds the phase lengths.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class intensityLight : MonoBehaviour
{

    public float valueintensityMax = 1.7f;
    public float valueintensityMin = 0.5f;
    public float timeDay = 300, timeNight = 120, timeChange = 30;
    float timeAll;
    public float timeDayMax = 540f;
    public float timeDayMin = 90, timeDayChange = 60;
    float time;
    public Light li;

    public AudioClip[] owl_clip;
    public AudioClip bird_clip;
    AudioSource audios;
    
    bool isPlaySound;
    int currentDay;
    void Start()
    {
        // Starting from the stored option means only later changes trigger a rebuild. The first
        // cycle uses the inspector lengths.
        currentDay = PlayerPrefs.GetInt("p_dayOption");
        audios = GetComponent<AudioSource>();
        // With the defaults, 300 + 120 + 2 × 30 = 480 seconds.
        timeAll = timeDay + timeNight + 2 * timeChange;
        li = GetComponent<Light>();
        li.intensity = valueintensityMax;
    }

    void Update()
    {
      
        ChangeOption(PlayerPrefs.GetInt("p_dayOption"));

        time += Time.deltaTime;

        if (time < timeAll)
        {
            if (time < timeDay)
            {
                // isPlaySound allows one sound per phase, and the transition phases reset it.
                if (!isPlaySound)
                {
                    audios.PlayOneShot(bird_clip, StaticClass.volume_sound_effect_current);
                    isPlaySound = true;
                    StaticEnvironment.isDay = true;
                }


                li.intensity = valueintensityMax;
            }
            else if (time >= timeDay && time < timeDay + timeChange)
            {
                isPlaySound = false;
                // With the defaults, at time 315 the intensity is 1.7 − 1.2 × 15 / 30 = 1.1.
                li.intensity = valueintensityMax - (valueintensityMax - valueintensityMin) * (time - timeDay) / timeChange;
            }
            else if (time >= timeDay + timeChange && time < timeAll - timeChange)
            {
                if (!isPlaySound)
                {
                    // The integer range excludes its upper bound, so this gives 0 or 1. owl_clip
                    // needs at least two clips.
                    int ran = Random.Range(0, 2);
                    audios.PlayOneShot(owl_clip[ran], StaticClass.volume_sound_effect_current);
                    isPlaySound = true;
                    StaticEnvironment.isDay = false;
                }

                li.intensity = valueintensityMin;
            }
            else if (time >= timeAll - timeChange && time < timeAll)
            {
                isPlaySound = false;
                // The ramp starts at 0, and values of 0.5 or less are skipped so the night level
                // holds. For example, 10 s into a 30 s dawn gives 1.7 × 10 / 30 ≈ 0.57, which is
                // applied.
                float currentIntensity = valueintensityMax * ((time - (timeAll - timeChange)) / timeChange);
                if (currentIntensity > 0.5f)
                {
                    li.intensity = currentIntensity;
                }

            }
        }
        else
        {
            // The frame that wraps the cycle does not change the intensity.
            time = 0;
        }
    }

    void ChangeOption(int value)
    {
        if(PlayerPrefs.GetInt("p_dayOption") != currentDay)
        {
            switch (value)
            {
                case 2:
                    // Option 2 is night only. The day branch is never reached, and with
                    // zero-length transitions the night branch fills the cycle.
                    timeDay = 0;
                    timeNight = timeDayMax;
                    timeChange = 0;
                    StaticEnvironment.dayOption = 2;

                    break;

                case 1:
                    // Option 1 with the defaults gives 540 − 180 − 120 = 240 s of day, 180 s of
                    // night and 60 s for each change, 540 s in total.
                    timeDay = timeDayMax - timeDayMin*2 - timeDayChange *2;
                    timeNight = timeDayMin * 2;
                    timeChange = timeDayChange;
                    StaticEnvironment.dayOption = 1;
                    break;
                case 0:
                    // Option 0 is day only, 540 seconds by default.
                    timeDay = timeDayMax;
                    timeNight = 0;
                    timeChange = 0;
                    StaticEnvironment.dayOption = 0;
                    break;
            }
            currentDay = StaticEnvironment.dayOption;
            // Restarts the loop from the start of day with the new length; its first phase plays its sound and sets isDay again.
            time = 0;
            isPlaySound = false;
            timeAll = timeDay + timeNight + 2 * timeChange;
        }
    }
}
