/*
 * Swaps a randomly chosen material into the renderers in targetRendererList, replacing whichever
 * material was applied last. nowUsedMaterial remembers that material so each swap can find the
 * slots to replace. Before the first swap, slots holding sourceMaterial are replaced instead.
 * GetRendererList fills the list from this object and all its children, inactive ones included.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomSkin : MonoBehaviour
{
    public Material sourceMaterial;
    public Material randomMaterial;

    public Material nowUsedMaterial;
    public List<Material> targetMaterialList=new List<Material>();
    public List<Renderer> targetRendererList = new List<Renderer>();
    public  void Start()
    {
        RandomSkip();
    }
    [ContextMenu("RandomSkip")]
    public  void RandomSkip()
    {
         // Random index: with 4 materials, Range(0, 400) gives 0 to 399, and 250 % 4 picks index
         // 2.
         randomMaterial = targetMaterialList[Random.Range(0, targetMaterialList.Count * 100) % targetMaterialList.Count];
        ReplaceWheelMaterial();
    }
    [ContextMenu("ReplaceWheelMaterial")]
    public  void ReplaceWheelMaterial()
    {
        for (int i = 0; i < targetRendererList.Count; i++)
        {
            if (targetRendererList[i] != null)
            {
                Material[] targetMaterials = targetRendererList[i].sharedMaterials;
                if (nowUsedMaterial==null)
                {
                    ReplaceMaterialArray(ref targetMaterials, sourceMaterial, randomMaterial);
                }
                else
                {
                    ReplaceMaterialArray(ref targetMaterials, nowUsedMaterial, randomMaterial);
                }
                // sharedMaterials hands back an array, so the edited array must be assigned back
                // for the renderer to change.
                targetRendererList[i].sharedMaterials = targetMaterials;
            }
        }
        nowUsedMaterial = randomMaterial;
    }
    [ContextMenu("GetRendererList")]
    public void GetRendererList()
    {
        targetRendererList.Clear();
        targetRendererList.AddRange(gameObject.GetComponentsInChildren<Renderer>(true));
    }
    public static void ReplaceMaterialArray(ref Material[] current, Material old, Material targetNew)
    {
        for (int i = 0; i < current.Length; i++)
        {
            // Compares by reference and replaces every slot that holds old, not only the first.
            if (old == current[i])
            {
                current[i] = targetNew;
            }
        }
    }
}
