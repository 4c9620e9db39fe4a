using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using ZendaRa;

// The game keeps static state (singletons, the scene), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Does the Unity host's part for a test: a fresh save folder, Test started as Unity starts it,
/// frames run until the framework reports its load. Objects a test makes through Make are
/// destroyed when the test ends.
/// </summary>
public class GameHost : IDisposable
{
    private readonly List<GameObject> made = new List<GameObject>();
    public readonly string SaveFolder;
    public LoadEvenetType? Reported;

    /// <summary>
    /// A new save folder, or the given one to load what an earlier run saved.
    /// </summary>
    public GameHost(string saveFolder = null)
    {
        SaveFolder = saveFolder ?? Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Application.persistentDataPath = SaveFolder;
    }

    public Profile Player
    {
        get { return GameData.Instance.profileList[0]; }
    }

    /// <summary>
    /// Adds Test to a GameObject and runs frames until LOAD_SUCCESS (at most ten).
    /// </summary>
    public GameHost Start()
    {
        Make("Test").AddComponent<Test>();
        UnityEngine.Object.FindObjectOfType<ZendaRaFramework>().loadEvent += type => Reported = type;
        for (int i = 0; i < 10 && Reported == null; i++)
        {
            PlayerLoop.RunFrame();
        }
        return this;
    }

    public GameObject Make(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        made.Add(go);
        return go;
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            PlayerLoop.RunFrame();
        }
    }

    public void Dispose()
    {
        foreach (GameObject go in made)
        {
            UnityEngine.Object.Destroy(go);
        }
        ZendaRaFramework framework = UnityEngine.Object.FindObjectOfType<ZendaRaFramework>();
        if (framework != null)
        {
            UnityEngine.Object.Destroy(framework.gameObject);
        }
    }
}
