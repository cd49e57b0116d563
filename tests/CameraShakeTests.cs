using UnityEngine;
using Xunit;

/// <summary>Job 32: camera shake (CameraShake, Vibration with its Preset).</summary>
public class CameraShakeTests : GameTest
{
    const float Period = 2f * Mathf.PI / 60f; // one shake at CameraShake's speed of 60

    /// <summary>Runs one shake's time in small frames; the largest x swing from rest and turn seen.</summary>
    static Vector2 Swing(Transform t, Vector3 rest)
    {
        Vector2 most = Vector2.zero;
        for (float s = 0; s < Period; s += 0.002f)
        {
            Engine.Step(0.002f);
            most.x = Mathf.Max(most.x, Mathf.Abs(t.position.x - rest.x));
            most.y = Mathf.Max(most.y, Mathf.Abs(t.rotation.x));
        }
        return most;
    }

    [Fact]
    public void ShakeCameraSwingsTheMainCameraLessEachShakeThenPutsItBackAtRest()
    {
        GameObject cam = World.Inactive("Main Camera");
        Vector3 rest = new Vector3(3, 15, -13);
        cam.transform.position = rest;
        cam.AddComponent<Vibration>();
        cam.SetActive(true);
        CameraShake shake = World.Make<CameraShake>("Shaker");
        Engine.Step();
        Assert.Equal(rest, cam.transform.position);

        shake.ShakeCamera();
        Vector2 first = Swing(cam.transform, rest), second = Swing(cam.transform, rest);
        Assert.InRange(first.x, 0.195f, 0.2001f);   // xVibe 0.2
        Assert.InRange(second.x, 0.095f, 0.1001f);  // halved by diminish 0.5
        Assert.InRange(first.y, 0.015f, 0.0201f);   // xRot 0.02
        Engine.Run(0.3f);                           // the last two shakes
        Assert.True(cam.transform.position == rest);
        Quaternion r = cam.transform.rotation;
        Assert.True(new Vector3(r.x, r.y, r.z) == Vector3.zero);
    }

    [Fact]
    public void PresetShakesOnAwakeOnlyWhenSetAndTheShakeKeepsMovesMadeMeanwhile()
    {
        GameObject still = World.Inactive("Still");
        Vibration off = still.AddComponent<Vibration>();
        off.preset.vibrateOnAwake = false;
        off.preset.startingShakeDistance = Vector3.one;
        still.SetActive(true);
        GameObject shaken = World.Inactive("Shaken");
        shaken.AddComponent<Vibration>().preset.startingShakeDistance = new Vector3(1, 0, 0);
        shaken.SetActive(true);

        Engine.Step();
        Assert.Equal(Vector3.zero, still.transform.position);
        Assert.True(shaken.transform.position.x > 0.5f);
        // Something else (CameraFollow) moves the object during the shake.
        shaken.transform.position += new Vector3(0, 0, 5);
        Engine.Run(1f);                             // eight shakes at speed 60
        Assert.True(shaken.transform.position == new Vector3(0, 0, 5));
    }
}
