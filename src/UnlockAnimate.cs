using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

/// <summary>
/// Short shakes on a map button: of its tip, of its watch-ad button, or of the button itself.
/// </summary>
public class UnlockAnimate : MonoBehaviour
{
    public Transform tip;
    public Transform watchAD;
    public float strength = 1.2f;
    public float time = 0.1f;
    private Dictionary<Transform, Vector3> restScales = new Dictionary<Transform, Vector3>();

    public void tipShake()
    {
        Shake(tip);
    }

    public void watchADShake()
    {
        Shake(watchAD);
    }

    public void shake()
    {
        Shake(transform);
    }

    void Shake(Transform target)
    {
        // A shake returns to the size the target had before its first shake, so overlapping shakes do not grow it.
        if (!restScales.ContainsKey(target))
            restScales[target] = target.localScale;
        Vector3 scale = restScales[target];
        DOTween.Sequence().Append(target.DOScale(scale * strength, time)).Append(target.DOScale(scale, time));
    }
}
