using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a clean engine and stores, then builds the example's level.</summary>
public static class World
{
    public static GameObject Start(string scene = "2.Level")
    {
        Host.Reset();
        SaveManager.Unload();
        return Play.Setup(scene);
    }

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    /// <summary>An inactive object at the point with the types in more, then T; set runs and references are filled before it wakes.</summary>
    public static T Make<T>(string name, Vector3 at, Action<T> set = null, params Type[] more) where T : Component
    {
        var go = new GameObject(name);
        go.SetActive(false);
        go.transform.position = at;
        foreach (var t in more) go.AddComponent(t);
        var c = go.AddComponent<T>();
        set?.Invoke(c);
        Host.Fill(go);
        go.SetActive(true);
        return c;
    }

    /// <summary>A trigger zone tagged as the scripts expect, over the given point.</summary>
    public static GameObject Zone(string tag, Vector3 at, Vector2 size)
    {
        var go = new GameObject(tag) { tag = tag };
        go.transform.position = at;
        var box = go.AddComponent<BoxCollider2D>();
        box.isTrigger = true;
        box.size = size;
        return go;
    }
}
