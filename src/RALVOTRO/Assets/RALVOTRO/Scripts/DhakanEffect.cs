/*
 * On start, rotates the object to the z angle with an overshooting ease. After time seconds it
 * sends the message named postActionName to targetObject if both are set.
 */
using UnityEngine;
using System.Collections;

public class DhakanEffect : MonoBehaviour {
	public float angle;
	public float speed;
	public float time;
	public GameObject targetObject;
	public string postActionName;
	// Use this for initialization
	void Start () {
		iTween.RotateTo(gameObject, iTween.Hash("z",angle,
		                                        "speed", speed,
		                                        "time", time,
		                                        "easeType", iTween.EaseType.easeOutBack));
		StartCoroutine(postActionCall());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator postActionCall(){
		// Waits the same time value that was given to the tween.
		yield return new WaitForSeconds(time);
		// An empty name skips the message.
		if (targetObject && !postActionName.Equals(string.Empty)) {
			targetObject.SendMessage(postActionName);		
		}

	}
}
