// The scene table: each scene builder is a static method marked [Scene("Name")] (or
// [Scene("Level", 1, 40)] for Level1..Level40) in any file of the example (e.g. Scenes/*.cs);
// they are found at start. Builders.Register adds one by code. A builder reads the scene's
// name from Application.loadedLevelName (set before it runs).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[AttributeUsage(AttributeTargets.Method)]
public class SceneAttribute : Attribute
{
    public readonly string[] Names;
    public SceneAttribute(params string[] names) { Names = names; }
    public SceneAttribute(string prefix, int from, int to)
    {
        Names = new string[to - from + 1];
        for (int i = from; i <= to; i++) Names[i - from] = prefix + i;
    }
}

public static class Builders
{
    public static readonly Dictionary<string, Action> Table = new Dictionary<string, Action>();

    static Builders()
    {
        foreach (Type t in typeof(Builders).Assembly.GetTypes())
            foreach (MethodInfo m in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                SceneAttribute a = m.GetCustomAttribute<SceneAttribute>();
                if (a != null)
                    foreach (string name in a.Names) Register(name, (Action)Delegate.CreateDelegate(typeof(Action), m));
            }
    }

    public static void Register(string name, Action build) { Table[name] = build; }

    // Hands the table to the engine's Application.LoadLevel.
    public static void Install()
    {
        foreach (KeyValuePair<string, Action> kv in Table) Application.sceneBuilders[kv.Key] = kv.Value;
    }
}
