/*
 * Runs one car-wash round as a chain of six steps: dust shower, tyre brush, soap, brushes, water
 * shower, towel and shiner. Start clears the progress flags shared on GameManager, sets up the
 * selected car's sprite and positions, and slides the dust shower in. Update polls those flags
 * every frame; they are set outside this class. When a step's flags are met, it plays sounds and
 * particles, sends the finished tool away and starts a coroutine. That coroutine waits 3 seconds,
 * then brings in the next tool, so the steps can only advance in this order.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class GamePlay : MonoBehaviour
{
	/// <summary>
	/// Sprite collection for cars 3 and 4 goes in SecondCollection; every other car number uses
	/// FirstCollection.
	/// </summary>
	public tk2dSpriteCollectionData FirstCollection;
	public tk2dSpriteCollectionData SecondCollection;

	// Use this for initialization
	void Start ()
	{
		// GameManager outlives the scene, so every flag Update tests must be cleared here, or a
		// finished step from an earlier round would fire again at once.
		GameManager.Instance.b_OneDirtDone = false;
		GameManager.Instance.b_TwoDirtDone = false;
		GameManager.Instance.b_ThreeDirtDone = false;
		GameManager.Instance.b_FourDirtDone = false;
		GameManager.Instance.b_FiveDirtDone = false;
		GameManager.Instance.b_SixDirtDone = false;
		
		GameManager.Instance.b_DirstCompleted = false;
		
		GameManager.Instance.b_BackTyreDone = false;
		GameManager.Instance.b_FrontTyreDone = false;
		GameManager.Instance.b_AllTyreDone = false;
		
		
		GameManager.Instance.b_SoapFirstPos = false;
		GameManager.Instance.b_SoapCompleted = false;
		GameManager.Instance.b_SoapUpdateStopper = false;
		
		GameManager.Instance.b_WaterShowerDone = false;
		GameManager.Instance.b_WaterShowerFirst = false;
		GameManager.Instance.b_WaterCompleted = false;
		
		GameManager.Instance.b_TowelDone = false;
		GameManager.Instance.b_TowelCompleted = false;
		
		GameManager.Instance.b_ShinerDone = false;
		GameManager.Instance.b_ShinerCompleted = false;
		
		GameManager.Instance.v_CurrentPosition = Vector3.zero;
		GameManager.Instance.v_LastPosition = Vector3.zero;
		
		// The dust shower is the only tool moved in at the start; each later tool waits for the
		// step before it.
		MoveToolIn(GameObject.Find("DustShower"));
		
		// Dirt particles draw at order 5, shower and star effects at 10 and the celebration bursts
		// at 20, so each layer draws over the one before it.
		GameObject.Find("ShowerDirtParticle").renderer.sortingOrder = 5;
		GameObject.Find("TyreDirtParticleBack").renderer.sortingOrder = 5;
		GameObject.Find("TyreDirtParticleFront").renderer.sortingOrder = 5;
		
		GameObject.Find("ShowerParticle").renderer.sortingOrder = 10;
		GameObject.Find("StarShiner").renderer.sortingOrder = 10;
		
		GameObject.Find("Particle_1").renderer.sortingOrder = 20;
		GameObject.Find("Particle_2").renderer.sortingOrder = 20;
		GameObject.Find("Particle_3").renderer.sortingOrder = 20;
		GameObject.Find("Particle_4").renderer.sortingOrder = 20;
		GameObject.Find("Particle_5").renderer.sortingOrder = 20;
		
		// The hands stay fully transparent until StepOneCompleted sets their alpha to 1.
		GameObject.Find("HandFront").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		GameObject.Find("HandBack").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);

		Debug.Log ("Selected Car is "+GameManager.Instance.i_SelectedCar);
		if(GameManager.Instance.i_SelectedCar == 3 || GameManager.Instance.i_SelectedCar == 4)
		{
			Debug.Log ("Selected Car if ");
			GameObject.Find("SelectedCar").GetComponent<tk2dSprite>().Collection = SecondCollection;

		}
		else
		{
			Debug.Log ("Selected Car else ");
			GameObject.Find("SelectedCar").GetComponent<tk2dSprite>().Collection = FirstCollection;
		}
		
		// The sprite name is built from car and color, e.g. car 3, color 2 gives "car_3_2", looked
		// up in the collection chosen just above.
		GameObject.Find("SelectedCar").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("SelectedCar").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("car_"+GameManager.Instance.i_SelectedCar + "_" +GameManager.Instance.i_SelectedColor));
		
		// Car 1 only moves the water overlay, so its tyres keep their scene positions; a value
		// outside 1 to 4 moves nothing.
		switch(GameManager.Instance.i_SelectedCar)
		{
		case 1:
			GameObject.Find("WaterOnCar").transform.position = new Vector2(0.2415707f,-0.1529877f);
			
			break;
		case 2:
			GameObject.Find("WaterOnCar").transform.position = new Vector2(0.1229628f,-0.05810121f);
			
			GameObject.Find("TyreBack").transform.position = new Vector2(-1.558767f,-1.143166f);
			GameObject.Find("TyreFront").transform.position = new Vector2(1.805199f,-1.125462f);
			break;
		case 3:
			GameObject.Find("WaterOnCar").transform.position = new Vector2(0.05179806f,0.1791148f);
			
			GameObject.Find("TyreBack").transform.position = new Vector2(-1.77513f,-1.143166f);
			GameObject.Find("TyreFront").transform.position = new Vector2(1.939138f,-1.156371f);
			break;
		case 4:
			GameObject.Find("WaterOnCar").transform.position = new Vector2(0.1229628f,-0.03437984f);
			
			GameObject.Find("TyreBack").transform.position = new Vector2(-1.851599f,-1.106929f);
			GameObject.Find("TyreFront").transform.position = new Vector2(2.093682f,-1.115159f);
			break;
		}
		
		
		AdsHandler.Instance.ShowHeyzapInterstitial();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Holding Escape calls LoadLevel on each frame the key is down, not just once.
		if(Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel(3);
		}
		
		// Each block below tests its own latch flag and sets it first, so its actions run once per
		// round even though the done flags stay true.
		if(GameManager.Instance.b_OneDirtDone && GameManager.Instance.b_TwoDirtDone && GameManager.Instance.b_ThreeDirtDone && GameManager.Instance.b_FourDirtDone && GameManager.Instance.b_FiveDirtDone 
			&& GameManager.Instance.b_SixDirtDone && ! GameManager.Instance.b_DirstCompleted)
		{
			GameManager.Instance.b_DirstCompleted = true;
			
			if(GameObject.Find("DustSound").audio.isPlaying)
			{
				GameObject.Find("DustSound").audio.Stop();
			}
			
			GameObject.Find("YeeeSound").audio.Play();
			
			// The drag script and collider are removed before the tween so the shower can no
			// longer be grabbed while it leaves.
			Destroy(GameObject.Find("DustShower").GetComponent<ToolsDrag>());
			
			Destroy(GameObject.Find("DustShower").GetComponent<BoxCollider>());
			MoveToolOut(GameObject.Find("DustShower"));
			
			GameObject.Find("ShowerDirtParticle").particleSystem.Stop();
			
			MoveLoadingBack();
			
			GameObject.Find("Particle_1").particleSystem.Emit(20);
			GameObject.Find("Particle_3").particleSystem.Emit(20);
			
			// The coroutine holds the next tool back for 3 seconds while the celebration plays.
			StartCoroutine(StepOneCompleted());
		}
		
		// Both tyres must be cleaned, in any order, to finish step two.
		if(GameManager.Instance.b_BackTyreDone && GameManager.Instance.b_FrontTyreDone && ! GameManager.Instance.b_AllTyreDone)
		{
			GameManager.Instance.b_AllTyreDone = true;
			
			if(GameObject.Find("TyreBrushSound").audio.isPlaying)
			{
				GameObject.Find("TyreBrushSound").audio.Stop();
			}
			
			GameObject.Find("YeeeSound").audio.Play();
			
			MoveLoadingBack();
			
			Destroy(GameObject.Find("TyreBrush").GetComponent<ToolsDrag>());
			
			Destroy(GameObject.Find("TyreBrush").GetComponent<BoxCollider>());
			MoveToolOut(GameObject.Find("TyreBrush"));
			
			GameObject.Find("Particle_2").particleSystem.Emit(20);
			GameObject.Find("Particle_4").particleSystem.Emit(20);
			
			StartCoroutine(StepTwoCompleted());
		}
		
		if(! GameManager.Instance.b_SoapUpdateStopper && GameManager.Instance.b_SoapCompleted)
		{
			GameManager.Instance.b_SoapUpdateStopper = true;
			
			if(GameObject.Find("SoapSound").audio.isPlaying)
			{
				GameObject.Find("SoapSound").audio.Stop();
			}
			GameObject.Find("YeeeSound").audio.Play();
			
			// The soap object is destroyed outright rather than tweened out like the other tools.
			Destroy(GameObject.Find("Soap"));
			
			GameObject.Find("Particle_1").particleSystem.Emit(20);
			GameObject.Find("Particle_5").particleSystem.Emit(20);
			
			StartCoroutine(StepThreeCompleted());
		}
		
		
		// b_WaterShowerDone is the trigger and b_WaterCompleted the latch, the reverse naming of
		// the soap step.
		if(! GameManager.Instance.b_WaterCompleted && GameManager.Instance.b_WaterShowerDone)
		{
			GameManager.Instance.b_WaterCompleted = true;
			
			MoveToolOut(GameObject.Find("Shower"));
			
			GameObject.Find("YeeeSound").audio.Play();
			
			if(GameObject.Find("ShowerSound").audio.isPlaying)
			{
				GameObject.Find("ShowerSound").audio.Stop();
			}
			
			MoveLoadingBack();
			
			GameObject.Find("Particle_2").particleSystem.Emit(20);
			GameObject.Find("Particle_5").particleSystem.Emit(20);
			
			StartCoroutine(StepFourCompleted());
		}
		
		if(! GameManager.Instance.b_TowelDone && GameManager.Instance.b_TowelCompleted)
		{
			GameManager.Instance.b_TowelDone = true;
			
			MoveToolOut(GameObject.Find("Towel"));
			
			GameObject.Find("YeeeSound").audio.Play();
			
			if(GameObject.Find("TowelSound").audio.isPlaying)
			{
				GameObject.Find("TowelSound").audio.Stop();
			}
			
			MoveLoadingBack();
			
			GameObject.Find("Particle_2").particleSystem.Emit(20);
			GameObject.Find("Particle_3").particleSystem.Emit(20);
			
			StartCoroutine(StepFiveCompleted());
		}
		
		// The final step plays GreatWorkSound instead of YeeeSound and emits smaller bursts of 10.
		if(! GameManager.Instance.b_ShinerCompleted && GameManager.Instance.b_ShinerDone)
		{
			GameManager.Instance.b_ShinerCompleted = true;
			
			GameObject.Find("GreatWorkSound").audio.Play();
			
			if(GameObject.Find("ShinerSound").audio.isPlaying)
			{
				GameObject.Find("ShinerSound").audio.Stop();
			}
			
			MoveToolOut(GameObject.Find("Shiner"));
			
			GameObject.Find("Particle_1").particleSystem.Emit(10);
			GameObject.Find("Particle_2").particleSystem.Emit(10);
			GameObject.Find("Particle_4").particleSystem.Emit(10);
			
			StartCoroutine(StepSixCompleted());
		}
	}
	
	/// <summary>
	/// Finished tools slide in 0.5 s to a fixed point; MoveToolIn uses its own fixed point with the
	/// same timing.
	/// </summary>
	private void MoveToolOut(GameObject pObj)
	{
		iTween.MoveTo(pObj, iTween.Hash("position",new Vector3(6.632805f,2.873338f,0f),"easeType",iTween.EaseType.linear, "time", 0.5f));
	}
	
	private void MoveToolIn(GameObject pObj)
	{
		iTween.MoveTo(pObj, iTween.Hash("position",new Vector3(2.893747f,3.233523f,0f),"easeType",iTween.EaseType.linear, "time", 0.5f));
	}
	
	/// <summary>
	/// Each call moves the bar 0.783 units right from where it is, so the gains add up; y is forced
	/// to 2.562485.
	/// </summary>
	public static void MoveStatusBarDirt()
	{
		GameObject.Find("BackLoading").transform.position = new Vector3(GameObject.Find("BackLoading").transform.position.x + 0.783f,2.562485f,0f);
	}
	
	/// <summary>
	/// Tweens the bar back to x = -4.7 over 1 s, undoing what MoveStatusBarDirt added so the bar
	/// starts again for the next step.
	/// </summary>
	public void MoveLoadingBack()
	{
		iTween.MoveTo(GameObject.Find("BackLoading"), iTween.Hash("position",new Vector3(-4.7f,2.562485f,0),"easeType",iTween.EaseType.linear, "time", 1f));
	}
	
	//Soaps
	
	public void BrushBtnDown()
	{
		// The sound is started only if it is not already playing, so a second press does not
		// restart it.
		if(! GameObject.Find("WaterBrushSound").audio.isPlaying)
		{
			GameObject.Find("WaterBrushSound").audio.Play();
		}
		
		// The button is deactivated so it cannot start a second brush sweep.
		GameObject.Find("BrushBtn").SetActive(false);
		
		// The 8-second sweep calls DestroySoap on this object when it ends; that callback is what
		// carries the game on to the water step.
		iTween.MoveTo(GameObject.Find("Brushes"), iTween.Hash("position",new Vector3(-15f,0f,0f),"easeType",iTween.EaseType.linear, "time", 8f,"oncomplete","DestroySoap","oncompletetarget",gameObject));
	}
	
	public void DestroySoap()
	{
		// Removing the soap objects and the depth mask shows the clean car after the sweep.
		Destroy(GameObject.Find("SoapObjects"));
		Destroy(GameObject.Find("DepthMask"));
		GameObject.Find("BrushFront").GetComponent<tk2dSpriteAnimator>().Stop();
		GameObject.Find("BrushBack").GetComponent<tk2dSpriteAnimator>().Stop();
		GameObject.Find("YeeeSound").audio.Play();
		
		GameObject.Find("Particle_2").particleSystem.Emit(20);
		GameObject.Find("Particle_3").particleSystem.Emit(20);
		
		MoveLoadingBack();
		// The shower is brought in here, not by a Step coroutine, so the water step only opens
		// once the brush sweep ends.
		iTween.MoveTo(GameObject.Find("Shower"), iTween.Hash("position",new Vector3(-3.36f,4.907962f,0f),"easeType",iTween.EaseType.linear, "time", 0.5f));
	}
	
	public IEnumerator StepOneCompleted()
	{
		yield return new WaitForSeconds(3);
		
		iTween.MoveTo(GameObject.Find("TyreBrush"),iTween.Hash("position",new Vector3(2.893747f,0f,0f),"easeType",iTween.EaseType.linear, "time", 0.5f));
		// TyreBrush gets a ToolsDrag only now, so it cannot be dragged before step one is
		// finished.
		GameObject.Find("TyreBrush").AddComponent<ToolsDrag>();
		
		// The hands are shown together with the tyre brush.
		GameObject.Find("HandFront").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		GameObject.Find("HandBack").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
	}
	
	public IEnumerator StepTwoCompleted()
	{
		yield return new WaitForSeconds(3);
		
		iTween.MoveTo(GameObject.Find("Soap"),iTween.Hash("position",new Vector3(2.893747f,0f,0f),"easeType",iTween.EaseType.linear, "time", 0.5f));
		GameObject.Find("Soap").AddComponent<ToolsDrag>();
	}
	
	public IEnumerator StepThreeCompleted()
	{
		yield return new WaitForSeconds(3);
		
		iTween.MoveTo(GameObject.Find("BrushBtn"),iTween.Hash("position",new Vector3(4.01371f,1.93396f,0f),"easeType",iTween.EaseType.linear, "time", 0.5f));
	}
	
	public IEnumerator StepFourCompleted()
	{
		yield return new WaitForSeconds(3);
		
		iTween.MoveTo(GameObject.Find("Towel"), iTween.Hash("position",new Vector3(2.058708f,0.9264195f,0f),"easeType",iTween.EaseType.linear, "time", 0.5f));
	}
	
	public IEnumerator StepFiveCompleted()
	{
		yield return new WaitForSeconds(3);
		
		iTween.MoveTo(GameObject.Find("Shiner"), iTween.Hash("position",new Vector3(2.10156f,1.970774f,0f),"easeType",iTween.EaseType.linear, "time", 0.5f));
	}
	
	public IEnumerator StepSixCompleted()
	{
		yield return new WaitForSeconds(3);
		
		// Placing the Next button on screen ends the round; NextBtnUp loads level 7 from there.
		GameObject.Find("Next").transform.position = new Vector2(3.986488f,-1.035165f);
	}
	
	private void BackBtnUp()
	{
		// Goes to the same level as the Android Escape key in Update.
		Application.LoadLevel(3);
	}
	
	private void NextBtnUp()
	{
		Application.LoadLevel(7);
	}
	
}
