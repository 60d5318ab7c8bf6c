using UnityEngine;
using DG.Tweening;

/// <summary>
/// Short shakes on a map button: of its tip, of its watch-ad button, or of the button itself.
/// </summary>
public class UnlockAnimate : MonoBehaviour
{
    public Transform tip;
    public Transform watchAD;
    public float strength = 1.2f;
    public float time = 0.1f;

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
        Vector3 scale = target.localScale;
        DOTween.Sequence().Append(target.DOScale(scale * strength, time)).Append(target.DOScale(scale, time));
    }
}
