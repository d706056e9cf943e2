/*
 * Makes the object's tk2d sprite blink forever, switching between fully transparent and opaque and
 * holding each state for a random time.
 */
using UnityEngine;
using System.Collections;

public class BlinkEffect : MonoBehaviour {

	private float time;
	// Use this for initialization
	void Start () {
		StartCoroutine(blinkEffect());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator blinkEffect(){
		gameObject.GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
		// Random.Range with floats gives a delay from 0 up to 1 second.
		time=Random.Range(0.0f,1.0f);
		yield return new WaitForSeconds(time);
		gameObject.GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
		time=Random.Range(0.0f,1.0f);

		yield return new WaitForSeconds(time);
		// Starting a fresh coroutine instead of looping means each cycle draws new random delays.
		StartCoroutine(blinkEffect());

	}

}
