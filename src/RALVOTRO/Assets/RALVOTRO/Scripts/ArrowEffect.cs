using UnityEngine;

public class ArrowEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.ScaleTo(gameObject, iTween.Hash("x",gameObject.transform.localScale.x-0.02f,
		                                       "loopType", iTween.LoopType.pingPong,
		                                       "speed", 0.1f,
		                                       "easeType", iTween.EaseType.linear));


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
