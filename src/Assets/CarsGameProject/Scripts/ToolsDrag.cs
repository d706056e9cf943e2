/*
 * Drag behaviour for the car-cleaning tools, chosen by the name of the GameObject it sits on:
 * DustShower, TyreBrush, Soap, Shower, Towel or Shiner. OnMouseDown stores the grab offset and
 * starts the tool's animation or particles. OnMouseDrag then moves the tool each frame. While the
 * tool is over its target area, it fades dirt or water sprites and pushes the BackLoading progress
 * bar to the right. OnMouseUp stops the sounds and effects. Completion is recorded as flags on the
 * shared GameManager.Instance, and each handler finally raises its matching event if anyone
 * subscribed.
 */
using UnityEngine ;
using System;

/// <summary>
/// Unity only sends OnMouseDown, OnMouseDrag and OnMouseUp to objects that have a collider, so the
/// box collider is what makes the tool grabbable.
/// </summary>
[RequireComponent( typeof( BoxCollider ) )]
public class ToolsDrag : MonoBehaviour {
    /// <summary>
    /// These events fire after the tool-specific handling in the same callback, so subscribers see
    /// the sprites and GameManager flags already updated for that frame.
    /// </summary>
    public event Action ActionDownEvent = null ;
    public event Action ActionMoveEvent = null ;
    public event Action ActionUpEvent   = null ;

    /// <summary>
    /// Nothing in this class assigns screenPoint, so its z stays 0 and every cursor conversion
    /// below uses a depth of 0 from the camera.
    /// </summary>
    private Vector3 screenPoint ;
    /// <summary>
    /// Holds the gap between the tool's position and the cursor's world point at press time.
    /// Dragging adds it back so the grabbed spot stays under the cursor: a tool at (1,2) pressed at
    /// (0.5,2) gives offset (0.5,0).
    /// </summary>
    private Vector3 offset ;

    void OnMouseDown()
    {
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint( new Vector3( Input.mousePosition.x, Input.mousePosition.y, screenPoint.z ) ) ;
        // The dust shower animates only while held; OnMouseUp stops it and rewinds it to its first
        // frame.
        if( gameObject.transform.name == "DustShower" )
         GameObject.Find("DustShower").GetComponent<tk2dSpriteAnimator>().Play();
        if( gameObject.transform.name == "Shower" )
        {
            GameObject.Find("ShowerParticle").particleSystem.Play();
            // The first shower press starts the clip for the chosen car, for example i_SelectedCar
            // 3 plays "anim_water_car_3". Later presses resume the clip that OnMouseUp paused, so
            // the water build-up continues across separate drags.
            if(!GameManager.Instance.b_WaterShowerFirst)
            {
                GameManager.Instance.b_WaterShowerFirst = true ;
                GameObject.Find("WaterOnCar").GetComponent<tk2dSpriteAnimator>().Play("anim_water_car_"+ GameManager.Instance.i_SelectedCar) ;
            }
            else
            {
                GameObject.Find("WaterOnCar").GetComponent<tk2dSpriteAnimator>().Resume() ;
            }
        }
        if( gameObject.transform.name == "Shiner" )
        GameObject.Find("StarShiner").particleSystem.Play();

        if (ActionDownEvent != null)
        {
            ActionDownEvent.Invoke();
            return;
        }
    }

    /// <summary>
    /// Runs every frame while the button is held on this tool. Each tool branch applies its own
    /// movement limits, effects and progress steps.
    /// </summary>
    void OnMouseDrag()
    {
        Vector3 curScreenPoint           = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z) ;
        // The cursor's world point plus the press-time offset is where the tool would go; some
        // tools below only accept it inside a range.
        Vector3 curPosition              = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset ;

        if(gameObject.transform.name == "DustShower")
        {
            transform.position = curPosition ;
            if(!GameObject.Find("DustSound").audio.isPlaying)
            GameObject.Find("DustSound").audio.Play();
            // Each of the six world-space rectangles matches one dirt spot. While the spot's alpha
            // is above 0, every drag frame inside it lowers the dirt and hand alpha by 0.05 and
            // moves BackLoading right by 0.0391666. Starting from alpha 1, that is about 20
            // frames, or about 0.78 per spot and about 4.7 for all six. Once alpha is 0 or below,
            // the next frame inside the spot sets that spot's done flag instead.
            if(curPosition.x > -1.67026f && curPosition.x < -0.8205154f && curPosition.y  < 3.000581f && curPosition.y > 2.345569f)
            {
                if(GameObject.Find("DirtFirst").GetComponent<tk2dSprite>().color.a > 0.000f)
                {
                // Assigning a Vector2 moves only x forward and pins y to 2.562485 and z to 0. The
                // same bar update recurs throughout this method.
                GameObject.Find("BackLoading").transform.position = new Vector2(GameObject.Find("BackLoading").transform.position.x + 0.0391666f,2.562485f);
                GameObject.Find("ShowerDirtParticle").particleSystem.Play();
                 GameObject.Find("DirtFirst").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("DirtFirst").GetComponent<tk2dSprite>().color.a - 0.05f) ;
                 GameObject.Find("HandFirst").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("HandFirst").GetComponent<tk2dSprite>().color.a - 0.05f) ;
                }
                else
                {
                     if(!GameManager.Instance.b_OneDirtDone)
                        GameManager.Instance.b_OneDirtDone = true;
                }
            }
            // This rectangle overlaps the fourth one around x 0.20 to 0.29 and y 2.42 to 2.55. A
            // drag there cleans both spots in the same frame and advances the bar twice.
            if(curPosition.x > -0.1721835f && curPosition.x < 0.2926398f && curPosition.y  < 2.899287f && curPosition.y > 2.415872f)
            {
                if(GameObject.Find("DirtSecond").GetComponent<tk2dSprite>().color.a > 0.000f)
                {
                    GameObject.Find("BackLoading").transform.position = new Vector2(GameObject.Find("BackLoading").transform.position.x + 0.0391666f,2.562485f);
                    GameObject.Find("ShowerDirtParticle").particleSystem.Play();
                    GameObject.Find("DirtSecond").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("DirtSecond").GetComponent<tk2dSprite>().color.a - 0.05f) ;
                    GameObject.Find("HandSecond").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("HandSecond").GetComponent<tk2dSprite>().color.a - 0.05f) ;
                }
                else
                {
                     if(!GameManager.Instance.b_TwoDirtDone)
                        GameManager.Instance.b_TwoDirtDone = true;
                }
            }
            if(curPosition.x > 0.9991702f && curPosition.x < 1.426807f && curPosition.y  < 2.78773f && curPosition.y > 2.229943f)
            {
                if(GameObject.Find("DirtThird").GetComponent<tk2dSprite>().color.a > 0.000f)
                {
                GameObject.Find("BackLoading").transform.position = new Vector2(GameObject.Find("BackLoading").transform.position.x + 0.0391666f,2.562485f);
                 GameObject.Find("ShowerDirtParticle").particleSystem.Play();
                 GameObject.Find("DirtThird").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("DirtThird").GetComponent<tk2dSprite>().color.a - 0.05f) ;
                 GameObject.Find("HandThird").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("HandThird").GetComponent<tk2dSprite>().color.a - 0.05f) ;
                }
                 else
                {
                     if(!GameManager.Instance.b_ThreeDirtDone)
                        GameManager.Instance.b_ThreeDirtDone = true;
                }
            }
             if(curPosition.x > 0.1996739f && curPosition.x < 0.9062052f && curPosition.y  < 2.546021f && curPosition.y > 2.006827f)
            {
                if(GameObject.Find("DirtFourth").GetComponent<tk2dSprite>().color.a > 0.000f)
                {
                GameObject.Find("BackLoading").transform.position = new Vector2(GameObject.Find("BackLoading").transform.position.x + 0.0391666f,2.562485f);
                 GameObject.Find("ShowerDirtParticle").particleSystem.Play();
                 GameObject.Find("DirtFourth").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("DirtFourth").GetComponent<tk2dSprite>().color.a - 0.05f) ;
                 GameObject.Find("HandFourth").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("HandFourth").GetComponent<tk2dSprite>().color.a - 0.05f) ;
                }
                else
                {
                     if(!GameManager.Instance.b_FourDirtDone)
                        GameManager.Instance.b_FourDirtDone = true;
                }
            }
             if(curPosition.x > 2.46801f && curPosition.x < 3.007204f && curPosition.y  < 2.955065f && curPosition.y > 2.564614f)
            {
                if(GameObject.Find("DirtFifth").GetComponent<tk2dSprite>().color.a > 0.000f)
                {
                GameObject.Find("BackLoading").transform.position = new Vector2(GameObject.Find("BackLoading").transform.position.x + 0.0391666f,2.562485f);
                 GameObject.Find("ShowerDirtParticle").particleSystem.Play();
                 GameObject.Find("DirtFifth").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("DirtFifth").GetComponent<tk2dSprite>().color.a - 0.05f) ;
                 GameObject.Find("HandFifth").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("HandFifth").GetComponent<tk2dSprite>().color.a - 0.05f) ;
                }
                else
                {
                     if(!GameManager.Instance.b_FiveDirtDone)
                        GameManager.Instance.b_FiveDirtDone = true;
                }
            }
             if(curPosition.x > 0.4204967f && curPosition.x < 1.464673f && curPosition.y  < 3.78566f && curPosition.y > 3.073722f)
            {
                if(GameObject.Find("DirtSixth").GetComponent<tk2dSprite>().color.a > 0.000f)
                {
                GameObject.Find("BackLoading").transform.position = new Vector2(GameObject.Find("BackLoading").transform.position.x + 0.0391666f,2.562485f);
                 GameObject.Find("ShowerDirtParticle").particleSystem.Play();
                 GameObject.Find("DirtSixth").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("DirtSixth").GetComponent<tk2dSprite>().color.a - 0.05f) ;
                 GameObject.Find("HandSixth").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("HandSixth").GetComponent<tk2dSprite>().color.a - 0.05f) ;
                }
                else
                {
                     if(!GameManager.Instance.b_SixDirtDone)
                        GameManager.Instance.b_SixDirtDone = true;
                }
            }
        }
        if(gameObject.transform.name == "TyreBrush")
        {
            if(!GameObject.Find("TyreBrushSound").audio.isPlaying)
            GameObject.Find("TyreBrushSound").audio.Play();
            gameObject.transform.position = curPosition ;
            // Tyre areas come from the dust sprites' world-space renderer bounds rather than fixed
            // numbers. Each frame inside lowers alpha by 0.005 and adds 0.01175 to the bar, so
            // about 200 frames from alpha 1 give 2.35 per tyre and 4.7 for both.
            if(curPosition.x > GameObject.Find("TyreBackDust").renderer.bounds.min.x)
            {
            if(curPosition.x < GameObject.Find("TyreBackDust").renderer.bounds.max.x)
            {
            if(curPosition.y > GameObject.Find("TyreBackDust").renderer.bounds.min.y)
            {
            if(curPosition.y < GameObject.Find("TyreBackDust").renderer.bounds.max.y)
                {
                    if(GameObject.Find("TyreBackDust").GetComponent<tk2dSprite>().color.a > 0.0f)
                    {
                    GameObject.Find("TyreDirtParticleBack").particleSystem.Play();
                     GameObject.Find("BackLoading").transform.position = new Vector2(GameObject.Find("BackLoading").transform.position.x + 0.01175f,2.562485f);
                     GameObject.Find("TyreBackDust").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("TyreBackDust").GetComponent<tk2dSprite>().color.a - 0.005f) ;
                    GameObject.Find("HandBack").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("HandBack").GetComponent<tk2dSprite>().color.a - 0.005f) ;
                    }
                    else
                    {
                        // The flag makes the particle stop and the completion mark happen once,
                        // even though every later frame over a clean tyre reaches this branch.
                        if(!GameManager.Instance.b_BackTyreDone)
                        {
                        GameObject.Find("TyreDirtParticleBack").particleSystem.Stop();
                        GameManager.Instance.b_BackTyreDone = true ;
                        }
                    }
                }
            }
            }
            }
            if(curPosition.x > GameObject.Find("TyreFrontDust").renderer.bounds.min.x)
            {
            if(curPosition.x < GameObject.Find("TyreFrontDust").renderer.bounds.max.x)
            {
            if(curPosition.y > GameObject.Find("TyreFrontDust").renderer.bounds.min.y)
            {
            if(curPosition.y < GameObject.Find("TyreFrontDust").renderer.bounds.max.y)
            {
                if(GameObject.Find("TyreFrontDust").GetComponent<tk2dSprite>().color.a > 0.0f)
                {
                GameObject.Find("BackLoading").transform.position = new Vector2(GameObject.Find("BackLoading").transform.position.x + 0.01175f,2.562485f);
                GameObject.Find("TyreDirtParticleFront").particleSystem.Play();
                 GameObject.Find("TyreFrontDust").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("TyreFrontDust").GetComponent<tk2dSprite>().color.a - 0.005f) ;
                    GameObject.Find("HandFront").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("HandFront").GetComponent<tk2dSprite>().color.a - 0.005f) ;
                }
                else
                {
                     if(!GameManager.Instance.b_FrontTyreDone)
                     {
                     GameObject.Find("TyreDirtParticleFront").particleSystem.Stop();
                     GameManager.Instance.b_FrontTyreDone = true ;
                     }
                }
            }
                }
            }
            }
        }
        if(gameObject.transform.name == "Soap")
        {
            if(!GameObject.Find("SoapSound").audio.isPlaying)
            GameObject.Find("SoapSound").audio.Play();
            gameObject.transform.position = curPosition ;
            // Soap works only inside this rectangle and only until b_SoapCompleted is set. After
            // that, dragging still moves the soap but leaves no more marks.
            if(curPosition.x > -2.809022f && curPosition.x < 2.807202f && curPosition.y  > -1.738385f && curPosition.y < 1.218830f && !GameManager.Instance.b_SoapCompleted)
            {
                // The first mark also sets v_LastPosition to the cursor. The distance check below
                // therefore sees 0 on this frame and does not place a second copy.
                if(!GameManager.Instance.b_SoapFirstPos)
                {
                    GameObject soapDown = (GameObject)Instantiate(GameObject.Find("SoapPrefab"),curPosition,Quaternion.identity);
                    iTween.ScaleTo(soapDown,iTween.Hash("scale",new Vector3(1.05f,1.05f,0),"easeType",iTween.EaseType.linear, "time",.5f,"loopType",iTween.LoopType.pingPong));
                    soapDown.transform.parent =  GameObject.Find("SoapObjects").transform ;
                    GameManager.Instance.b_SoapFirstPos = true;
                    GameManager.Instance.v_LastPosition = curPosition ;
                }
                // A new lather copy appears each time the cursor is more than 1 unit from the last
                // copy. For example, last at (0,0) and cursor at (0.8,0.7) gives a distance of
                // about 1.06, so a copy is placed.
                if(Vector3.Distance(GameManager.Instance.v_LastPosition,curPosition) > 1.000f)
                {
                    GameManager.Instance.v_LastPosition = curPosition ;
                    GameObject soapDown = (GameObject)Instantiate(GameObject.Find("SoapPrefab"),curPosition,Quaternion.identity);
                    iTween.ScaleTo(soapDown,iTween.Hash("scale",new Vector3(1.05f,1.05f,0),"easeType",iTween.EaseType.linear, "time",.5f,"loopType",iTween.LoopType.pingPong));
                    soapDown.transform.parent =  GameObject.Find("SoapObjects").transform ;
                    // Each new copy adds 0.07 to the bar while its x is at most 0. The first copy
                    // placed after x passes 0 sets b_SoapCompleted instead.
                    if(GameObject.Find("BackLoading").transform.position.x <= 0.0000f)
                    GameObject.Find("BackLoading").transform.position = new Vector2(GameObject.Find("BackLoading").transform.position.x + 0.07f,2.562485f);
                    else
                    GameManager.Instance.b_SoapCompleted = true ;

                }


            }
        }
        if(gameObject.name == "Shower")
        {
        // The shower follows only the cursor's x within this range and keeps its own y. Outside
        // the range it stays where it was.
        if(curPosition.x > -3.526644f && curPosition.x < 3.450091f)
                {
            if(!GameObject.Find("ShowerSound").audio.isPlaying)
            GameObject.Find("ShowerSound").audio.Play();
            gameObject.transform.position = new Vector2(curPosition.x,gameObject.transform.position.y) ;
                    // Every drag frame in range adds 0.013 to the bar until its x passes 0, after
                    // which the finishing block runs once.
                    if(GameObject.Find("BackLoading").transform.position.x <= 0.0000f)
                    GameObject.Find("BackLoading").transform.position = new Vector2(GameObject.Find("BackLoading").transform.position.x + 0.013f,2.562485f);
                    else if (!GameManager.Instance.b_WaterShowerDone)
                    {
                        GameManager.Instance.b_WaterShowerDone = true ;
                        GameObject.Find("WaterOnCar").GetComponent<tk2dSpriteAnimator>().Stop();
                        // Destroy takes effect at the end of the frame. The rest of this call,
                        // including ActionMoveEvent, still runs, and later mouse callbacks no
                        // longer reach this component.
                        Destroy(gameObject.GetComponent<ToolsDrag>()) ;
                        GameObject.Find("ShowerParticle").particleSystem.Stop();
                    }
                }
        }
        if(gameObject.transform.name == "Towel")
        {
            // The towel moves only while the cursor is inside this rectangle. Otherwise it stays
            // at its last in-range position and does nothing.
            if(curPosition.x > -2.779258f && curPosition.x < 2.964541f  && curPosition.y  > -1.317574f && curPosition.y < 1.091116f)
                {
                gameObject.transform.position = curPosition ;
                if(!GameObject.Find("TowelSound").audio.isPlaying)
                    GameObject.Find("TowelSound").audio.Play();
                    // Each frame fades the water layer by 0.005 and adds 0.0235 to the bar, so
                    // from alpha 1 about 200 frames move the bar 4.7. Once the water is gone, the
                    // towel finishes and removes its own drag component.
                    if(GameObject.Find("WaterOnCar").GetComponent<tk2dSprite>().color.a > 0.000f)
                {
                    GameObject.Find("WaterOnCar").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("WaterOnCar").GetComponent<tk2dSprite>().color.a - 0.005f) ;
                GameObject.Find("BackLoading").transform.position = new Vector2(GameObject.Find("BackLoading").transform.position.x + 0.0235f,2.562485f);
                }
                else
                {
                    if(!GameManager.Instance.b_TowelCompleted)
                    {
                        GameManager.Instance.b_TowelCompleted = true ;
                        Destroy(gameObject.GetComponent<ToolsDrag>()) ;
                    }
                }
               }
        }
        if(gameObject.transform.name == "Shiner")
        {
        // The shiner follows the same bar-until-x-passes-0 rule as the shower. It is limited to
        // this rectangle instead of a horizontal band and moves on both axes.
        if(curPosition.x > -1.768814f && curPosition.x < 3.563242f && curPosition.y  > 1.188464f && curPosition.y < 3.494219f  )
                {
                gameObject.transform.position = curPosition ;
if(!GameObject.Find("ShinerSound").audio.isPlaying)
                    GameObject.Find("ShinerSound").audio.Play();
                      if(GameObject.Find("BackLoading").transform.position.x <= 0.0000f)
                    GameObject.Find("BackLoading").transform.position = new Vector2(GameObject.Find("BackLoading").transform.position.x + 0.013f,2.562485f);
                    else if(!GameManager.Instance.b_ShinerDone)
                        {
                             GameManager.Instance.b_ShinerDone = true ;
                        Destroy(gameObject.GetComponent<ToolsDrag>()) ;
                 GameObject.Find("StarShiner").particleSystem.Stop();
                        }
                }
        }


        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
            return ;
        }
    }

    /// <summary>
    /// Stops whatever loop sounds and particles the press or drag started for this tool, so nothing
    /// keeps playing after release.
    /// </summary>
    void OnMouseUp()
    {
        if( gameObject.transform.name == "DustShower" )
        {
        if(GameObject.Find("DustSound").audio.isPlaying)
        GameObject.Find("DustSound").audio.Stop();
            GameObject.Find("ShowerDirtParticle").particleSystem.Stop();
        }
        if( gameObject.transform.name == "TyreBrush" )
        {
            if(GameObject.Find("TyreBrushSound").audio.isPlaying)
            GameObject.Find("TyreBrushSound").audio.Stop();
            GameObject.Find("TyreDirtParticleBack").particleSystem.Stop();
         GameObject.Find("TyreDirtParticleFront").particleSystem.Stop();
        }
        if( gameObject.transform.name == "Shower" )
        {
            if(GameObject.Find("ShowerSound").audio.isPlaying)
            GameObject.Find("ShowerSound").audio.Stop();
        GameObject.Find("ShowerParticle").particleSystem.Stop();
        // Pausing rather than stopping lets the next shower press resume the water clip at the
        // same frame.
        GameObject.Find("WaterOnCar").GetComponent<tk2dSpriteAnimator>().Pause();
        }
        if( gameObject.transform.name == "Towel" )
        {
        if(GameObject.Find("TowelSound").audio.isPlaying)
        GameObject.Find("TowelSound").audio.Stop();
        }
        if(gameObject.transform.name == "DustShower")
        {
         GameObject.Find("DustShower").GetComponent<tk2dSpriteAnimator>().Stop();
         // Resets the dust shower to sprite "shower1_1" and frame 0 so it shows its resting image
         // between drags.
         GameObject.Find("DustShower").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("DustShower").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("shower1_1")) ;
         GameObject.Find("DustShower").GetComponent<tk2dSpriteAnimator>().SetFrame(0) ;
        }
        if( gameObject.transform.name == "Shiner" )
        {
            if(GameObject.Find("ShinerSound").audio.isPlaying)
            GameObject.Find("ShinerSound").audio.Stop();
        GameObject.Find("StarShiner").particleSystem.Stop();
        }
        if(gameObject.transform.name == "Soap")
        {
        if(GameObject.Find("SoapSound").audio.isPlaying)
        GameObject.Find("SoapSound").audio.Stop();
        }

        // The cursor is made visible on every release, whichever tool was held.
        Screen.showCursor = true;
        if (ActionUpEvent != null)
        {
            ActionUpEvent.Invoke();
            return;
        }
    }
}
