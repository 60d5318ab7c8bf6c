/*
 * Drives a loading screen. LoadScene stores the final target and fades to the loading scene.
 * There, Loading either starts an async load one second after Start, or counts keepTime down and
 * then fades into the target, filling the loading image with value.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Loading : MonoBehaviour {

	// Use this for initialization
	void Start () {
		TimeManager.scale=1;
		Debug.Log("Loading Time Scale "+TimeManager.scale);
		totleTime=keepTime;




		if(isAsync)
		{
			Invoke("StartLoadScene",1);
		}
	}
	private void StartLoadScene()
	{
		isStart=true;
		StartCoroutine(loadScene());
	}
	IEnumerator loadScene(){
		
		async = Application.LoadLevelAsync(loadName);
		yield return  async;
	}
	void OnGUI()
	{
	}
	// Update is called once per frame
	void Update () {
		if(isAsync)
		{
			
			if(isStart)
			{
				progress = (int) (async.progress * 100);
				value=async.progress;
			}
			
		}
		else
		{
			if(keepTime<=0)FadeEffect.DoChangeScene(loadName,0.5f,0.2f);
			else
			{
				keepTime-=Time.deltaTime;
				// With keepTime 2, after 0.5 s keepTime is 1.5 and value is 0.25. A keepTime of 0
				// never reaches this branch, so a totleTime of 0 is never divided by.
				value=1-keepTime/totleTime;
			}
		}
		
		loading.GetComponent<Image>().fillAmount=value;
	}
	#region static
	public static string loadName;
	private AsyncOperation async;
	private int progress=0;
	public float value=0;
	public bool isAsync=true;
	public float keepTime=0;
	private float totleTime=0;
	public GameObject loading;
	private bool isStart=false;
	public static void LoadScene(string sceneName,string loadingScene)
	{
		loadName = sceneName;
		ChangeScene.StartChange(loadingScene,2);
	}
	#endregion
}
