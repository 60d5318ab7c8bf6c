using UnityEngine;
using UnityEngine.UI;

public enum MiniMapPointType
{
    normal,
    mainPlayer,
}

/// <summary>
/// An object shown on the scene's minimap, where there is one, as an icon; it adds itself in Start and goes with
/// its icon when destroyed.
/// </summary>
public class MiniMapPoint : MonoBehaviour
{
    public Color uiColor = Color.white;
    public Image inMiniMapUI;
    public bool alwaysShow;
    public MiniMapPointType type;
    public Sprite pointSptite;
    public float width = 20;
    public float height = 20;

    void Start()
    {
        if (MiniMap.single != null)
            MiniMap.single.AddPoint(this);
    }

    void OnDestroy()
    {
        if (MiniMap.single != null)
            MiniMap.single.RemovePoint(this);
    }
}
