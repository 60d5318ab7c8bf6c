using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Yes/No dialog made from the InfoWindows prefab. Yes sends yesMethod to the target, No sends noMethod; either
/// closes the dialog. okOnly leaves the single Yes button.
/// </summary>
public class InfoWindowsCtrl : MonoBehaviour
{
    public Text info;
    public GameObject noButton;
    public GameObject target;
    public string yesMethod;
    public string noMethod;

    public static void AddInfo(GameObject target, string message, string yesMethod, bool okOnly = false, string noMethod = "")
    {
        InfoWindowsCtrl window = ((GameObject)Instantiate(Resources.Load("InfoWindows"))).GetComponent<InfoWindowsCtrl>();
        window.target = target;
        window.info.text = message;
        window.yesMethod = yesMethod;
        window.noMethod = noMethod;
        window.noButton.SetActive(!okOnly);
    }

    public void OnYes()
    {
        Close(yesMethod);
    }

    public void OnNo()
    {
        Close(noMethod);
    }

    void Close(string method)
    {
        Destroy(gameObject);
        if (target != null && !string.IsNullOrEmpty(method))
            target.SendMessage(method);
    }
}
