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
