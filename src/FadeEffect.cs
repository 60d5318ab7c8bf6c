/*
 * Runs screen fades on an Image from the FadeCanvas prefab, tweened with DOTween on unscaled time.
 * Each static entry point creates the canvas only while single is null, so only one fade runs at a
 * time. A fade goes to opaque, then either messages a target or loads a scene, waits keeptime,
 * fades back to clear and destroys itself. LastSceneName records the scene left by each scene
 * change so BackLastScene can return to it.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class FadeEffect : MonoBehaviour {

	public Image fader;
	public GameObject mobj;
	public string mfun;
	public float ftime;
	public float keeptime;
	public static FadeEffect single;
	public string SceneName;
	public static string LastSceneName;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	private void FadeChangeSceneOver()
	{
		Application.LoadLevel(SceneName);
		// SetDelay holds the black screen for keeptime before it clears. The canvas survives the
		// load because the starting methods passed it to DontDestroyOnLoad.
		fader.DOFade(0,ftime).SetEase(Ease.Linear).SetUpdate(true).OnComplete(FadeOutOver).SetDelay(keeptime);
	}
	private void FadeOutOver()
	{
		Destroy(gameObject);
	}
	/// <summary>
	/// Messages the target, if any, then fades out and is destroyed, which clears single.
	/// </summary>
	private void FadeOver()
	{
		if (mobj != null) 
		{
			mobj.SendMessage (mfun);
		}
		fader.DOFade(0,ftime).SetEase(Ease.Linear).SetUpdate(true).OnComplete(FadeOutOver).SetDelay(keeptime);
	}
	public void StartFade()
	{
		// Alpha is reset to 0 so the fade always starts from clear, whatever colour the prefab
		// holds.
		fader.color=new Color(0,0,0,0);
		fader.DOFade(1,ftime).SetEase(Ease.Linear).SetUpdate(true).OnComplete(FadeOver);
	}
	public void StartFadeChangeScene()
	{
		fader.color=new Color(0,0,0,0);
		fader.DOFade(1,ftime).SetEase(Ease.Linear).SetUpdate(true).OnComplete(FadeChangeSceneOver);
	}
	public static void DoFade(float ftime,GameObject messobj=null,string messfun="",float keeptime=0)
	{
		if(single==null)
		{
			single = ((GameObject)MonoBehaviour.Instantiate(Resources.Load("FadeCanvas"))).GetComponent<FadeEffect>();
			single.ftime = ftime;
			single.keeptime = keeptime;
			single.mobj = messobj;
			single.mfun = messfun;
			single.StartFade();
		}
	}
	/// <summary>
	/// 返回上一个场景
	/// </summary>
	public static void BackLastScene(float ftime=0.5f,float keeptime=0.2f)
	{
		if(single==null)
		{
			single = ((GameObject)MonoBehaviour.Instantiate(Resources.Load("FadeCanvas"))).GetComponent<FadeEffect>();
			MonoBehaviour.DontDestroyOnLoad(single);
			single.ftime = ftime;
			single.keeptime = keeptime;
			// Target and record are swapped here. If the player arrived in B from A, this loads A
			// and records B, so repeated calls bounce between the two scenes.
			single.SceneName=LastSceneName;
			LastSceneName=Application.loadedLevelName;
			single.StartFadeChangeScene();
		}
	}
	public static void DoChangeScene(string sceneName="" ,float ftime=0.5f,float keeptime=0.2f)
	{
		if(single==null)
		{
			single = ((GameObject)MonoBehaviour.Instantiate(Resources.Load("FadeCanvas"))).GetComponent<FadeEffect>();
			MonoBehaviour.DontDestroyOnLoad(single);
			single.ftime = ftime;
			single.keeptime = keeptime;
			single.SceneName=sceneName;
			LastSceneName=Application.loadedLevelName;
			single.StartFadeChangeScene();
		}
	}
}
