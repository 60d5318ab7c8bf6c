/*
 * Runs the title screen. It plays the "Cover" tween and turns the sound and music toggles off when
 * the stored volumes are zero. It opens and closes the settings panel, which is tracked by
 * isSettingOpen, and sends the player on to the Help or SceneSelect scenes.
 */
using UnityEngine;
using DG.Tweening;
using DarkTonic.MasterAudio;
using UnityEngine.UI;
using GameSystem.GameDataSystem;
using Common;
using WelbeVel.AdManager;

public class Cover : MonoBehaviour {
	public Toggle music;
	public Toggle sound;
    private bool isSettingOpen = false;
    // Use this for initialization
    void Start () {
        UITween.ShowTween("Cover");

        if (PersistentAudioSettings.MixerVolume == 0f)
        {
            sound.isOn = false;
        }
        if (PersistentAudioSettings.MusicVolume == 0f)
        {
            music.isOn = false;
        }

        // Called only for its side effects; the returned object is discarded.
        Main.Sington();
    }


	public void OnSound(bool ison)
	{
        // Volume is all-or-nothing here: on sets 1, off sets 0, with no level in between.
        if (ison)
        {
            PersistentAudioSettings.MixerVolume = 1f;
        }else
        {
            PersistentAudioSettings.MixerVolume = 0f;
        }
	}

	public void OnMusic(bool ison)
	{
        if (ison)
        {
            PersistentAudioSettings.MusicVolume = 1f;
        }
        else
        {
            PersistentAudioSettings.MusicVolume = 0f;

        }
	}

    public void OnSetting()
    {
        // The same button toggles the panel; OnCloseSetting also clears the flag, so the next
        // press shows the panel again.
        if (!isSettingOpen)
        {
            isSettingOpen = true;
            UITween.ShowTween("Setting");
        }else
        {
            isSettingOpen = false;
            UITween.HideTween("Setting");
        } 
    }

    public void OnCloseSetting()
    {
        isSettingOpen = false;
        UITween.HideTween("Setting");
    }

    public void OnHelp()
    {
        ChangeScene.StartChange("Help",2f);
    }

    public void OnPlayer()
    {
        // On the very first play the flag is still 0, so the player is routed through Help and the
        // flag becomes 1; every later press goes straight to SceneSelect.
        if (PlayerPrefs.GetInt("FristTime", 0) == 0)
        {
            ChangeScene.StartChange("Help", 2f);
            PlayerPrefs.SetInt("FristTime",1);
        }
        else
        {
            ChangeScene.StartChange("SceneSelect", 2f);
        }
    }
}
