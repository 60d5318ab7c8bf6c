using UnityEngine;

public class PIGContral : MonoBehaviour {

	private Animation animate;
	int laughCount;
	public bool isshowanimal;
	// Use this for initialization
	void Start () {
		animate = GetComponent<Animation>();
		animate.wrapMode = WrapMode.Once;
	}

	public void laogh()
	{
		MasterAudio.PlaySound("pig2");
	}
	
	// Update is called once per frame
	void Update () {
		// laughCount makes the completion sound play once, half a second after completion.
		if (CarParkGameRule.single.iscommplete && laughCount==0)
		{
			Invoke("laogh",0.5f);
			laughCount++;
		}
		// Show animals only start moving once comeEnd is set.
		if (!isshowanimal)
		{
			randomlaugh();
		}else
		{
			if (CarParkGameRule.single.comeEnd)
			{
				randomlaugh();
			}
		}
	}

	public void randomlaugh(){

		if (!animate.isPlaying) {
			int RandomUse = UnityEngine.Random.Range(0, 5);
			int RandomUse2 = UnityEngine.Random.Range(0, 5);
			// About one pick in five also plays a call.
			if (RandomUse2==2)
			{
				MasterAudio.PlaySound("pig2");
			}
			print(RandomUse);
			// Rolls of 2 to 4 start no clip and are retried next frame.
			switch (RandomUse) {
			case 0:
				animate.CrossFade("idle1");
				break;
			case 1:
				animate.CrossFade("idle2");
				break;
			}
			
		}
	}
}
