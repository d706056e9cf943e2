/*
 * Pulses the object when it starts: its x and y scale grow by 0.05 over half a second, then shrink
 * back, looping without end.
 */
using UnityEngine;

public class ScaleBtnEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.ScaleTo(gameObject, iTween.Hash("x",gameObject.transform.localScale.x+0.05f,
		                                       "y",gameObject.transform.localScale.y+0.05f,
		                                       "loopType", iTween.LoopType.pingPong,
		                                       "time", 0.5f,
		                                       "easeType", iTween.EaseType.linear));
	}
}
