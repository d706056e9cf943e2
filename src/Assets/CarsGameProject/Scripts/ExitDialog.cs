/*
 * Handles exit-dialog buttons: No tweens the ExitDialog object elastically to x = -10 over one
 * second, and Yes quits the application.
 */
using UnityEngine;

public class ExitDialog : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
    void NoBtnUp()
    {
         iTween.MoveTo(GameObject.Find("ExitDialog"),iTween.Hash("position",new Vector3(-10.0f,0,0),"easeType",iTween.EaseType.easeInOutElastic,"time",1.0f,"oncomplete","ShowTitle","oncompletetarget",this.gameObject)) ;
    }
    void YesBtnUp()
    {
            Application.Quit() ;
    }

}
