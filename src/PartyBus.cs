/*
 * Applies a car entry's paint and wheel textures and its handling stats. This runs on Awake and
 * again whenever a "FreashPartyBusSurface" notification arrives.
 */
using UnityEngine;
using GameDataEditor;
public class PartyBus : MonoBehaviour {

    /// <summary>
    /// Setting a texture changes the material asset, so every renderer that shares it changes too.
    /// </summary>
    public Material body;
    public Material wheel;
    public string CarName="car1";
    public Transform lan;
	void Awake () {
        FreashPartyBusSurface();
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashPartyBusSurface");
    }
    public void FreashPartyBusSurface()
    {
        GDECarData data;
        Main.Sington().GetGameDate().TryGetCustom(CarName, out data);
        // A missing car entry leaves the materials and stats unchanged.
        if (data != null)
        {
            Texture tex = (Texture)Resources.Load("CarTex/" + data.nowpaint.resouce);
            body.SetTexture("_MainTex", tex);
            
            tex = (Texture)Resources.Load("CarTex/" + data.nowwheel.resouce);
            if(wheel!=null)
            wheel.SetTexture("_MainTex", tex);
            if (GetComponent<RCCCarControllerV2>() != null)
            {
                // Stats grow linearly with the upgrade level: handl 20, handlAdd 5 and nowLevel 2
                // give a steer angle of 30.
                GetComponent<RCCCarControllerV2>().steerAngle = data.handl + data.nowLevel * data.handlAdd;
                GetComponent<RCCCarControllerV2>().maxspeed = data.speed + data.nowLevel * data.speedAdd;
            }
        }
    }
}
