using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a reset world: the engine's state, the game's static state and its own save folder.
public abstract class Scene : IDisposable
{
    readonly string saveFolder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());

    protected Scene()
    {
        foreach (var type in typeof(PlayerStats).Assembly.GetTypes())
            foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly && f.FieldType != typeof(string) && !type.ContainsGenericParameters)
                    f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        Host.SetBuildScenes("Menu", "Main", "Tutorial", "Intro", "Loading");
        Host.Reset(saveFolder);
        UnityEngine.Random.InitState(1);
    }

    public void Dispose() => Directory.Delete(saveFolder, true);

    protected static T Add<T>(string name, string tag = "Untagged") where T : Component, new()
    {
        var g = new GameObject(name) { tag = tag };
        return g.AddComponent<T>();
    }

    protected static GameObject Make(string name, bool active = true)
    {
        var g = new GameObject(name);
        g.SetActive(active);
        return g;
    }

    protected static PlayerStats Stats() => Add<PlayerStats>("PlayerStats");
}
