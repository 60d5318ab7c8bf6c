/*
 * Provides lazy global access to the loaded game data and opens an exit panel on Escape. The first
 * Sington call creates a persistent "Main" object. Adding the component runs Awake at once, which
 * loads the data before any getter reads it. The getters return entries from the shared data
 * dictionary, so changes made to them are seen everywhere.
 */
using UnityEngine;
using GameDataEditor;
using System.Collections.Generic;


public class Main : MonoBehaviour {
    

    public int nowLevel = 1;
    public int nowCoins=0;
    private static Main mainSington;
    void Awake()
    {
        GDEDataManager.Init("gde_data");
    }
    public Dictionary<string, object> GetGameDate()
    {
        return GDEDataManager.DataDictionary;
    }
    public List<string> GetKeysBySchema(string schemaName)
    {
        List<string> keys;
        GDEDataManager.GetAllDataKeysBySchema(schemaName, out keys);
        return keys;
    }
    public GDELevelDataData GetNowLevelData(int levelIndex)
    {
        // In bus mode, displayed levels 1 to 60 map to the entries 60 higher: level 5 reads
        // "level65", while level 61 is left as it is.
        if (levelIndex <= 60 && Sington().GetUserData().busModeFlag)
            levelIndex += 60;
        GDELevelDataData data;
        GetGameDate().TryGetCustom("level" + levelIndex, out data);
        return data;
    }
    public GDEUserDataData GetUserData()
    {
        GDEUserDataData data;
        GetGameDate().TryGetCustom("UserData", out data);
        return data;
    }
    void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            // Escape is ignored during loading and gameplay.
            if (UnityEngine.Application.loadedLevelName == "Loading" || UnityEngine.Application.loadedLevelName== "ingame")
            {
                return;
            }
            // Lookup by name keeps repeated presses from opening a second panel, so the new panel
            // is given that name.
            if (GameObject.Find("ExitGame") == null)
            {
                GameObject showPanel = Instantiate(Resources.Load("ExitGame")) as GameObject;
                showPanel.name = "ExitGame";
            }
        }
    }
    public static Main Sington()
    {
        if (mainSington == null)
        {
            GameObject temp = new GameObject();
            temp.name = "Main";
            // Keeps the object alive across scene loads, so later calls reuse it.
            DontDestroyOnLoad(temp);
            mainSington = temp.AddComponent<Main>();
            return mainSington;
        }
        return mainSington;
    }
}
