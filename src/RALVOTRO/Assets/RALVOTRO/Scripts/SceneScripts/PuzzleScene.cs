using UnityEngine;

public class PuzzleScene : MonoBehaviour {
	public GameObject Par1;//Particle main
	public GameObject Par2;	
	// Use this for initialization
	void Start () {
		Par1.renderer.sortingOrder=30;//Particle order
		Par2.renderer.sortingOrder=30;//Particle order2			
		GameManager.Instance.b_SelTool1=false;
		GameManager.Instance.b_SelTool2=false;
		GameManager.Instance.b_SelTool3=false;
		GameManager.Instance.b_SelTool4=false;
		GameManager.Instance.b_SelTool5=false;
		GameManager.Instance.b_SelTool6=false;
		GameManager.Instance.b_SelTool7=false;					
		GameManager.Instance.b_AllSelTool=false;
		iTween.MoveTo(GameObject.Find("Hand"),iTween.Hash("y",1.85f,"easeType", iTween.EaseType.linear,"looptype", iTween.LoopType.loop,"time",1.0f));
	}
	
	//Light Btn listener funcation
	private void LightBtnUp(){
		GameObject.Find("Btn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("BgDark").SetActive(false);
		iTween.Stop(GameObject.Find("Hand"));
		GameObject.Find("Hand").SetActive(false);
		GameObject.Find("Light").GetComponent<tk2dSprite>().SortingOrder=31;//for other Sprites order
		GameObject.Find("LightOn").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("LightOn").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("light on"));//For Light
	}
	//Back Button listener func
	private void BackBtnUp(){
		Application.LoadLevel(3);
	}
	//Next Button listener func
	private void NextBtnUp(){
		Application.LoadLevel(6);
	}

	// Update is called once per frame
	void Update () {
		if(	GameManager.Instance.b_SelTool1==true && GameManager.Instance.b_SelTool2==true && GameManager.Instance.b_SelTool3==true && GameManager.Instance.b_SelTool4==true && GameManager.Instance.b_SelTool5==true && GameManager.Instance.b_SelTool6==true 
		    && GameManager.Instance.b_SelTool7==true  && GameManager.Instance.b_AllSelTool==false){
			GameManager.Instance.b_AllSelTool=true;
			GameObject.Find("WellDone").audio.Play();
			GameObject.Find("BtnNext").transform.position=new Vector2(4.32f,0.99f);//For Next Btn Appear
			Par1.particleSystem.Play();//for left particle
			Par2.particleSystem.Play();//for right particle
		}
		
		if (Input.GetKey(KeyCode.Escape)) {
			Application.LoadLevel(3);
        }
	}
}
