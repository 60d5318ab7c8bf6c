using UnityEngine;
using UnityEngine.UI;

public class IsActiveSprite : MonoBehaviour {

    public Sprite activeSprite;
    public Sprite noactiveSprite;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void setActive()
    {
        // Needs an Image on this same GameObject; it is looked up on every call.
        GetComponent<Image>().sprite = activeSprite;
    }

    public void setNoActiveSprite()
    {
        GetComponent<Image>().sprite = noactiveSprite;
    }
}
