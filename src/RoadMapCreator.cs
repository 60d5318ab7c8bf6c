/*
 * Builds a road from map tile prefabs laid on a 130-unit grid. CrearWorld (context menu
 * "CreatMap") picks tiles at random under per-difficulty quotas, chaining each one from the
 * previous tile's exit direction. It records their names, positions and angles, then adds start
 * and end pieces and sets BestTime. CreatLevel, which runs on Start when autoCreat is set,
 * rebuilds the same road from those recorded lists. loadmap holds every spawned Map, so either
 * path can destroy the previous road first.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using GameDataEditor;

public class RoadMapCreator : MonoBehaviour
{

    public GameObject[] maps;
    public int easyCount;
    public int mediumCount;
    public int hardCount;

    int easyCountSave;
    int mediumCountSave;
    int hardCountSave;

    public GameObject startMap;
    public GameObject endMap;
    public int nowIndex = 0;
    public List<string> mapsName;
    public List<Vector3> mapsPosition;
    public List<Vector3> mapsAnlge;

    public Vector3 startMapPosition;
    public Vector3 endMapPosition;
    public Vector3 startMapAngle;
    public Vector3 endMapAngle;
    public float BestTime;

    public bool autoCreat = true;
    void Start()
    {
        if (autoCreat)
            CreatLevel();
    }
    [ContextMenu("CreatLevel")]
    public void CreatLevel()
    {
        // DestroyImmediate is used so the rebuild also works when run from the context menu
        // outside play mode.
        for (int i = 0; i < loadmap.Count; i++)
        {
            if (loadmap[i] != null)
                DestroyImmediate(loadmap[i].gameObject);
        }

        loadmap.Clear();
        GameObject beginMap = null;
        for (int i = 0; i < mapsName.Count; i++)
        {
            for (int j = 0; j < maps.Length; j++)
            {
                // Tiles are matched by name, so every prefab in maps that shares a recorded name
                // is spawned at that slot.
                if (mapsName[i] == maps[j].name)
                {
                    // mapsName, mapsPosition and mapsAnlge are read with the same index; CreatOne
                    // appends to all three together to keep them aligned.
                    beginMap = (GameObject)GameObject.Instantiate(maps[j], mapsPosition[i], Quaternion.Euler(mapsAnlge[i]));
                    beginMap.transform.parent = this.transform;
                    loadmap.Add(beginMap.GetComponent<Map>());
                }
            }

        }
        // Here start and end are appended after the tiles, while CrearWorld inserts the start at
        // index 0 of loadmap.
        beginMap = (GameObject)GameObject.Instantiate(startMap, startMapPosition, Quaternion.Euler(startMapAngle));
        beginMap.transform.parent = this.transform;
        loadmap.Add(beginMap.GetComponent<Map>());
        
        
        beginMap = (GameObject)GameObject.Instantiate(endMap, endMapPosition, Quaternion.Euler(endMapAngle));
        beginMap.transform.parent = this.transform;
        loadmap.Add(beginMap.GetComponent<Map>());
    }
    [ContextMenu("CreatMap")]
    void CrearWorld()
    {
        Clear();
        easyCountSave = easyCount;
        mediumCountSave = mediumCount;
        hardCountSave = hardCount;
        // CreatOne only decrements a count that is above zero, so non-negative counts never make
        // the condition false. The loop therefore ends through this 1000-call cap, and picks whose
        // quota is spent return without placing anything.
        int j = 1000;
        while (easyCountSave >= 0
            && mediumCountSave >= 0
            && hardCountSave >= 0)
        {
            CreatOne();
            j--;
            if (j <= 0)
            {
                break;
            }
        }
        // The start piece sits at the origin. The first tile goes one step ahead at (0, 0, 130)
        // because CreatOne assumes a (0, 1) entry.
        GameObject beginMap = (GameObject)GameObject.Instantiate(startMap, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
        Map mapItem = beginMap.GetComponent<Map>();
        loadmap.Insert(0, mapItem);
        mapItem.transform.parent = this.transform;
        startMapPosition = mapItem.transform.position;
        startMapAngle = mapItem.transform.eulerAngles;

        // The end piece is placed one grid step past the last tile, along that tile's exit
        // direction.
        nowVec += loadmap[loadmap.Count - 1].outMapVec;
        beginMap = (GameObject)GameObject.Instantiate(endMap, new Vector3(nowVec.x * 130, 0, nowVec.y * 130), Quaternion.Euler(0, 0, 0));
        mapItem = beginMap.GetComponent<Map>();
        // The end piece is rotated to face the incoming road: an exit of x=1 gives 270, x=-1 gives
        // 90, y=1 gives 180 and y=-1 gives 0 degrees about Y. For example, an exit of (0, 1)
        // rotates it by 180 degrees.
        if (loadmap[loadmap.Count - 1].outMapVec.x == 1)
        {
            mapItem.transform.localEulerAngles = new Vector3(0, 270, 0);
        }
        if (loadmap[loadmap.Count - 1].outMapVec.x == -1)
        {
            mapItem.transform.localEulerAngles = new Vector3(0, 90, 0);
        }
        if (loadmap[loadmap.Count - 1].outMapVec.y == 1)
        {
            mapItem.transform.localEulerAngles = new Vector3(0, 180, 0);
        }
        if (loadmap[loadmap.Count - 1].outMapVec.y == -1)
        {
            mapItem.transform.localEulerAngles = new Vector3(0, 0, 0);
        }
        loadmap.Add(mapItem);
        mapItem.transform.parent = this.transform;
        endMapPosition = mapItem.transform.position;
        endMapAngle = mapItem.transform.eulerAngles;

        // Allows 13 per recorded tile; for example, 12 tiles give a BestTime of 156.
        BestTime = mapsName.Count*13;
    }
    void Clear()
    {
        // Resets the grid cursor and tile counter and destroys spawned tiles. It also empties
        // every recorded list, so CreatLevel has nothing to rebuild until CrearWorld fills them
        // again.
        nowIndex = 0;
        nowVec = Vector2.zero;
        for (int i = 0; i < loadmap.Count; i++)
        {
            if (loadmap[i] != null)
                DestroyImmediate(loadmap[i].gameObject);
        }
        mapIndex.Clear();
        loadmap.Clear();
        mapsName.Clear();
        mapsPosition.Clear();
        mapsAnlge.Clear();
    }
    void CreatOne()
    {
        int i = UnityEngine.Random.Range(0, maps.Length);

        // A prefab with several difficulty flags uses one from each quota. If a later flag's quota
        // is spent, the method returns after the earlier counts were already lowered.
        if (maps[i].GetComponent<Map>().easy)
        {
            if (easyCountSave > 0)
            {
                easyCountSave--;
            }
            else
            {
                return;
            }
        }

        if (maps[i].GetComponent<Map>().medium)
        {
            if (mediumCountSave > 0)
            {
                mediumCountSave--;
            }
            else
            {
                return;
            }
        }
        if (maps[i].GetComponent<Map>().hard)
        {
            if (hardCountSave > 0)
            {
                hardCountSave--;
            }
            else
            {
                return;
            }
        }

        Vector2 lastOutVec;
        // The first tile has no predecessor, so it is treated as entered while heading +y (world
        // +z).
        if (nowIndex == 0)
        {
            //this first map  
            lastOutVec = new Vector2(0f, 1f);
        }
        else
        {
            lastOutVec = loadmap[loadmap.Count - 1].outMapVec;
        }

        // The grid cursor advances one cell, and the world position is that cell times 130; for
        // example, cell (1, 2) becomes (130, 0, 260).
        nowVec += lastOutVec;

        GameObject beginMap = (GameObject)GameObject.Instantiate(maps[i], new Vector3(nowVec.x * 130, 0, nowVec.y * 130), Quaternion.Euler(0, 0, 0));
        Map mapItem = beginMap.GetComponent<Map>();
        // The name is reset to the prefab name so that CreatLevel can match it against maps.
        mapItem.gameObject.name = maps[i].name;

        // The tile gets its entry direction here; the next CreatOne call reads this tile's
        // outMapVec to chain the following tile.
        mapItem.ChooseRotateRandom(lastOutVec);
        mapItem.transform.parent = this.transform;
        loadmap.Add(mapItem);
        mapIndex.Add(nowVec);

        mapsName.Add(mapItem.gameObject.name);
        mapsPosition.Add(mapItem.transform.position);
        mapsAnlge.Add(mapItem.transform.eulerAngles);

        nowIndex++;
    }

    #region
    public List<Vector2> mapIndex = new List<Vector2>();
    public List<Map> loadmap = new List<Map>();
    public Vector2 nowVec = Vector2.zero;
    public int roadNumber = 10;
    #endregion
}
