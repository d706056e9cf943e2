/*
 * Moves the object in a straight line to (finalx, finaly) over time seconds, then jumps it to
 * (initialx, initialy) and repeats forever. Only the first pass starts from where the object was
 * placed.
 */
using UnityEngine;

public class CloudEffect : MonoBehaviour {
	public float finalx;
	public float finaly;

	public float initialx;
	public float initialy;

	public float time;
	private bool twist;

	private float newPOsx;
	private float newPOsy;
	// Use this for initialization
	void Start () {
		moveLeft();
	}

	void moveLeft(){
		// When the tween finishes, iTween calls reposition on this object, which starts the next
		// pass.
		iTween.MoveTo(gameObject, iTween.Hash("x",finalx,
		                                      "y",finaly,
		                                      "time",time,
		                                      "easeType", iTween.EaseType.linear,
		                                      "onComplete", "reposition",
		                                      "onCompleteTarget", gameObject));
	}

	void reposition(){
		// The Vector2 becomes a Vector3 with z set to zero.
		gameObject.transform.position = new Vector2(initialx, initialy);
		moveLeft();
	}
	// Update is called once per frame
	void Update () {
	}

}
