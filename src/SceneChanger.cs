/*
 * Applies the current scene's look from game data on waking: textures on the shared road, cliff,
 * ground and bottom materials, and the directional light intensity. It then stores the scene's
 * item skin in the static index that other scripts read.
 */
using UnityEngine;
using GameDataEditor;
public class SceneChanger : MonoBehaviour {

	public Material road;
	public Material cliff,two;
	public Material ground;
	public Material bottom;
	public static int index =0;
	public static int loadIndex;
	void Awake()
	{
		loadIndex = 0;
		FreashScene();
		
		GDESceneDataData skinData;
		
		GameDataEditor.DictionaryExtensions.TryGetCustom(Main.Sington().GetGameDate(),Main.Sington().GetUserData().nowScene,out skinData);
		index =  skinData.itemSkin;
		
	}
	
	public void FreashScene()
	{
		GDESceneDataData data;
		GameDataEditor.DictionaryExtensions.TryGetCustom(Main.Sington().GetGameDate(),Main.Sington().GetUserData().nowScene,out data);
		road.SetTexture("_MainTex",Resources.Load(data.roadTexture) as Texture);
		cliff.SetTexture("_MainTex",Resources.Load(data.cliffTexture) as Texture);
		two.SetTexture("_MainTex",Resources.Load(data.twoTexture) as Texture);
		ground.SetTexture("_MainTex",Resources.Load(data.groundTexture) as Texture);
		bottom.SetTexture("_MainTex",Resources.Load(data.bottomTexture) as Texture);
		
		// The light is found by the exact object name Directional light.
		GameObject.Find("Directional light").GetComponent<Light>().intensity =data.light;
	}
}
