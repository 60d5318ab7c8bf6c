using UnityEngine;

public class SheepContral : MonoBehaviour {

	private Animation animate;
	int laughCount;
	public bool isshowanimal;
	// Use this for initialization
	void Start () {
		animate = GetComponent<Animation>();
		animate.wrapMode = WrapMode.Once;
	}
	
	// Update is called once per frame
	void Update () {
		// laughCount limits the delayed completion sound to a single play.
		if (CarParkGameRule.single.iscommplete && laughCount==0)
		{
			Invoke("laogh",0.5f);
			laughCount++;
		}
		// With isshowanimal set, idling waits for comeEnd.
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


	public void laogh()
	{
		MasterAudio.PlaySound("sheep2");
	}

	public void randomlaugh(){

		if (!animate.isPlaying) {
			int RandomUse = UnityEngine.Random.Range(0, 5);
			int RandomUse2 = UnityEngine.Random.Range(0, 5);
			// The random call uses sheep1, while completion uses sheep2.
			if (RandomUse2==2)
			{
				MasterAudio.PlaySound("sheep1");
			}
			print(RandomUse);
			// Rolls of 2 to 4 match no case and are rolled again next frame.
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
