/*
 * Holds game-wide state as public fields on one lazily created object shared by every scene. It is
 * a plain class, not a component, so scene loads don't reset it. Scripts read and write the fields
 * directly: DragEngine stores positions and step flags, and PuzzleScene clears the tool flags. The
 * private constructor leaves Instance as the only way to get it.
 */
using UnityEngine;

public class GameManager {
	private static GameManager instance;
	
	public bool b_ExitDialogEnable = false;
	
	public string s_DialogObjectName = string.Empty;
	
	public bool b_IsFirstTime=false;
	//RATING
	public bool b_ratingDialogShown = false;
	
	public Vector3 v_LastPosition = Vector3.zero;
	public Vector3 v_CurrentPosition = Vector3.zero;

	public int i_SelectedCar=1;
	public int i_SelectedColor=1;
	public int i_SelectedTyre=1;
	public bool b_OneDirtDone=false;//For 1st dirt
	public bool b_TwoDirtDone=false;//2nd dirt
	public bool b_ThreeDirtDone=false;//3rd dirt
	public bool b_FourDirtDone=false;//4th dirt
	public bool b_FiveDirtDone=false;//5th dirt
	public bool b_SixDirtDone=false;//6th dirt
	public bool b_DirstCompleted=false;//For all dirst cleaned

	public bool b_FrontTyreDone=false;
	public bool b_BackTyreDone=false;
	public bool b_AllTyreDone=false;

	public bool b_SoapFirstPos=false;
	public bool b_SoapCompleted=false;
	public bool b_SoapUpdateStopper=false;

	public bool b_WaterShowerDone=false;
	public bool b_WaterShowerFirst=false;
	public bool b_WaterCompleted=false;

	public bool b_TowelDone=false;
	public bool b_TowelCompleted=false;

	public bool b_ShinerDone =false;
	public bool b_ShinerCompleted=false;

	/// <summary>
	/// Each is set when its tool reaches its target in DragEngine, and that same check keeps the
	/// step from firing twice.
	/// </summary>
	public bool b_IsWeldingDone=false;
	public bool b_IsDrillDone=false;
	public bool b_IsOilBottleDone=false;
	public bool b_IsWaterDone=false;

	public bool b_IsWashScene=false;

	public int i_SelectedSticker=0;
	public int i_SelectedAddon=0;
	public int i_SelectedLight;
	public int i_SelectedSmiley=0;

	public float f_StickerX;
	public float f_StickerY;

	public float f_SmileyX;
	public float f_SmileyY;

	public int i_SelectedBg;

	public float f_AddonX;
	public float f_AddonY;

	/// <summary>
	/// PuzzleScene clears these on start and sets b_AllSelTool once all seven are true, so its
	/// completion effects run only once.
	/// </summary>
	public bool b_SelTool1=false;
	public bool b_SelTool2=false;
	public bool b_SelTool3=false;
	public bool b_SelTool4=false;
	public bool b_SelTool5=false;
	public bool b_SelTool6=false;
	public bool b_SelTool7=false;

	public bool b_AllSelTool=false;

	public bool isCarrotEnabled=false;
	
	public GameObject HandObject;
	
	private GameManager() {  }
	
	public static GameManager Instance
	{
		get
		{
			// Created on first access, with no locking.
			if (instance == null)
			{
				instance = new GameManager();
			}
			
			return instance;
		}
	}
}
