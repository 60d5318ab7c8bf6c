using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// Shows or hides a UI part by tweening its scale between hideScale and showScale on real time, so it also works
/// while the game is paused. The static calls play every live UITween of that name.
/// </summary>
public class UITween : MonoBehaviour
{
    public string tweenName;
    public Vector3 showScale = Vector3.one;
    public Vector3 hideScale = Vector3.zero;
    public float duration = 0.3f;
    public bool isShow;
    private Tween tween;
    private static List<UITween> all = new List<UITween>();

    void Awake()
    {
        all.Add(this);
    }

    static List<UITween> Named(string name)
    {
        all.RemoveAll(t => t == null);
        return all.FindAll(t => t.tweenName == name);
    }

    public static void ShowTween(string name)
    {
        foreach (UITween t in Named(name)) t.Show();
    }

    public static void HideTween(string name)
    {
        foreach (UITween t in Named(name)) t.Hide();
    }

    public static void SetTweenTarget(string name)
    {
        foreach (UITween t in Named(name)) t.SetShow();
    }

    public static void SetTweenHide(string name)
    {
        foreach (UITween t in Named(name)) t.SetHide();
    }

    public void Show()
    {
        Play(true, showScale, false);
    }

    public void Hide()
    {
        Play(false, hideScale, false);
    }

    public void SetShow()
    {
        Play(true, showScale, true);
    }

    public void SetHide()
    {
        Play(false, hideScale, true);
    }

    void Play(bool show, Vector3 scale, bool atOnce)
    {
        isShow = show;
        if (tween != null) tween.Kill();
        tween = null;
        if (atOnce)
            transform.localScale = scale;
        else
            tween = transform.DOScale(scale, duration).SetUpdate(true);
    }
}
