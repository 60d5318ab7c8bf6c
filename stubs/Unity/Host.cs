// The host's part of the engine stand-in, for the example and the tests: run frames or simulated seconds, press a
// key for a frame, and reset the world between runs. In Unity the engine itself does this.
using System;

namespace UnityEngine
{
    public static class Host
    {
        public static void Frame() { Engine.Frame(); }

        // Runs frames until that many simulated (unscaled) seconds have passed.
        public static void Run(float seconds)
        {
            for (float end = Time.realtimeSinceStartup + seconds - Time.step / 2f; Time.realtimeSinceStartup < end;) Engine.Frame();
        }

        public static void Press(KeyCode key)
        {
            Input.down.Add(key);
            try { Engine.Frame(); } finally { Input.down.Clear(); }
        }

        // Empties the scene, clocks, resource cache, recorded Android calls and scene handlers, and seeds Random
        // again. PlayerPrefs stay in their file and are read again, as a restarted game would.
        public static void Reset()
        {
            Random.InitState(0);
            Engine.Reset();
            Time.Reset();
            Application.Reset();
            Resources.Reset();
            SceneManagement.SceneManager.Reset();
            AndroidJavaObject.calls.Clear();
            PlayerPrefs.Reload();
        }
    }
}
