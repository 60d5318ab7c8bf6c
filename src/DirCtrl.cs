/*
 * Drives a cross-platform touch axis button as a two-state toggle. Each OnUp flips the axis value
 * between 1 and -1 and swaps the dButton sprite to match. OnDown always sets the axis to -1.
 */
using BayatGames.SaveGameFree;
using DarkTonic.MasterAudio;
using System.Timers;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UITweenEffect;
using ZallalinCode;
using Polyperfect.Common;
using Ashkatchap.Serializer.Json;
using CartoonFX;
using GameDataEditor;


public class DirCtrl : MonoBehaviour
{
    public AxisTouchButton button;

    public UnityEngine.UI.Image dButton;

    public UnityEngine.UI.Image rButton;
    public Sprite dimage;
    public Sprite rimage;

    public bool isFront = true;
    void Start()
    {
        // Applies the first toggle right away: with isFront starting true, the sprite becomes
        // dimage, the axis becomes 1 and isFront ends false.
        OnUp();
    }
    public void OnUp()
    {
        if (isFront)
        {
            dButton.sprite = dimage;
            button.axisValue = 1;
        }
        else
        {
            dButton.sprite = rimage;
            button.axisValue = -1;
        }
        // The flip comes after the branch, so the next OnUp applies the other state.
        isFront = !isFront;
    }
    public void OnDown()
    {
        button.axisValue = -1;
    }
}
