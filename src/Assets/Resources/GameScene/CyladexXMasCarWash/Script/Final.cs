/*
 * Builds the finished-car screen from choices held in GameManager.Instance: Start sets the sprites
 * and positions of the car, tyres, light, addon, smiley and sticker objects, which it finds by
 * name in the scene, then calls AdsController.showChartboost. The button handlers cycle the
 * wallpaper sprite through two collections or load another scene by build index. Update sends the
 * Android escape key to the same scene as BackBtnUp.
 */
using UnityEngine;

public class Final : MonoBehaviour
{
	/// <summary>
	/// First and Second hold the wallpaper sprites; WallpaperBtnPressed takes "wall_1" to "wall_5"
	/// from First and "wall_6" to "wall_10" from Second.
	/// </summary>
	public tk2dSpriteCollectionData First;
	public tk2dSpriteCollectionData Second;

	/// <summary>
	/// Car sprites come from SecondCollection for car 3 or 4 and from FirstCollection for any other
	/// car.
	/// </summary>
	public tk2dSpriteCollectionData FirstCollection;
	public tk2dSpriteCollectionData SecondCollection;

	// Use this for initialization
	void Start ()
	{
		// Each sprite name is built from the selected index, e.g. addon 2 gives "Addon (2)". Both
		// tyres use the same "Tyre_" name.
		GameObject.Find("Addons").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Addons").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Addon ("+GameManager.Instance.i_SelectedAddon+")"));
		GameObject.Find("Light").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Light").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Light ("+ GameManager.Instance.i_SelectedLight +")"));
		GameObject.Find("Smiley").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Smiley").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Smily ("+ GameManager.Instance.i_SelectedSmiley +")"));
		GameObject.Find("Sticker").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Sticker").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Sticker ("+GameManager.Instance.i_SelectedSticker+")"));
		GameObject.Find("TyreBack").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("TyreBack").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Tyre_"+GameManager.Instance.i_SelectedTyre));
		GameObject.Find("TyreFront").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("TyreFront").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Tyre_"+GameManager.Instance.i_SelectedTyre));


		GameObject.Find("Addons").transform.position = new Vector2(GameManager.Instance.f_AddonX,GameManager.Instance.f_AddonY);
		GameObject.Find("Smiley").transform.position = new Vector2(GameManager.Instance.f_SmileyX,GameManager.Instance.f_SmileyY);
		GameObject.Find("Sticker").transform.position = new Vector2(GameManager.Instance.f_StickerX,GameManager.Instance.f_StickerY);

		// A selection of 0 still looks up a sprite, but alpha 0 makes that part invisible.
		if(GameManager.Instance.i_SelectedAddon == 0)
		{
			GameObject.Find("Addons").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		}

		if(GameManager.Instance.i_SelectedLight == 0)
		{
			GameObject.Find("Light").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		}
		
		if(GameManager.Instance.i_SelectedSmiley == 0)
		{
			GameObject.Find("Smiley").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		}

		if(GameManager.Instance.i_SelectedSticker == 0)
		{
			GameObject.Find("Sticker").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		}

		if(GameManager.Instance.i_SelectedCar == 3 || GameManager.Instance.i_SelectedCar == 4)
		{
			GameObject.Find("Car").GetComponent<tk2dSprite>().Collection = SecondCollection;
		}
		else
		{
			GameObject.Find("Car").GetComponent<tk2dSprite>().Collection = FirstCollection;
		}

		// Car 3 with colour 2 gives "car_3_2", looked up in SecondCollection.
		GameObject.Find("Car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Car").GetComponent<tk2dSprite>().GetSpriteIdByName("car_" + GameManager.Instance.i_SelectedCar+ "_" + GameManager.Instance.i_SelectedColor));

		// Tyre and light offsets are fixed per car body. For a car value outside 1 to 4, these
		// objects keep their positions from the scene.
		switch(GameManager.Instance.i_SelectedCar)
		{
		case 1:
			GameObject.Find("TyreBack").transform.position = new Vector2(-1.462957f,-1.915995f);
			GameObject.Find("TyreFront").transform.position = new Vector2(2.079191f,-1.915994f);
			GameObject.Find("Light").transform.position = new Vector2(0.1495486f,0.5125322f);
			break;
		case 2:
			GameObject.Find("TyreBack").transform.position = new Vector2(-1.443388f,-1.876855f);
			GameObject.Find("TyreFront").transform.position = new Vector2(1.922634f,-1.896425f);
			GameObject.Find("Light").transform.position = new Vector2(0.36f,0.6f);
			break;
		case 3:
			GameObject.Find("TyreBack").transform.position = new Vector2(-1.639085f,-1.896425f);
			GameObject.Find("TyreFront").transform.position = new Vector2(2.059622f,-1.896425f);
			GameObject.Find("Light").transform.position = new Vector2(0.45f,0.66f);
			break;
		case 4:
			GameObject.Find("TyreBack").transform.position = new Vector2(-1.736933f,-1.876855f);
			GameObject.Find("TyreFront").transform.position = new Vector2(2.19661f,-1.876855f);
			GameObject.Find("Light").transform.position = new Vector2(-0.2f,0.6f);
			break;
		}
		
		AdsController.showChartboost();
	
	}
	
	private void WallpaperBtnPressed()
	{
		// The value counts 1 to 10 and then wraps. Each press increments it first, so a stored 0
		// shows "wall_1". A stored 10 is shown as "wall_10" and then reset to 0, so the next press
		// shows "wall_1" again.
		GameManager.Instance.i_SelectedBg++;

		if(GameManager.Instance.i_SelectedBg <= 5)
		{
			GameObject.Find("Bg").GetComponent<tk2dSprite>().Collection = First;
		}
		else
		{
			GameObject.Find("Bg").GetComponent<tk2dSprite>().Collection = Second;
		}
		GameObject.Find("Bg").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Bg").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("wall_"+ GameManager.Instance.i_SelectedBg));

		if(GameManager.Instance.i_SelectedBg == 10)
			GameManager.Instance.i_SelectedBg = 0;
	}

	private void BackBtnUp()
	{
		Application.LoadLevel(4);
	}

	private void HomeBtnUp()
	{
		Application.LoadLevel(0);
	}

	private void ReplayBtnUp()
	{
		Application.LoadLevel(1);
	}
	
	private void RateBtnUp()
	{
		AdsHandler.Instance.RateUs ();
	}
	
	private void Update()
	{
		// GetKey stays true on every frame the key is held, so this load call repeats while Escape
		// is down.
		if(Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel(4);
		}
	}
}
