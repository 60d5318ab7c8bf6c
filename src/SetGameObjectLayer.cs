/*
 * Moves this object onto the layer named by targetlayerName through
 * ExtensityMethod.SetGameObjectLayer, passing true as the last argument. This runs once, in Awake
 * or in Start depending on initInAwake.
 */
using ExtensityMethodLibrary;
using UnityEngine;
using VSUIController;


public class SetGameObjectLayer : MonoBehaviour
{
    public string targetlayerName = "Ground";
    public bool initInAwake = true;

    public void Awake()
    {
        if (initInAwake)
        {
            SetToTargetLayer();
        }
    }
    public void Start()
    {
        if (!initInAwake)
        {
            SetToTargetLayer();
        }
    }

    [ContextMenu("SetToTargetLayer")]
    public void SetToTargetLayer()
    {
        ExtensityMethod.SetGameObjectLayer(gameObject, LayerMask.NameToLayer(targetlayerName), true);
    }
}
