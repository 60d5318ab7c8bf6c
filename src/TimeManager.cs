/*
 * Keeps one persistent TimeManager that owns Time.timeScale. Objects call FreezeTime to add
 * themselves to lockTimeFreezeItems. While that list is not empty, Update holds the time scale at
 * 0; once it empties, Update restores the value stored through scale. GetInstance and Awake
 * together ensure only one instance survives.
 */
using System.Collections.Generic;
using UnityEngine;

public class TimeManager : MonoBehaviour {
    private static TimeManager instance = null;
	
	protected static bool dontDestroyOnLoad = true;

	private bool initialised = false;
	private bool willDestroy = false;
	
	private static object instanceLock = new object ();
	
	private void Start () {
		
		preTimeScale = Time.timeScale ;
		
		this.gameObject.name = typeof(TimeManager).ToString();
	}
	
	private void Update () {
		// Destroy takes effect at the end of the frame, so a duplicate flagged in Awake must not
		// touch the time scale in the meantime.
		if(!willDestroy){
			if(lockTimeFreezeItems.Count > 0){
				Time.timeScale = 0;
			}else if(Time.timeScale != scale){
				Time.timeScale = scale;
				Debug.Log("Fix TimeSale :" + scale);
			}
		}
	}	
	
	private void AddLockTimeFreezeItem(GameObject item){
		
		// An object is listed only once however often it freezes, so a single UnFreezeTime
		// releases it.
		if(!lockTimeFreezeItems.Contains(item)){
			lockTimeFreezeItems.Add(item);
		}
	}
	
	
	
	
	private void RemoveLockTimeFreezeItem(GameObject item){
		lockTimeFreezeItems.Remove(item);
	}
	
	
	

	public float preTimeScale = 1.0f;
	
	
	public static float scale{
		get{
			if(GetInstance().lockTimeFreezeItems.Count > 0){
				return 0f;
			}else{
				return GetInstance().preTimeScale;
			}
		}
		set{
			GetInstance().preTimeScale = value;
			
			// With no locks held, the new value is left for Update to apply on its next frame.
			if(GetInstance().lockTimeFreezeItems.Count == 0){
				
			}else if(Time.timeScale != value){
				Time.timeScale = value;
			}
		}
	}
	
	
	
	
	
	public static void FreezeTime(GameObject item){
		GetInstance().AddLockTimeFreezeItem(item);
	}
	
	public static void UnFreezeTime(GameObject item){
		GetInstance().RemoveLockTimeFreezeItem(item);
	}
	
	
	[SerializeField]
	private List<GameObject> lockTimeFreezeItems = new List<GameObject>();
	
	
	
	
	
	public static TimeManager Instance{
		get{
			return GetInstance();
		}
	}
	
	public static TimeManager UnSafeInstance{
		get{
			return instance;
		}
	}
	
	protected bool WillBeDestroyed {
		get {
			return willDestroy;
		}
	}
	
	public static TimeManager GetInstance() {
		if (instance != null)
			return instance;

		lock (instanceLock) {
			TimeManager[] list = FindObjectsOfType<TimeManager>();
			if (list.Length > 0) {
				instance = list[0];
				for (int i=1; i<list.Length; i++)
					Destroy(list[i].gameObject);
			}

			if (instance == null) {
				string objectName = typeof(TimeManager).Name;

				GameObject gObject = new GameObject(objectName);

				// AddComponent runs Awake at once, which claims instance and calls Init. The
				// initialised check below then stops Init from running twice.
				instance = gObject.AddComponent<TimeManager>();

				if (instance != null && !instance.initialised) {
					instance.initialised = true;
					instance.Init();
				}
			}
		}
		return instance;
	}
	
    protected virtual void Awake () {
		if (instance != null && instance != this) {
			willDestroy = true;
			Destroy(this.gameObject);
			return;
		} else if (instance == null) {
			instance = this;
			if (!initialised) {
				initialised = true;
				Init();
			}
		}

		// The root object is kept so the manager and its lock list survive scene loads.
		if (dontDestroyOnLoad) {
			DontDestroyOnLoad(instance.transform.root.gameObject);
		}
	}

    protected virtual void Init() {

	}
}
