/*
 * Greys out this button when the interstitial flag is off; while it is on, releasing the button
 * resets TimeManager.scale to 1 and opens the Shop scene.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RemoveAdButton : MonoBehaviour,IPointerUpHandler {

	void Start () {
        if (!ZallalinSDK.Instance().isAdmobInterstitialOpen)
        {
            GetComponent<UnityEngine.UI.Image>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
        }
    }
	
    public void OnPointerUp(PointerEventData eventData)
    {
        if (ZallalinSDK.Instance().isAdmobInterstitialOpen)
        {
            // Restores the time scale before leaving, since the Shop scene is loaded from here.
            TimeManager.scale = 1;
            Debug.Log("RemoveAdButton Point up Time Scale " + TimeManager.scale);
            ChangeScene.StartChange("Shop", 2f);
        }
    }
}
