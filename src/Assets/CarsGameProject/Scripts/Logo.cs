/*
 * Plays the studio intro as a chain of steps. StartLogo scales "Kids" to full size with an elastic
 * ease, and each tween's oncomplete calls the next method on this object, which scales "Fun" and
 * then "Studio". After that the hat sprite animation plays. When the hat finishes, "MainMenu"
 * slides to the origin over one second and control passes to MainMenu.StartMenuObjects.
 */
using UnityEngine;

public class Logo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
    public void StartLogo()
    {
     iTween.ScaleTo(GameObject.Find("Kids"),iTween.Hash("x",1f,"y",1f,"time",.5f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","ScaleFun","oncompletetarget",this.gameObject)) ;
    }
        void ScaleFun()
    {
     iTween.ScaleTo(GameObject.Find("Fun"),iTween.Hash("x",1f,"y",1f,"time",.5f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","ScaleStudio","oncompletetarget",this.gameObject)) ;
    }
    void ScaleStudio()
    {
     iTween.ScaleTo(GameObject.Find("Studio"),iTween.Hash("x",1f,"y",1f,"time",.5f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","AnimHat","oncompletetarget",this.gameObject)) ;
    }
    void AnimHat()
    {
        GameObject.Find("HatAnim").GetComponent<tk2dSpriteAnimator>().Play();
        // The handler is assigned with "=", so it replaces any earlier one. Its delegate type is
        // why LoadNextObject takes an animator and a clip.
        GameObject.Find("HatAnim").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = LoadNextObject; 
    }
    void LoadNextObject(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip)
    {
     iTween.MoveTo(GameObject.Find("MainMenu"),iTween.Hash("position",new Vector3(0,0,0),"easeType",iTween.EaseType.linear,"time",1.0f,"oncomplete","StartMenu","oncompletetarget",this.gameObject)) ;
    }
        void StartMenu()
    {
     GameObject.Find("MainMenu").GetComponent<MainMenu>().StartMenuObjects();
    }
}
