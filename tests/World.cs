using System;
using System.Reflection;
using System.Reflection.Emit;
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
        Steamworks.SteamAPI.Reset();
        Language.Reset();
        cGUI.Reset();
        foreach (Type type in typeof(StaticClass).Assembly.GetTypes())
        {
            if (type.IsGenericTypeDefinition) continue;
            foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            if (type.TypeInitializer != null) RunStaticInitializer(type);
        }
    }

    /// <summary>Runs a type's static initializer again (a reflection Invoke of it does nothing).</summary>
    static void RunStaticInitializer(Type type)
    {
        var method = new DynamicMethod("cctor", null, Type.EmptyTypes, type.Module, true);
        ILGenerator il = method.GetILGenerator();
        il.Emit(OpCodes.Call, type.TypeInitializer);
        il.Emit(OpCodes.Ret);
        method.Invoke(null, null);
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
