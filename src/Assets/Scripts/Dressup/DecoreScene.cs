/*
 * Runs a car decoration screen whose state lives in the GameManager singleton rather than in this
 * component. On start it hides the light, sticker, addon and smiley overlays, raises the particle
 * sort order, resets the selection counters and records the overlay positions in GameManager. It
 * then loads the car sprite and the tyre and light placement for the selected car. Each Change
 * handler advances one counter, shows its overlay, swaps the sprite by a name built from that
 * counter, and plays a sound and a particle effect. Back (the button or Android Escape) and Next
 * load other levels.
 */
using UnityEngine;

public class DecoreScene : MonoBehaviour
{
    public tk2dSpriteCollectionData FirstCollection;
    public tk2dSpriteCollectionData SecondCollection;

    void Start()
    {
        // Sorting order 10 draws each particle effect above renderers with a lower order on the
        // same sorting layer.
        GameObject.Find("LightParticle").renderer.sortingOrder = 10;
        GameObject.Find("StickerParticle").renderer.sortingOrder = 10;
        GameObject.Find("AddonParticle").renderer.sortingOrder = 10;
        GameObject.Find("SmileyParticle").renderer.sortingOrder = 10;
        GameObject.Find("TyreBackParticle").renderer.sortingOrder = 10;
        GameObject.Find("TyreFrontParticle").renderer.sortingOrder = 10;

        // Alpha 0 keeps these four overlays invisible until their Change handler sets alpha back
        // to 1. The tyres are not hidden.
        GameObject.Find("Light").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        GameObject.Find("Sticker").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        GameObject.Find("Addons").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        GameObject.Find("Smiley").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);

        // These counters start at 0, so the first press of each handler shows index 1. The tyre
        // counter starts at 1, so the first ChangeTyre shows "Tyre_2".
        GameManager.Instance.i_SelectedAddon = 0;
        GameManager.Instance.i_SelectedLight = 0;
        GameManager.Instance.i_SelectedSticker = 0;
        GameManager.Instance.i_SelectedSmiley = 0;
        GameManager.Instance.i_SelectedTyre = 1;

        // Stores the addon, sticker and smiley positions as placed in the scene. Nothing in this
        // class moves them afterward.
        GameManager.Instance.f_AddonX = GameObject.Find("Addons").transform.position.x;
        GameManager.Instance.f_AddonY = GameObject.Find("Addons").transform.position.y;

        GameManager.Instance.f_StickerX = GameObject.Find("Sticker").transform.position.x;
        GameManager.Instance.f_StickerY = GameObject.Find("Sticker").transform.position.y;

        GameManager.Instance.f_SmileyX = GameObject.Find("Smiley").transform.position.x;
        GameManager.Instance.f_SmileyY = GameObject.Find("Smiley").transform.position.y;

        // Cars 3 and 4 load the GamePlayCar1 collection, and every other car loads GamePlayCars.
        // The sprite name is built as "car_<car>_<color>", so car 4 with color 2 looks up
        // "car_4_2", and that name must exist in the loaded collection.
        if (GameManager.Instance.i_SelectedCar == 3 || GameManager.Instance.i_SelectedCar == 4)
        {
            GameObject.Find("Car").GetComponent<tk2dSprite>().Collection = Resources.Load("GamePlayCar1 Data/GamePlayCar1", typeof(tk2dSpriteCollectionData)) as tk2dSpriteCollectionData;
            GameObject.Find("Car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Car").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("car_3_1"));
            GameObject.Find("Car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Car").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("car_" + GameManager.Instance.i_SelectedCar + "_" + GameManager.Instance.i_SelectedColor));
        }
        else
        {
            GameObject.Find("Car").GetComponent<tk2dSprite>().Collection = Resources.Load("GamePlayCars Data/GamePlayCars", typeof(tk2dSpriteCollectionData)) as tk2dSpriteCollectionData;
            GameObject.Find("Car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Car").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("car_2_5"));
            GameObject.Find("Car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Car").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("car_" + GameManager.Instance.i_SelectedCar + "_" + GameManager.Instance.i_SelectedColor));
        }

        // Gives per-car world positions for both tyres and the light. Any car number outside 1–4
        // leaves them where the scene placed them.
        switch (GameManager.Instance.i_SelectedCar)
        {
            case 1:
                GameObject.Find("TyreBack").transform.position = new Vector2(-1.462957f, -1.915995f);
                GameObject.Find("TyreFront").transform.position = new Vector2(2.079191f, -1.915994f);
                GameObject.Find("Light").transform.position = new Vector2(0.1495486f, 0.5125322f);
                break;
            case 2:
                GameObject.Find("TyreBack").transform.position = new Vector2(-1.443388f, -1.876855f);
                GameObject.Find("TyreFront").transform.position = new Vector2(1.922634f, -1.896425f);
                GameObject.Find("Light").transform.position = new Vector2(0.36f, 0.6f);
                break;
            case 3:
                GameObject.Find("TyreBack").transform.position = new Vector2(-1.639085f, -1.896425f);
                GameObject.Find("TyreFront").transform.position = new Vector2(2.059622f, -1.896425f);
                GameObject.Find("Light").transform.position = new Vector2(0.45f, 0.66f);
                break;
            case 4:
                GameObject.Find("TyreBack").transform.position = new Vector2(-1.736933f, -1.876855f);
                GameObject.Find("TyreFront").transform.position = new Vector2(2.19661f, -1.876855f);
                GameObject.Find("Light").transform.position = new Vector2(-0.2f, 0.6f);
                break;
        }

        // The ad and analytics calls run last, after the scene has been set up.
        AdsHandler.Instance.InitializeChartboost();
        AdsHandler.Instance.LogScreenGoogleAnalytic("Car Decore Scene");
    }

    void Update()
    {
        // Escape serves as the Android back key here and takes the same route as BackBtnUp.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKey(KeyCode.Escape))
            {
                if (GameManager.Instance.b_IsWashScene)
                {
                    Application.LoadLevel(4);
                }
                else
                {
                    Application.LoadLevel(6);
                }
            }
        }
    }



    void ChangeLight()
    {
        // Alpha goes to 1 so the overlay hidden in Start appears, then the counter rises and
        // "Light (n)" is looked up. The wrap check runs after SetSprite, so "Light (10)" is still
        // shown and the next call shows "Light (1)". The names therefore cycle from 1 to 10.
        GameObject.Find("SelectSound").audio.Play();
        GameObject.Find("Light").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
        GameManager.Instance.i_SelectedLight++;
        GameObject.Find("Light").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Light").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Light (" + GameManager.Instance.i_SelectedLight + ")"));
        GameObject.Find("LightParticle").particleSystem.Play();
        if (GameManager.Instance.i_SelectedLight == 10)
        {
            GameManager.Instance.i_SelectedLight = 0;
        }
    }

    void ChangeAddon()
    {
        // Follows the same cycle as ChangeLight over the names "Addon (1)" to "Addon (10)".
        GameObject.Find("SelectSound").audio.Play();
        GameObject.Find("Addons").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
        GameManager.Instance.i_SelectedAddon++;
        GameObject.Find("Addons").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Addons").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Addon (" + GameManager.Instance.i_SelectedAddon + ")"));
        GameObject.Find("AddonParticle").particleSystem.Play();
        if (GameManager.Instance.i_SelectedAddon == 10)
        {
            GameManager.Instance.i_SelectedAddon = 0;
        }
    }

    void ChangeTyre()
    {
        GameObject.Find("TyreSound").audio.Play();
        // Both tyres share one counter. Starting from 1, presses give Tyre_2 up to Tyre_10. The
        // counter then wraps to 0, so later presses give Tyre_1, Tyre_2 and so on.
        GameManager.Instance.i_SelectedTyre++;
        GameObject.Find("TyreBack").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("TyreBack").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Tyre_" + GameManager.Instance.i_SelectedTyre));
        GameObject.Find("TyreBackParticle").particleSystem.Play();

        GameObject.Find("TyreFront").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("TyreFront").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Tyre_" + GameManager.Instance.i_SelectedTyre));
        GameObject.Find("TyreFrontParticle").particleSystem.Play();

        // iTween's RotateBy multiplies its amount by 360, so z 10 spins each tyre ten full turns
        // about z. LoopType none plays the spin once per press.
        iTween.RotateBy(GameObject.Find("TyreBack"), iTween.Hash("z", 10f, "looptype", iTween.LoopType.none));
        iTween.RotateBy(GameObject.Find("TyreFront"), iTween.Hash("z", 10f, "looptype", iTween.LoopType.none));

        if (GameManager.Instance.i_SelectedTyre == 10)
        {
            GameManager.Instance.i_SelectedTyre = 0;
        }
    }

    void ChangeSmiley()
    {
        // Follows the same cycle as ChangeLight, but the names are spelled "Smily (n)". The
        // collection must use that spelling for the lookup to find a sprite.
        GameObject.Find("SelectSound").audio.Play();
        GameObject.Find("Smiley").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
        GameManager.Instance.i_SelectedSmiley++;
        GameObject.Find("Smiley").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Smiley").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Smily (" + GameManager.Instance.i_SelectedSmiley + ")"));
        GameObject.Find("SmileyParticle").particleSystem.Play();
        if (GameManager.Instance.i_SelectedSmiley == 10)
        {
            GameManager.Instance.i_SelectedSmiley = 0;
        }
    }

    void ChangeSticker()
    {
        // Follows the same cycle as ChangeLight over the names "Sticker (1)" to "Sticker (10)".
        GameObject.Find("SelectSound").audio.Play();
        GameObject.Find("Sticker").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
        GameManager.Instance.i_SelectedSticker++;
        GameObject.Find("Sticker").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Sticker").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Sticker (" + GameManager.Instance.i_SelectedSticker + ")"));
        GameObject.Find("StickerParticle").particleSystem.Play();
        if (GameManager.Instance.i_SelectedSticker == 10)
        {
            GameManager.Instance.i_SelectedSticker = 0;
        }
    }

    void BackBtnUp()
    {
        // The return level depends on GameManager's b_IsWashScene flag: level 4 when it is true,
        // level 6 otherwise. Update's Escape branch uses the same rule.
        if (GameManager.Instance.b_IsWashScene)
        {
            Application.LoadLevel(4);
        }
        else
        {
            Application.LoadLevel(6);
        }
    }

    void NextBtnUp()
    {
        // Next always loads level 8. The chosen counters and positions stay in GameManager when
        // the level changes.
        Application.LoadLevel(8);
    }
}
