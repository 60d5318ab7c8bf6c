/*
 * Builds the map selection screen. It reads all SceneData keys, keeps only those whose busModeFlag
 * matches the user's, asks sceneCreator for that many entries and loads one key into each. It then
 * subscribes to "FreashInfo" and posts "FreashSceneChoose", so the selected entry reports back and
 * fills info. Next opens the garage only when the selected scene is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using GameDataEditor; 
using SSTools;

public class SceneSelect : MonoBehaviour
{
    public LevelListMaker sceneCreator;
    public SceneButton nowButton;
    public Text info;
    public List<string> levelkeys = new List<string>();
    void Start()
    {
        levelkeys = Main.Sington().GetKeysBySchema("SceneData");

        bool busMode = Main.Sington().GetUserData().busModeFlag;

        for (int i=0;i< levelkeys.Count;i++)
        {
            GDESceneDataData data;
            Main.Sington().GetGameDate().TryGetCustom(levelkeys[i], out data);
            // Removes in place; i is stepped back so the element that shifted into slot i is
            // checked too.
            if (data.busModeFlag != busMode)
            {
                levelkeys.RemoveAt(i);
                i--;
            }
        }
        var sceneObjs = sceneCreator.MakeList(levelkeys.Count);
        for (int i = 0; i < sceneObjs.Count; i++)
        {
            // Entries and keys are paired by index.
            sceneObjs[i].GetComponent<SceneButton>().LoadData(levelkeys[i]);
        }

        NotificationCenter.DefaultCenter.AddObserver(this, "FreashInfo");
        // Posted after subscribing, so the selected entry's "FreashInfo" reply is caught here.
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashSceneChoose");
    }

    void FreashInfo(NotificationCenter.Notification note)
    {

        // The sender is the selected SceneButton; it becomes the target for Sake and OnNext.
        nowButton = note.sender.gameObject.GetComponent<SceneButton>();
        info.text = note.sender.gameObject.GetComponent<SceneButton>().data.info;
    }

    public void Sake()
    {
        nowButton.GetComponent<UnlockAnimate>().shake();
    }
    public void OnBack()
    {
        ChangeScene.StartChange("Cover", 2f);
        
    }
    public void OnNext()
    {
        // Pressing Next while a locked scene is selected does nothing.
        if (nowButton.data.isunlcok)
        {
            Loading.LoadScene("Garage", "Loading");
        }
       
    }
}
