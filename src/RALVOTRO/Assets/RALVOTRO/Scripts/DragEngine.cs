/*
 * Lets a collider object follow the mouse and, keyed on the object's name, turns drags into
 * repair-scene steps. A press records the offset between pointer and object. Each drag frame moves
 * the object, stores decoration positions in GameManager, and checks whether a tool has reached
 * its target area. A hit sets a GameManager flag, snaps the tool, removes this component and calls
 * EngineScene. On release, unfinished tools return to their start spots, and each of the three
 * events fires after its handler's own work.
 */
using UnityEngine;
using System;
/// <summary>
/// Unity sends OnMouseDown, OnMouseDrag and OnMouseUp only to objects with a collider, so the box
/// collider is required, and removing it also ends dragging.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class DragEngine : MonoBehaviour
{
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;


	private Vector3 screenPoint;
	private Vector3 offset;
	
	private void OnMouseDown()
	{
		// The offset keeps the grab point under the cursor: with the object at (1,0) and the
		// pointer mapping to (0.8,0.1), offset is (0.2,-0.1), and it is added back on every drag
		// frame.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z));
		//Welding Ondown
		if(transform.name=="Welding"){
			// Starts the welding animation only if it isn't already running, so repeated presses
			// don't restart it.
			if(!gameObject.GetComponent<tk2dSpriteAnimator>().IsPlaying("anim_welding")){
				gameObject.GetComponent<tk2dSpriteAnimator>().Play();
			}
		}
		if(ActionDownEvent != null)
			ActionDownEvent();
	}
	

	private void OnMouseDrag()
	{
		Vector3 mousePoint = new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z);
		Vector3 currentPoint = Camera.main.ScreenToWorldPoint(mousePoint)+offset;

		// Wires may only move while the target point stays left of x 0.33; otherwise the wire
		// keeps its place this frame.
		if(transform.name=="WireBlue" || transform.name=="WireRed"){
			if(currentPoint.x<0.33f)
				transform.position = currentPoint;
		}else{//else normal  move other than wire
			transform.position = currentPoint;
		}

		if(transform.name=="Addons"){//For Addon
			transform.position = currentPoint;
			GameManager.Instance.f_AddonX=transform.position.x;
			GameManager.Instance.f_AddonY=transform.position.y;
		}
		if(transform.name=="Sticker"){//For Sticker
				transform.position = currentPoint;
			GameManager.Instance.f_StickerX=transform.position.x;
			GameManager.Instance.f_StickerY=transform.position.y;
		}
		if(transform.name=="Smiley"){//For Smiley
				transform.position = currentPoint;
			GameManager.Instance.f_SmileyX=transform.position.x;
			GameManager.Instance.f_SmileyY=transform.position.y;
		}
		//Welding OnDrag
		if(transform.name=="Welding"){
			// Inside this box, and before welding is done, each drag frame fades Crack by 0.005
			// alpha, which takes about 200 frames from full alpha before the step completes.
			if(currentPoint.x>-0.4822931f && currentPoint.y>-0.9523922f && currentPoint.x<0.7645009f && currentPoint.y<0.7302729f && !GameManager.Instance.b_IsWeldingDone){//Welding Key Box
				if(GameObject.Find("Crack").GetComponent<tk2dSprite>().color.a>0){
					GameObject.Find("Crack").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("Crack").GetComponent<tk2dSprite>().color.a-0.005f);
				}else{
					GameManager.Instance.b_IsWeldingDone=true;	
					// Destroy takes effect after this frame, so the remaining checks and
					// ActionMoveEvent still run once more.
					Destroy(gameObject.GetComponent<DragEngine>());
					GameObject.Find("EngineScene").GetComponent<EngineScene>().MoveWelderOut();
				}
			}
		}
		
		if(transform.name=="Drill"){//Drill
			// This tests the position already set above in this frame, so the tool counts as
			// arrived as soon as it is dragged into the rectangle.
			if(gameObject.transform.localPosition.x>-1.235532f){
				if(gameObject.transform.localPosition.x<-0.1779798f){
					if(gameObject.transform.localPosition.y<0.2651299f){
						if(gameObject.transform.localPosition.y>-0.8781693f && !GameManager.Instance.b_IsDrillDone){
							GameManager.Instance.b_IsDrillDone=true;	
							gameObject.transform.localPosition=new Vector2(-0.4f,-0.435141f);
							// Removing this component and the collider stops further dragging and
							// keeps OnMouseUp from sending the drill back to its start.
							Destroy(gameObject.GetComponent<DragEngine>());
							Destroy(gameObject.GetComponent<BoxCollider>());
							GameObject.Find("EngineScene").GetComponent<EngineScene>().StartDrill();
						}
					}
				}
			}
		}

		if(transform.name=="OilBottle"){//OilBottle
			if(gameObject.transform.localPosition.x>0.7377675f){
				if(gameObject.transform.localPosition.y>1.325938f){
					if(gameObject.transform.localPosition.x<2.165747f){
						if(gameObject.transform.localPosition.y<2.832563f && !GameManager.Instance.b_IsOilBottleDone){
							GameManager.Instance.b_IsOilBottleDone=true;	
							gameObject.transform.localPosition=new Vector2(1.064491f,2.600944f);
							Destroy(gameObject.GetComponent<DragEngine>());
							Destroy(gameObject.GetComponent<BoxCollider>());
							GameObject.Find("EngineScene").GetComponent<EngineScene>().RotateOilBottle();
						}
					}
				}
			}
		}

		if(transform.name=="WaterBottle"){//WaterBottle
			if(gameObject.transform.localPosition.x>-1.880379f){
				if(gameObject.transform.localPosition.y>-2.0055f){
					if(gameObject.transform.localPosition.x<-0.6233701f){
						if(gameObject.transform.localPosition.y<-0.3868122f && !GameManager.Instance.b_IsWaterDone){
							GameManager.Instance.b_IsWaterDone=true;	
							gameObject.transform.localPosition=new Vector2(-0.7306362f,-0.6779634f);
							Destroy(gameObject.GetComponent<DragEngine>());
							Destroy(gameObject.GetComponent<BoxCollider>());
							GameObject.Find("EngineScene").GetComponent<EngineScene>().StartWater();
						}
					}
				}
			}
		}

		// Wires have no done flag; hiding the object and removing its drag parts is what keeps
		// this from firing again.
		if(transform.name=="WireBlue"){//WireBlue
			if(gameObject.transform.localPosition.x>-2.565123f){
				if(gameObject.transform.localPosition.y>2.040499f){
					if(gameObject.transform.localPosition.x<-2.156334f){
						if(gameObject.transform.localPosition.y<2.411436f){
							gameObject.SetActive(false);
							Destroy(gameObject.GetComponent<DragEngine>());
							Destroy(gameObject.GetComponent<BoxCollider>());
							GameObject.Find("EngineScene").GetComponent<EngineScene>().ShowRedWire();
						}
					}
				}
			}
		}

		if(transform.name=="WireRed"){//WireRed
			if(gameObject.transform.localPosition.x>-1.777114f){
				if(gameObject.transform.localPosition.y>0.6779357f){
					if(gameObject.transform.localPosition.x<-1.389689f){
						if(gameObject.transform.localPosition.y<1.199185f){
							gameObject.SetActive(false);
							Destroy(gameObject.GetComponent<DragEngine>());
							Destroy(gameObject.GetComponent<BoxCollider>());
							GameObject.Find("EngineScene").GetComponent<EngineScene>().SetRedWire();
						}
					}
				}
			}
		}
		if(ActionMoveEvent != null)
			ActionMoveEvent();
	}
	
	private void OnMouseUp()
	{
		// Release returns each unfinished tool to its start spot, and the welder also has its
		// animation stopped and reset to the first frame.
		if(transform.name=="Welding"){
			if(gameObject.GetComponent<tk2dSpriteAnimator>().IsPlaying("anim_welding")){
				gameObject.GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
			}
			gameObject.transform.localPosition=new Vector2(2.71f,0.71f);
		}
		if(transform.name=="Drill"){
			gameObject.transform.localPosition=new Vector2(2.637395f,0.4794986f);
		}
		if(transform.name=="WaterBottle"){
			gameObject.transform.localPosition=new Vector2(3.05f,0.14f);
		}
		if(transform.name=="OilBottle"){
			gameObject.transform.localPosition=new Vector2(-2.100033f,0.14f);
		}

		if(transform.name=="WireBlue"){//WireBlue
			gameObject.transform.localPosition=new Vector2(-3.649363f,2.417442f);
		}
		
		if(transform.name=="WireRed"){//WireRed
			gameObject.transform.localPosition=new Vector2(-3.649363f,0.9339985f);
		}
		Screen.showCursor = true;
		if(ActionUpEvent != null)
			ActionUpEvent();
	}
	
}
