/*
 * Fades a full-screen texture in, loads a scene while the screen is covered, then fades back out
 * and destroys itself. StartChange spawns the "changer" prefab, keeps it across the load and sets
 * the target scene. Update moves nowalpha on real time, and OnGUI paints the texture at that
 * alpha.
 */
using UnityEngine;

public class ChangeScene : MonoBehaviour {

	public static string lastSceneName="";
	public Texture image;
	public float nowalpha=0;
	double lastTime=0;
	public float addtime=5;
	public bool isOut=true;
	public string loadName=string.Empty;

	// Use this for initialization
	void   Start () {
		lastTime= Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void   Update ()
	{
		// Real time is used so the fade still runs when Time.timeScale is 0. With addtime 2, a
		// full fade takes 0.5 s.
		float deltaTime=Time.realtimeSinceStartup-(float)lastTime;
		if(isOut)
		{
			nowalpha+=deltaTime*addtime;
			if(nowalpha>=1)
			{
				nowalpha=1;
				isOut=false;
				lastSceneName=Application.loadedLevelName;
				DG.Tweening.DOTween.Clear();
				Application.LoadLevel(loadName);
			}
		}
		else
		{
			nowalpha-=deltaTime*addtime;
			if(nowalpha<=0)
			{
				Destroy(this.gameObject);
			}
		}
		lastTime= Time.realtimeSinceStartup;
	}
	public void  OnGUI()
	{
		GUI.depth = 0;
		Color color = GUI.color;
		GUI.color = new Color(1, 1, 1, nowalpha);
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),image);
		GUI.color = color;
	}
	public static void StartChange(string scenename,float caddtime=2)
	{
		// The lookup by name blocks a second change while one is running. The name is set below
		// because instantiated copies get a "(Clone)" suffix.
		if(GameObject.Find("changer")==null)
		{
			GameObject go=(GameObject)MonoBehaviour.Instantiate(Resources.Load("changer"));
			MonoBehaviour.DontDestroyOnLoad(go);
			go.GetComponent<ChangeScene>().addtime=caddtime;
			go.GetComponent<ChangeScene>().loadName=scenename;
			go.name="changer";
		}
	}
}
