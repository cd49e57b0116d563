// Stands in for the cInput input package (cInput, cGUI): default bindings read from the engine stand-in's keys.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Default bindings (there is no rebinding here):
///   player one: Horizontal A (-) / D (+), Vertical S (-) / W (+), ChangeWeapon Q, Grenade G;
///   player two ("_Player_2"): Horizontal LeftArrow / RightArrow, Vertical DownArrow / UpArrow,
///   ChangeWeapon L, Grenade K.
/// These keep clear of the keys the game reads itself (1/2/3, Space, E, B, H, M, Escape, Delete,
/// right Shift/Control, keypad Enter).
/// </summary>
public static class cInput
{
    static readonly Dictionary<string, KeyCode[]> axes = new Dictionary<string, KeyCode[]>
    {
        { "Horizontal", new[] { KeyCode.A, KeyCode.D } },
        { "Vertical", new[] { KeyCode.S, KeyCode.W } },
        { "Horizontal_Player_2", new[] { KeyCode.LeftArrow, KeyCode.RightArrow } },
        { "Vertical_Player_2", new[] { KeyCode.DownArrow, KeyCode.UpArrow } },
    };
    static readonly Dictionary<string, KeyCode> buttons = new Dictionary<string, KeyCode>
    {
        { "ChangeWeapon", KeyCode.Q },
        { "Grenade", KeyCode.G },
        { "ChangeWeapon_Player_2", KeyCode.L },
        { "Grenade_Player_2", KeyCode.K },
    };

    /// <summary>True while the rebinding screen waits for a key; never here.</summary>
    public static bool scanning { get { return false; } }

    /// <summary>-1, 0 or 1 from the axis's negative and positive keys; 0 for an unknown axis.</summary>
    public static float GetAxis(string action)
    {
        KeyCode[] keys;
        if (!axes.TryGetValue(action, out keys)) return 0f;
        return (Input.GetKey(keys[1]) ? 1f : 0f) - (Input.GetKey(keys[0]) ? 1f : 0f);
    }

    /// <summary>True on the frame the action's key goes down; false for an unknown action.</summary>
    public static bool GetButtonDown(string action)
    {
        KeyCode key;
        return buttons.TryGetValue(action, out key) && Input.GetKeyDown(key);
    }
}

public static class cGUI
{
    /// <summary>Host readback: whether the rebinding screen is shown.</summary>
    public static bool showingGUI { get; private set; }

    public static void ToggleGUI() { showingGUI = !showingGUI; }

    /// <summary>Host: hides the rebinding screen (a fresh start).</summary>
    public static void Reset() { showingGUI = false; }
}
