/*
 * Lets the player pick classic or bus mode by setting busModeFlag in the user data, and moves an
 * outline under the button for the active mode. Main.GetNowLevelData reads the same flag to offset
 * level numbers.
 */
using UnityEngine;
using UnityEngine.UI;
public class ModeSelectCtrl : HelpCtrl
{
    public RectTransform outLineTrasform;
    public Button classicModeButton;
    public Button busModeButton;
    void Start()
    {
        FreshModeSelectFlag();
    }
    [ContextMenu("FreshModeSelectFlag")]
    public void FreshModeSelectFlag()
    {
        if (Main.Sington().GetUserData().busModeFlag)
        {
            // worldPositionStays false keeps the outline's local layout relative to the new
            // button.
            outLineTrasform.SetParent(busModeButton.transform, false);
        }
        else
        {
            outLineTrasform.SetParent(classicModeButton.transform, false);
        }
    }
    void Update()
    {

    }
    /// <summary>
    /// ContextMenu lets these be run from the inspector in the editor.
    /// </summary>
    [ContextMenu("OnBusMode")]
    public void OnBusMode()
    {
        Main.Sington().GetUserData().busModeFlag = true;
    }
    [ContextMenu("OnclassicMode")]
    public void OnclassicMode()
    {
        Main.Sington().GetUserData().busModeFlag = false;
    }
    public void onModeButtonClick(Button target)
    {
        // A button that is neither mode leaves the flag unchanged but still refreshes the outline.
        if (target == classicModeButton)
            OnclassicMode();
        else if (target == busModeButton)
            OnBusMode();
        FreshModeSelectFlag();
    }
}
