// The host's part of a run, as Unity would play it: when the Cover scene loads, its objects are created (a Cover
// with its music and sound toggles; scenes are not written), frames run, Play is pressed, and each scene entered
// is printed until ChangeScene's fade has loaded the next one. The first run goes to Help; saved progress sends a
// second run to SceneSelect.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static void Main()
    {
        Cover cover = null;
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            Console.WriteLine(scene.name);
            if (scene.name != "Cover") return;
            cover = new GameObject("Cover").AddComponent<Cover>();
            cover.music = new GameObject("Music").AddComponent<Toggle>();
            cover.sound = new GameObject("Sound").AddComponent<Toggle>();
        };
        Application.LoadLevel("Cover");
        Host.Frame();
        Host.Run(1f);
        cover.OnPlayer();
        for (int i = 0; i < 500 && Application.loadedLevelName == "Cover"; i++) Host.Frame();
    }
}
