using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An area drawn on the minimap beneath the icons; it adds itself in Start.
/// </summary>
public class MiniMapKuai : MonoBehaviour
{
    public Sprite mapSprite;
    public float size = 100;
    public Color uiColor = Color.white;
    public Image inMiniMapUI;

    void Start()
    {
        MiniMap.single.AddMapKuai(this);
    }
}
