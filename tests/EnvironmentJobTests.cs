/*
 * Drives the environment scripts through frames of chosen length and checks what they leave
 * behind: the light's intensity, StaticEnvironment's day flag and option, the rain object's state,
 * the sounds heard and the animals spawned. Both tests steer the scripts only through PlayerPrefs
 * keys, StaticEnvironment and the view object's position, so each assertion depends on the sum of
 * the frames before it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job 28: day and night, rain, and the wildlife.</summary>
public class EnvironmentJobTests : GameTest
{
    [Fact] // job 28
    public void DayTurnsToNightAndBackAndRainComesAndGoes()
    {
        PlayerPrefs.SetInt("p_dayOption", 1);
        PlayerPrefs.SetInt("p_isRain", 1);
        intensityLight sun = Rig.Build<intensityLight>("sun", x =>
        {
            x.gameObject.AddComponent<Light>();
            x.bird_clip = Rig.Clip("bird");
            x.owl_clip = new[] { Rig.Clip("owl"), Rig.Clip("owl") };
        });
        RandomRain rain = Rig.Build<RandomRain>("rain", x => Rig.Child(x, "drops").SetActive(false));
        GameObject drops = rain.transform.GetChild(0).gameObject;
        Light li = sun.GetComponent<Light>();
        // Frame lengths: the cycle's time is the sum of the frames.
        Engine.Step(1);
        Assert.Equal(1.7f, li.intensity);
        Assert.True(StaticEnvironment.isDay);
        // The frames now add up to 315 s, where the light is expected at 1.1. At 340 s it reaches
        // night's 0.5, at 460 s it is a third of 1.7, and at 481 s day is back at 1.7.
        Engine.Step(314);
        Assert.Equal(1.1f, li.intensity, 4);
        Engine.Step(25);
        Assert.Equal(0.5f, li.intensity);
        Assert.False(StaticEnvironment.isDay);
        Engine.Step(120);
        Assert.Equal(1.7f / 3, li.intensity, 4);
        Engine.Step(20);
        Engine.Step(1);
        Assert.Equal(1.7f, li.intensity);
        Assert.True(StaticEnvironment.isDay);
        Assert.Equal(new[] { "bird", "owl", "bird" }, Rig.Heard(sun));

        // The option changes to constant night: the loop restarts as one 540 s night.
        PlayerPrefs.SetInt("p_dayOption", 2);
        Engine.Step(1);
        Assert.Equal(0.5f, li.intensity);
        Assert.False(StaticEnvironment.isDay);
        Assert.Equal(2, StaticEnvironment.dayOption);
        Assert.False(drops.activeSelf);
        // Rain is expected to start 21 s into the night loop and to be gone 80 s later.
        Engine.Step(20);
        Assert.Equal(0.5f, li.intensity);
        Assert.True(drops.activeSelf);
        Engine.Step(80);
        Assert.False(drops.activeSelf);

        // With rain off the next interval stays dry.
        PlayerPrefs.SetInt("p_isRain", 0);
        Engine.Step(420);
        Assert.False(drops.activeSelf);
    }

    [Fact] // job 28: animals come by day (kinds 0-2) or night (kind 3) up to the cap, and go when far from the view
    public void WildlifeComesByDayOrNightUpToTheCapAndLeavesFarFromTheView()
    {
        // A fixed seed keeps the spawned kinds and places the same on every run.
        UnityEngine.Random.InitState(7);
        var view = new GameObject("view") { tag = "Environment_pet" };
        GameObject[] animals = Enumerable.Range(0, 4).Select(i => Rig.Prefab("a" + i)).ToArray();
        foreach (GameObject a in animals) a.AddComponent<Animal_envaironment>().distanceDestroy = 60;
        Rig.Build<spawn_pet>("pets", x => { x.animal = animals; x.positionX = new[] { -15, 15 }; x.positionZ = new[] { -12, 12 }; x.sumAnimal = 3; });
        System.Func<string[], int> count = names => Rig.Clones(names).Length;
        Engine.Run(10);
        Assert.Equal(3, Static_Pet.sumAnimal);
        Assert.Equal(3, count(new[] { "a0", "a1", "a2" }));

        StaticEnvironment.isDay = false;
        // 1000 units is far past each animal's distanceDestroy of 60, so one frame is expected to
        // clear them all and bring the count to 0. With isDay false, only a3 may come back.
        view.transform.position = new Vector3(1000, 0, 0);
        Engine.Step();
        Assert.Equal(0, count(new[] { "a0", "a1", "a2", "a3" }));
        Assert.Equal(0, Static_Pet.sumAnimal);
        view.transform.position = Vector3.zero;
        Engine.Run(10);
        Assert.Equal(3, Rig.Clones("a3").Length);
        Assert.Equal(3, Static_Pet.sumAnimal);
    }
}
