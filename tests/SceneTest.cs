using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's scene, time and prefs are global: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: a clean scene, time, prefs and game statics for each test, and the host's
/// part (building objects inactive, wiring them, activating them, running frames).
/// </summary>
public abstract class SceneTest
{
    static GameObject prefabs;

    protected SceneTest()
    {
        EngineStandIn.Reset();
        prefabs = null;
        Debug.unityLogger.logEnabled = false;
        UIControllerGamePlay.pause = UIControllerGamePlay.gameOver = UIControllerGamePlay.missionComplete = false;
        UIControllerGamePlay.counter = 0;
        UIControllerGamePlay.timeCount = 120f;
        WeaponCaches.IsHealth = false;
    }

    /// <summary>A scene root, inactive until Load, so that Awake runs after the wiring.</summary>
    protected static GameObject Scene()
    {
        var root = new GameObject("Scene");
        root.SetActive(false);
        return root;
    }

    protected static GameObject Make(string name, GameObject parent, Vector3 position = default)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        go.transform.position = position;
        return go;
    }

    /// <summary>A new object under the parent carrying T.</summary>
    protected static T Add<T>(GameObject parent, string name = null, Vector3 position = default) where T : Component
    {
        return Make(name ?? typeof(T).Name, parent, position).AddComponent<T>();
    }

    /// <summary>A new T under the parent, set up, then its unset fields wired (see Wiring).</summary>
    protected static T Wired<T>(GameObject parent, Action<T> setup = null) where T : MonoBehaviour
    {
        T c = Add<T>(parent);
        setup?.Invoke(c);
        Wiring.Wire(c);
        return c;
    }

    /// <summary>
    /// An object kept out of the scene, as a prefab asset is: under an inactive holder, so it
    /// never wakes or is found; its copies from Instantiate are live.
    /// </summary>
    protected static GameObject Prefab(string name, string tag = "Untagged")
    {
        if (prefabs == null)
        {
            prefabs = new GameObject("Prefabs");
            prefabs.SetActive(false);
        }
        GameObject prefab = Make(name, prefabs);
        prefab.tag = tag;
        return prefab;
    }

    /// <summary>n inactive objects under the parent, named name0, name1, ...</summary>
    protected static GameObject[] Objects(GameObject parent, string name, int n)
    {
        return Enumerable.Range(0, n).Select(i =>
        {
            GameObject go = Make(name + i, parent);
            go.SetActive(false);
            return go;
        }).ToArray();
    }

    protected static void Load(GameObject scene)
    {
        scene.SetActive(true);
        Run(0.02f);
    }

    /// <summary>Runs frames of 0.05 s for the given seconds; scripts must not have thrown.</summary>
    protected static void Run(float seconds, float frame = 0.05f)
    {
        for (int i = 0, n = Math.Max(1, (int)Math.Round(seconds / frame)); i < n; i++) EngineStandIn.RunFrame(frame);
        Assert.Empty(EngineStandIn.Errors);
    }
}
