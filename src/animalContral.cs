/*
 * Plays cow2 half a second after CarParkGameRule.single.iscommplete first turns true. Whenever no
 * clip is playing, it starts a random one, except that with isshowanimal set it waits for comeEnd.
 */
using UnityEngine;

public class animalContral : MonoBehaviour {

	private Animation animate;
	int laughCount;
	public bool isshowanimal;
	// Use this for initialization
	void Start () {
		animate = GetComponent<Animation>();
		animate.wrapMode = WrapMode.Once;
	}

	public void laogh(){
		MasterAudio.PlaySound("cow2");
	}
	
	// Update is called once per frame
	void Update () {
		// laughCount limits the delayed completion sound to a single play.
		if (CarParkGameRule.single.iscommplete && laughCount==0)
		{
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
			// A second, independent roll adds a sound. A 2 plays cow2 and a 3 plays cow3, so a
			// sound goes with two in five clip changes.
			if (RandomUse2==2)
			{
				MasterAudio.PlaySound("cow2");
			}
			if (RandomUse2==3)
			{
				MasterAudio.PlaySound("cow3");
			}
			print(RandomUse);
			// Every roll from 0 to 4 has a case, so each time this branch runs a new clip starts.
			switch (RandomUse) {
			case 0:
				animate.CrossFade("idle1");
				break;
			case 1:
				animate.CrossFade("idle2");
				break;
			case 2:
				animate.CrossFade("idle3");
				break;
			case 3:
				animate.CrossFade("pawL");
				break;
			case 4:
				animate.CrossFade("pawR");
				break;
			}
			
		}
	}
}
