/*
 * Builds the level-select grid for the scene stored in the user data. It collects the keys of
 * LevelData entries whose belongscene matches nowScene, asks the maker for that many icons and
 * fills icon i from key i in the same order.
 */
using UnityEngine;
using GameDataEditor;
using System.Collections.Generic;

public class LevelSelect : MonoBehaviour {

    
    public LevelListMaker maker;
    public SelectType1 pageSelect;
    void Start () {
        List<string> loadData = new List<string>();
        List<string> keys = Main.Sington().GetKeysBySchema("LevelData");
        foreach (string i in keys)
        {
            GDELevelDataData data;
            Main.Sington().GetGameDate().TryGetCustom(i, out data);
            if (data.belongscene == Main.Sington().GetUserData().nowScene)
            {
                loadData.Add(i);
            }
        }
        List<GameObject> tem = maker.MakeList(loadData.Count);
        for(int i=0;i< tem.Count;i++)
        {
            GDELevelDataData data;
            Main.Sington().GetGameDate().TryGetCustom(loadData[i], out data);
            // showName must hold an integer, or int.Parse throws.
            tem[i].GetComponent<LevelIcon>().level = int.Parse(data.showName);
            // Both fields are set before SetLock or SetUnLock, because SetUnLock reads them.
            tem[i].GetComponent<LevelIcon>().starCount = data.nowStars;
            if (!data.isunlcok)
            {
                tem[i].GetComponent<LevelIcon>().SetLock();
            }
            else
            {
                tem[i].GetComponent<LevelIcon>().SetUnLock();
            }
        }
    }
    public void Back()
    {
        Loading.LoadScene("Garage", "Loading");
    }

}
