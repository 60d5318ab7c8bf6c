/*
 * Repositions two UI elements when no rewarded ad can be shown.
 */
using UnityEngine;

public class levelCompleteInnit : MonoBehaviour {
    public Transform toptext;
    public Transform topmoneytip;
    public GameObject text;
    public GameObject image;
	void Start () {
        if (!ZallalinSDK.Instance().IsRewardUnityVideoAdReady())
        {
            // With no ad ready, the text and image are moved 50 units left of the top text and
            // money tip, keeping their own y and z.
            text.transform.localPosition = new Vector3(toptext.localPosition.x - 50, text.transform.localPosition.y, text.transform.localPosition.z);
            image.transform.localPosition = new Vector3(topmoneytip.localPosition.x - 50, image.transform.localPosition.y, image.transform.localPosition.z);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
