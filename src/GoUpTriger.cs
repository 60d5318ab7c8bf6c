using System.Collections;
using UnityEngine;
using DG.Tweening;
using DarkTonic.MasterAudio;
using UnityEngine.UI;
using GameSystem.GameDataSystem;
using Common;
using JsonData;
using Helper;
using pelbeLix;

public class GoUpTriger : MonoBehaviour {
    public GameObject car;
    public bool havePeople = false;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// V fades then gets into the car when someone is in the trigger, C fades then gets out;
		// the fade calls the named method on this object.
		if (Input.GetKeyDown(KeyCode.V) && havePeople)
		{
			FadeEffect.DoFade(1f,this.gameObject,"DoRide",0f);
            MasterAudio.PlaySound("Ride");
        }

		if (Input.GetKeyDown(KeyCode.C))
		{
			FadeEffect.DoFade(1f,this.gameObject,"DoUnRide",0f);
            MasterAudio.PlaySound("Ride");
        }
	}



    void DoUnRide()
    {
       Hashtable ht=new Hashtable();   //保存数据
       ht.Add("RideCar",this);
       // The car stops taking input before the broadcast so listeners see it already unusable.
       car.GetComponent<VehicleController>().isCanUse = false;
        //使用消息中心派发广播
        NotificationCenter.DefaultCenter.PostNotification(this, "UnRideCar", ht);
    }

    void DoRide()
	{
         // The car takes input before the broadcast announces the ride.
         car.GetComponent<VehicleController>().isCanUse = true;
         Hashtable ht=new Hashtable();   //保存数据
         ht.Add("RideCar",this);
        //使用消息中心派发广播
        NotificationCenter.DefaultCenter.PostNotification(this, "RideCar", ht);
    }

    private void OnTriggerEnter(Collider other)
    {
       // Any collider counts; a second leaving clears the flag even if another is still inside.
       havePeople = true;
    }

    private void OnTriggerExit(Collider other)
    {
        havePeople = false;
    }
}
