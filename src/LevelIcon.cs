/*
 * Displays one level button with a number, a lock image and stars. A click starts an unlocked
 * level or, when a rewarded video is ready, offers an ad to unlock a locked one. level and
 * starCount must be set before SetUnLock runs, because it reads both.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using ZallalinCode;
public class LevelIcon : MonoBehaviour {

    public Text levelText;
    public Image lockimage;
    public Image[] stars;
    public Image star;

    public Sprite lightStar;
    public Sprite darkStar;
    public int level;
    public int starCount;
    public bool islock;
	void Start () {
        
	}
    void Update () {
    

    }
    public void SetLock()
    {
        islock = true;
        lockimage.enabled = true;
        // The star group is hidden by scaling it to zero rather than disabling it.
        star.transform.localScale = Vector3.zero;
        levelText.enabled = false;
    }
    public void SetUnLock()
    {
        islock = false;
        lockimage.enabled = false;
        star.transform.localScale = Vector3.one;
        levelText.enabled = true;
        levelText.text = "" + level;
        // Turns on the first starCount star images: with starCount 2 and three images, images 0
        // and 1 are enabled.
        for(int i=0;i< stars.Length;i++)
        {
            if (i < starCount)
            {
                stars[i].GetComponent<Image>().enabled = true;
            }
        }
    }

   public void OnClick()
    {
        MasterAudio.PlaySound("Menu_Click01");
        if (!islock)
        {
            // Stores the displayed number; Main.GetNowLevelData maps it to the entry for the
            // current mode.
            Main.Sington().GetUserData().nowlevel=level;
            Loading.LoadScene("ingame", "Loading");
        }
        else
        {
            // With no ad ready, a click on a locked level does nothing.
            if (ZallalinSDK.Instance().IsRewardUnityVideoAdReady())
                WatchAdToUnlockItem.AddInfo(this.gameObject, "Do you  wanna watch Ad to unlock this level?", "", "", "SuccessUnlockLevel", true);
        }
    }

    public void SuccessUnlockLevel()
    {
        GameDataEditor.GDELevelDataData data;
        // The entry is the displayed number's in the current mode (bus mode adds 60), as Main.GetNowLevelData maps it.
        data = Main.Sington().GetNowLevelData(level);
        // Unlocks the shared entry, then redraws this icon as unlocked.
        data.isunlcok = true;
        SetUnLock();
    }
}
