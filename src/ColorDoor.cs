/*
 * Makes this renderer's material cycle endlessly through half-brightness red, green and yellow,
 * with each change tweened linearly over 0.3 seconds.
 */
using UnityEngine;
using DG.Tweening;

public class ColorDoor : MonoBehaviour {
    Material mat;

	// Use this for initialization
	void Start () {
        mat = GetComponent<Renderer>().material;
        Sequence mySequence = DOTween.Sequence();
        mySequence.Append(mat.DOColor(Color.red*0.5f,0.3f));
        mySequence.Append(mat.DOColor(Color.green * 0.5f, 0.3f));
        mySequence.Append(mat.DOColor(Color.yellow * 0.5f, 0.3f));
        mySequence.SetLoops(-1).SetEase(Ease.Linear);
        
    }
}
