/*
 * Lets the player drag a tool sprite with the mouse and drop it into a box area to collect it.
 * While the tool is dragged, its sprite draws above the others and follows the cursor at the
 * offset where it was grabbed. When its position is inside the box rectangle, the matching
 * GameManager flag is set, the drag script and collider are removed, the tool is hidden and its
 * in-box sprite is shown. If the tool is released outside the box, it snaps back to a fixed local
 * position. Other scripts can hook the down, move and up events.
 */
using UnityEngine;
using System;
[RequireComponent(typeof(BoxCollider))]
public class DragPuzzle : MonoBehaviour
{
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;
	
	
	private Vector3 screenPoint;
	private Vector3 offset;
	
	private void OnMouseDown()
	{
		// Stores the gap between the object and the cursor's world point, so the grabbed spot
		// stays under the cursor during the drag.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z));
		// Sorting order 20 draws the dragged tool above the others. OnMouseUp lowers it back to 10
		// or 11.
		gameObject.GetComponent<tk2dSprite>().SortingOrder=20;
		
		// Each event is null when nothing has subscribed, so it is checked before it is raised.
		if(ActionDownEvent != null)
			ActionDownEvent();
	}
	
	
	private void OnMouseDrag()
	{
		Vector3 mousePoint = new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z);
		Vector3 currentPoint = Camera.main.ScreenToWorldPoint(mousePoint)+offset;
		
		// The check reads the position from before this frame's move. The box spans x from
		// 1.067359 to 4.180384 and y from -2.857259 to -1.775293, with both bounds excluded.
		if(gameObject.transform.position.x>1.067359f){
			if(gameObject.transform.position.y>-2.857259f){
				if(gameObject.transform.position.x<4.180384f){
					if(gameObject.transform.position.y<-1.775293f){//To Inside of the Box
						//Update Tools
						if(transform.name=="Hammer"){
							GameManager.Instance.b_SelTool1=true;
							Destroy(gameObject.GetComponent<DragPuzzle>());
							Destroy(gameObject.GetComponent<BoxCollider>());
							gameObject.GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
							gameObject.transform.position=new Vector2(10,10);
							GameObject.Find("HammerInb").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
						}
						if(transform.name=="Rench"){
							GameManager.Instance.b_SelTool2=true;
							Destroy(gameObject.GetComponent<DragPuzzle>());
							Destroy(gameObject.GetComponent<BoxCollider>());
							gameObject.GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
							gameObject.transform.position=new Vector2(10,10);
							GameObject.Find("RenchInb").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
						}
						if(transform.name=="OilBottle"){
							GameManager.Instance.b_SelTool3=true;
							Destroy(gameObject.GetComponent<DragPuzzle>());
							Destroy(gameObject.GetComponent<BoxCollider>());
							gameObject.GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
							gameObject.transform.position=new Vector2(10,10);
							GameObject.Find("BottleOilInb").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
						}
						if(transform.name=="Filter"){
							GameManager.Instance.b_SelTool4=true;
							Destroy(gameObject.GetComponent<DragPuzzle>());
							Destroy(gameObject.GetComponent<BoxCollider>());
							gameObject.GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
							gameObject.transform.position=new Vector2(10,10);
							GameObject.Find("FilterInb").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
						}
						if(transform.name=="Bottle"){
							GameManager.Instance.b_SelTool5=true;
							Destroy(gameObject.GetComponent<DragPuzzle>());
							Destroy(gameObject.GetComponent<BoxCollider>());
							gameObject.GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
							gameObject.transform.position=new Vector2(10,10);
							GameObject.Find("BottleEmptyInb").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
						}	
						if(transform.name=="Tube"){
							GameManager.Instance.b_SelTool6=true;
							Destroy(gameObject.GetComponent<DragPuzzle>());
							Destroy(gameObject.GetComponent<BoxCollider>());
							gameObject.GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
							gameObject.transform.position=new Vector2(10,10);
							GameObject.Find("TubeInb").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
						}
						if(transform.name=="Drill"){
							GameManager.Instance.b_SelTool6=true;
							Destroy(gameObject.GetComponent<DragPuzzle>());
							Destroy(gameObject.GetComponent<BoxCollider>());
							gameObject.GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
							gameObject.transform.position=new Vector2(10,10);
							GameObject.Find("DrillInb").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
						}
						if(transform.name=="Welder"){
							GameManager.Instance.b_SelTool7=true;
							Destroy(gameObject.GetComponent<DragPuzzle>());
							Destroy(gameObject.GetComponent<BoxCollider>());
							gameObject.GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
							gameObject.transform.position=new Vector2(10,10);
							GameObject.Find("WelderInb").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
						}
					}
				}
			}
		}
		
		// Follows the cursor using the offset captured on mouse down.
		transform.position = currentPoint;
		
		if(ActionMoveEvent != null)
			ActionMoveEvent();
	}
	
	private void OnMouseUp()
	{
		// Each tool has its own home local position. A name that is not listed stays where it was
		// dropped but still raises the up event.
		if(transform.name=="Hammer"){
			gameObject.transform.localPosition=new Vector2(-0.2803532f,1.508568f);
			gameObject.GetComponent<tk2dSprite>().SortingOrder=10;
		}
		if(transform.name=="Rench"){
			gameObject.transform.localPosition=new Vector2(0.4920071f,0.09934974f);
			gameObject.GetComponent<tk2dSprite>().SortingOrder=10;
		}
		if(transform.name=="OilBottle"){
			gameObject.transform.localPosition=new Vector2(-3.966001f,-0.591709f);
			gameObject.GetComponent<tk2dSprite>().SortingOrder=10;
		}
		if(transform.name=="Filter"){
			gameObject.transform.localPosition=new Vector2(-2.949738f,-0.9846642f);
			gameObject.GetComponent<tk2dSprite>().SortingOrder=10;
		}
		if(transform.name=="Bottle"){
			gameObject.transform.localPosition=new Vector2(-0.9985127f,-0.7678612f);
			gameObject.GetComponent<tk2dSprite>().SortingOrder=10;
		}
		if(transform.name=="Tube"){
			gameObject.transform.localPosition=new Vector2(-0.4836063f,-1.187917f);
			// Tube and Drill return at order 11, one above the other tools.
			gameObject.GetComponent<tk2dSprite>().SortingOrder=11;
		}	
		if(transform.name=="Drill"){
			gameObject.transform.localPosition=new Vector2(0.6004082f,-0.6865606f);
			gameObject.GetComponent<tk2dSprite>().SortingOrder=11;
		}
		if(transform.name=="Welder"){
			gameObject.transform.localPosition=new Vector2(1.35f,-0.62f);
			gameObject.GetComponent<tk2dSprite>().SortingOrder=10;
		}
		// Shows the system cursor again whether or not any tool name matched.
		Screen.showCursor = true;
		if(ActionUpEvent != null)
			ActionUpEvent();
	}
	
}
