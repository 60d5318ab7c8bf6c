/*
 * Keeps the animal's clips cycling: whenever nothing is playing, Update rolls 0 to 4 and
 * cross-fades to one of five clips.
 */
using UnityEngine;

public class CowContral : MonoBehaviour {

	private Animation animate;
	// Use this for initialization
	void Start () {
		animate = GetComponent<Animation>();
		// Once makes each clip stop at its end, so isPlaying turns false and the next roll can
		// happen.
		animate.wrapMode = WrapMode.Once;
	}
	
	// Update is called once per frame
	void Update () {
		if (!animate.isPlaying) {
			int RandomUse = UnityEngine.Random.Range(0, 5);
			print(RandomUse);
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
