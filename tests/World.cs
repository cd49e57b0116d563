using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty world: the engine stand-in and the game's static state reset.</summary>
public abstract class GameTest
{
    protected GameTest() { World.Reset(); }
}

public static class World
{
    public static void Reset()
    {
        Engine.Reset();
        foreach (Type type in typeof(StaticClass).Assembly.GetTypes())
        {
            if (type.IsGenericTypeDefinition) continue;
            foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            if (type.TypeInitializer != null) type.TypeInitializer.Invoke(null, null);
        }
    }

    /// <summary>An inactive object, so that fields can be wired before Awake; Activate starts it.</summary>
    public static GameObject Inactive(string name, Transform parent = null)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    /// <summary>An active object with a component of the given type, under an optional parent.</summary>
    public static T Make<T>(string name, Transform parent = null) where T : Component
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        return go.AddComponent<T>();
    }

    /// <summary>Presses a key for one frame.</summary>
    public static void Tap(KeyCode key)
    {
        Input.PressKey(key);
        Engine.Step();
        Input.ReleaseKey(key);
    }
}
