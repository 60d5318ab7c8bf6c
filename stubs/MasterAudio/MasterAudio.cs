// Stand-in for the MasterAudio asset. There is no audio device here: it keeps the set of sounds playing, and
// PersistentAudioSettings keeps the mixer and music volumes in PlayerPrefs.
using System.Collections.Generic;
using UnityEngine;

public static class MasterAudio
{
    public static readonly HashSet<string> playing = new HashSet<string>();
    public static void PlaySound(string sType) { playing.Add(sType); }
    public static void StopAllOfSound(string sType) { playing.Remove(sType); }
    public static void StopEverything() { playing.Clear(); }
}

namespace DarkTonic.MasterAudio
{
    public static class PersistentAudioSettings
    {
        public static float MixerVolume { get { return PlayerPrefs.GetFloat("MixerVolume", 1f); } set { PlayerPrefs.SetFloat("MixerVolume", value); } }
        public static float MusicVolume { get { return PlayerPrefs.GetFloat("MusicVolume", 1f); } set { PlayerPrefs.SetFloat("MusicVolume", value); } }
    }
}
