/*
 * Fills one map preview card with a name, a title sprite and a picture; a locked map shows the
 * lock icon and its picture dimmed to half gray.
 */
using UnityEngine;
using UnityEngine.UI;
public class MapViewInfo : MonoBehaviour {
	public Text name;
	public Image view;
	public Image lockImage;
	public Image mapname;
	void Start () {
	
	}
	public void Show(Sprite image,string map ,bool lockmap=false ,Sprite nameimage = null)
	{
		mapname.GetComponent<Image>().sprite = nameimage;
		Debug.Log("ggg");
		name.text =map;
		view.sprite = image;
		if(lockmap)
		{
			lockImage.enabled =true;
			view.color = new Color(0.5f,0.5f,0.5f,1);
		}
		else
		{
			lockImage.enabled = false;
			view.color = Color.white;
		}
	}
}
