/*
 * Drives the animal from the shared CarParkGameRule.single state. A sound plays half a second
 * after iscommplete first turns true. Random clips start whenever none is playing, but if
 * isshowanimal is set they wait until comeEnd is true.
 */
using UnityEngine;

public class GoatContral : MonoBehaviour {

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
		MasterAudio.PlaySound("sheep2");
	}
	
	// Update is called once per frame
	void Update () {
		// laughCount stops the completion sound being scheduled again on later frames.
		if (CarParkGameRule.single.iscommplete && laughCount==0)
		{
			// Invoke finds the method by its name string, so renaming laogh stops this sound
			// without a compile error.
			Invoke("laogh",0.5f);
                laughCount++;
		}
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
			if (RandomUse2==2)
			{
				MasterAudio.PlaySound("sheep2");
			}
			print(RandomUse);
			// Range's upper bound is exclusive, so the roll is 0 to 4. A 4 matches no case and
			// starts nothing, so the next frame rolls again.
			switch (RandomUse) {
			case 0:
				animate.CrossFade("angry1");
				break;
			case 1:
				animate.CrossFade("angry2");
				break;
			case 2:
				animate.CrossFade("idleBreathe");
				break;
			case 3:
				animate.CrossFade("idleEat");
				break;

			}
			
		}
	}
}
