using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a reset world and cleared PlayerPrefs, and does the host's part: it creates the objects a
// scene would hold, calls what a button, key or trigger would call, and runs frames.
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        ZallalinSDK.Reset();
        MasterAudio.StopEverything();
    }

    protected static T Make<T>(string name = null, Transform parent = null) where T : Component
    {
        GameObject go = new GameObject(name ?? typeof(T).Name);
        if (parent != null) go.transform.SetParent(parent, false);
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    protected static void Enter(string scene)
    {
        Application.LoadLevel(scene);
        Host.Frame();
    }

    // Runs frames until the scene changes, for at most ten simulated seconds.
    protected static string NextScene()
    {
        string from = Application.loadedLevelName;
        for (int i = 0; i < 500 && Application.loadedLevelName == from; i++) Host.Frame();
        return Application.loadedLevelName;
    }
}
