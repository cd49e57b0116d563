using UnityEngine;
/// <summary>
/// Settings for one shake. The defaults shake eight times at speed 60 and then stop, because
/// shakeContinuous is false.
/// </summary>
public class Preset
{
    public bool vibrateOnAwake = true; // Does our object automatically start vibrating on awake based on presets?
    public float shakeSpeed = 60.0f; // At what speed will our object vibrate?
    public float decreaseMultiplier = 0.5f; // How fast our object slows down at the end of a vibration.
    public int numberOfShakes = 8; // How many times will our object shake?
    public Vector3 startingShakeDistance;
    public Quaternion startingRotationAmount;
    public bool shakeContinuous = false; // will our object shake continously until we call the stop function ourselves?
}
