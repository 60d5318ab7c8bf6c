/*
 * Keeps a UI minimap in step with world objects each frame. Each registered point's icon is placed
 * from its world X and Z position times scale plus centeroffset, and turned against the object's Y
 * rotation. Points and fixed map tiles are registered by creating an Image child under the map
 * rect, but only points go into the list that Update walks. Always-show icons are clamped to a
 * rectangle from four limit transforms, or to a circle of radius range around center. Clicking
 * tweens the minimap to full screen and may stop time, and closing tweens it back to the layout
 * captured in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using DG.Tweening;
public class MiniMap : MonoBehaviour,IPointerDownHandler
{
    public List<MiniMapPoint> points;
    /// <summary>
    /// Order matters: [0] is the top edge, [1] the bottom, [2] the left and [3] the right for
    /// clamping.
    /// </summary>
    public Transform[] limits;
    public RectTransform map;
    public float scale = 1;
    public float range = 1;
    public RectTransform center;
    public ScrollRect drager;
    public Vector2 centeroffset;
    public bool followPlayer;
    public bool isAngleFollowPlayer;
    public bool setTimeScale;
    public static MiniMap single;
    public bool useRange;
    public Button closeButton;
    private Vector2 oldPos;
    private Vector2 oldSize;
    private bool isOpen;
    private RectTransform rectTransform;
    public GameObject closePanel;
    public GameObject openButton;
    void Awake ()
    {
        rectTransform = GetComponent<RectTransform>();
        // Holds the last MiniMap to run Awake.
        single = this;
        // Records the docked layout so CloseBigMap can tween back to it.
        oldPos = GetComponent<RectTransform>().anchoredPosition;
        oldSize = GetComponent<RectTransform>().sizeDelta;

    }
    void Start()
    {
        // Half the vertical distance between the top and bottom limits, used as the clamp radius
        // when useRange is set: top at y=300 and bottom at y=100 gives 150.
        range = (limits[0].transform.position.y - limits[1].transform.position.y) / 2;
    }

    // Update is called once per frame
    void Update () {
        FreashPoints();
    }
    [ContextMenu("Open")]
    public void OpenBigMap()
    {
        closePanel.SetActive(true);
        openButton.SetActive(false);
        isAngleFollowPlayer = false;
        drager.enabled = true;
        isOpen = true;
        // Grows over 0.5 s of real time to the whole screen, so it also opens with time stopped.
        rectTransform.DOSizeDelta(new Vector2(Screen.width, Screen.height), 0.5f, false).SetUpdate(true).OnComplete(OpenOver);
        rectTransform.DOAnchorPos(Vector2.zero, 0.5f, false).SetUpdate(true);
        // The player's icon stops dragging the map, and the enabled ScrollRect lets the user pan
        // instead.
        followPlayer = false;
        if (setTimeScale)
        {
            // Only set to zero when setTimeScale is on, while CloseBigMap sets it to 1 in every
            // case.
            TimeManager.scale = 0;
        }
    }
    void OpenOver()
    {
        closeButton.gameObject.SetActive(true);
    }
    [ContextMenu("Close")]
    public void CloseBigMap()
    {
        closePanel.SetActive(false);
        openButton.SetActive(true);
        isAngleFollowPlayer = true;
        drager.enabled = false;
        isOpen = false;
        GetComponent<RectTransform>().DOSizeDelta(oldSize, 0.5f, false);
        GetComponent<RectTransform>().DOAnchorPos(oldPos, 0.5f, false);
        // Resets the pan and rotation at once, and the next frame's follow logic recentres on the
        // player.
        map.anchoredPosition = Vector2.zero;
        center.anchoredPosition = Vector2.zero;
        center.transform.eulerAngles = Vector3.zero;
        followPlayer = true;
        closeButton.gameObject.SetActive(false);
        TimeManager.scale = 1;
    }
    void FreashPoints()
    {
        for (int i = 0; i < points.Count; i++)
        {
            // World X becomes UI x and world Z becomes UI y: position (10, 0, -4) with scale 2 and
            // centeroffset (5, 5) gives (25, -3).
            positionSave.x = points[i].transform.position.x;
            positionSave.y = points[i].transform.position.z;
            points[i].inMiniMapUI.rectTransform.anchoredPosition = centeroffset + positionSave * scale;
            points[i].inMiniMapUI.transform.localEulerAngles = new Vector3(0, 0, -points[i].transform.eulerAngles.y);
            if (points[i].alwaysShow)
            {
                // Clamping uses the icon's transform position, so limits and center must share
                // that space.
                vec3Save = points[i].inMiniMapUI.transform.position;
                if (!useRange)
                {
                    if (vec3Save.y > limits[0].position.y)
                    {
                        vec3Save.y = limits[0].position.y;
                    }
                    if (vec3Save.y < limits[1].position.y)
                    {
                        vec3Save.y = limits[1].position.y;
                    }

                    if (vec3Save.x < limits[2].position.x)
                    {
                        vec3Save.x = limits[2].position.x;
                    }
                    if (vec3Save.x > limits[3].position.x)
                    {
                        vec3Save.x = limits[3].position.x;
                    }
                }
                else
                {
                    if (Vector3.Distance(vec3Save, center.position) > range)
                    {
                        // Pulls the icon back along the line from center onto the circle: an icon
                        // 200 away with range 150 ends 150 away in the same direction.
                        vec3Save = center.position + (vec3Save - center.position).normalized * range;
                    }
                    
                }
                points[i].inMiniMapUI.transform.position = vec3Save;


            }
            if (followPlayer && points[i].type == MiniMapPointType.mainPlayer)
            {
                // Offsetting the map by the negative of the player icon's position keeps the
                // player at the map's pivot.
                map.anchoredPosition = -points[i].inMiniMapUI.rectTransform.anchoredPosition;
            }
            if (isAngleFollowPlayer && points[i].type == MiniMapPointType.mainPlayer)
            {
                // Counter-rotating center by the player icon's angle keeps the player's heading
                // pointing up.
                center.localEulerAngles = -points[i].inMiniMapUI.transform.localEulerAngles;
            }
        }
    }
    public void RemovePoint (MiniMapPoint miniPoint)
    {
        for (int i = 0; i < points.Count; i++)
        {
            // AddPoint refuses duplicates, so at most one entry matches here.
            if(points[i] == miniPoint)
            {
                Destroy(points[i].inMiniMapUI.gameObject);
                points.RemoveAt(i);
            }
        }
    }
    /// <summary>
    /// Tiles never enter points, so their icon is placed once here and not updated.
    /// SetAsFirstSibling draws the tile beneath icons added later.
    /// </summary>
    public void AddMapKuai (MiniMapKuai miniMapKuai)
    {
        GameObject go = new GameObject();
        go.name = miniMapKuai.gameObject.name;
        miniMapKuai.inMiniMapUI = go.AddComponent<Image>();
        miniMapKuai.inMiniMapUI.sprite = miniMapKuai.mapSprite;
        go.transform.SetParent(map);
        miniMapKuai.inMiniMapUI.rectTransform.sizeDelta = new Vector2 (miniMapKuai.size,miniMapKuai.size);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = new Vector3(centeroffset.x + miniMapKuai.transform.position.x * scale, centeroffset.y + miniMapKuai.transform.position.z * scale, 0);
        go.transform.localEulerAngles = new Vector3(0, 0, -miniMapKuai.transform.eulerAngles.y);
        go.transform.SetAsFirstSibling();
        miniMapKuai.inMiniMapUI.color = miniMapKuai.uiColor;
    }
    public void AddPoint(MiniMapPoint miniPoint)
    {
        // Returns early on a duplicate, so each point gets a single icon.
        for (int i = 0; i < points.Count; i++)
        {
            if (points[i] == miniPoint)
            {
                return;
            }
        }
        // Position and rotation are left for FreashPoints to set on the next frame.
        GameObject go = new GameObject();
        go.name = miniPoint.gameObject.name;
        miniPoint.inMiniMapUI = go.AddComponent<Image>();
        miniPoint.inMiniMapUI.sprite = miniPoint.pointSptite;
        go.transform.SetParent(map);
        miniPoint.inMiniMapUI.rectTransform.sizeDelta = new Vector2(miniPoint.width, miniPoint.height);
        go.transform.localScale = Vector3.one;
        miniPoint.inMiniMapUI.color = miniPoint.uiColor;
        points.Add(miniPoint);
    }
    /// <summary>
    /// Static scratch values shared by all instances and overwritten on every use, so they carry
    /// nothing between calls.
    /// </summary>
    private static Vector2 positionSave = Vector2.zero;
    private static Vector3 vec3Save = Vector3.zero;
    private static float angleSave = 0;
    public void OnPointerDown(PointerEventData eventData)
    {
        // Clicks while the map is open are ignored, and closing goes through OnClose or
        // CloseBigMap.
        if (!isOpen)
        {
            OpenBigMap();
        }
    }
    public void OnClose ()
    {
        CloseBigMap();
    }
}
