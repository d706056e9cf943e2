/*
 * Runs the main menu scene. On the first visit (GameManager flag false) it sets the flag and
 * starts the Logo intro, which later calls StartMenuObjects. On later visits it puts the menu at
 * the origin at once and starts it directly. StartMenuObjects chains tweens through oncomplete
 * callbacks: the car, then the title, then the buttons, and finally AddBtn, which makes them
 * clickable. Pressing Play bounces the button and then loads scene 1.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
    // Use this for initialization
    void Start()
    {
        // The flag is set before the intro starts, so any later Start of this scene skips the
        // logo.
        if (!GameManager.Instance.b_IsFirstTime)
        {
            GameManager.Instance.b_IsFirstTime = true;
            GameObject.Find("LogoObject").GetComponent<Logo>().StartLogo();
        }
        else
        {
            GameObject.Find("MainMenu").transform.position = new Vector2(0, 0);
            StartMenuObjects();
        }
        // The Rate Us button starts at zero scale so that ShowPlayBtn can grow it to full size.
        GameObject.Find("RateUsBtn").transform.localScale = new Vector2(0, 0);

        AdsHandler.Instance.LogScreenGoogleAnalytic("Main Menu Scene");
    }
    public void StartMenuObjects()
    {
        // The isPlaying check keeps the background music from restarting when the menu is shown
        // again.
        if (!GameObject.Find("BgSound").audio.isPlaying)
            GameObject.Find("BgSound").audio.Play();
        iTween.MoveTo(GameObject.Find("Car"), iTween.Hash("position", new Vector3(-0.9114971f, -0.5629835f, 0), "easeType", iTween.EaseType.easeInOutElastic, "time", 1.0f, "oncomplete", "ShowTitle", "oncompletetarget", this.gameObject));
        GameObject.Find("BubbleParticle").renderer.sortingOrder = 1;
    }
    void ShowTitle()
    {
        iTween.MoveTo(GameObject.Find("Title"), iTween.Hash("position", new Vector3(2.412786f, 1.179584f, 0), "easeType", iTween.EaseType.easeInOutElastic, "time", 1.0f, "oncomplete", "ShowPlayBtn", "oncompletetarget", this.gameObject));
    }
    void ShowPlayBtn()
    {
        // Only this tween has an oncomplete. AddBtn therefore runs once, after the one-second Play
        // and Rate Us tweens end; the 0.5-second More Fun move is already done by then.
        iTween.ScaleTo(GameObject.Find("PlayBtn"), iTween.Hash("scale", new Vector3(1, 1, 0), "easeType", iTween.EaseType.easeOutElastic, "time", 1.0f, "oncomplete", "AddBtn", "oncompletetarget", this.gameObject));
        iTween.ScaleTo(GameObject.Find("RateUsBtn"), iTween.Hash("scale", new Vector3(1, 1, 0), "easeType", iTween.EaseType.easeOutElastic, "time", 1.0f));
        iTween.MoveTo(GameObject.Find("MoreFunBtn"), iTween.Hash("position", new Vector3(-3.154557f, 1.952979f, 0), "easeType", iTween.EaseType.easeInOutElastic, "time", 0.5f));
    }
    void AddBtn()
    {
        GameObject.Find("MoreFunBtn").AddComponent<ArrowEffect>();
        GameObject.Find("RateUsBtn").AddComponent<ScaleBtnEffect>();
        // The button component is added only after the intro, so Play cannot be pressed
        // mid-animation. ActionUp names the method that runs on the MainMenu object.
        GameObject.Find("PlayBtn").AddComponent<tk2dButton>();
        GameObject.Find("PlayBtn").GetComponent<tk2dButton>().viewCamera = tk2dCamera.Instance.camera;
        GameObject.Find("PlayBtn").GetComponent<tk2dButton>().targetObject = GameObject.Find("MainMenu");
        GameObject.Find("PlayBtn").GetComponent<tk2dButton>().ActionUp = "ScaleFirst";
    }
    void ScaleFirst()
    {
        GameObject.Find("PlaySound").audio.Play();
        // Removing the button first stops repeated taps from restarting the bounce or loading the
        // level twice.
        Destroy(GameObject.Find("PlayBtn").GetComponent<tk2dButton>());
        // Stretches y to 1.3, and scaleSecond then returns it to 1.0 before loading. No time is
        // given, so iTween's default duration applies.
        iTween.ScaleTo(GameObject.Find("PlayBtn"), iTween.Hash("y", 1.3f, "oncomplete", "scaleSecond", "oncompletetarget", this.gameObject));
        AdsHandler.Instance.LogEventGoogleAnalytic("Play Btn Pressed");

    }

    void scaleSecond()
    {
        iTween.ScaleTo(GameObject.Find("PlayBtn"), iTween.Hash("y", 1.0f, "oncomplete", "LoadNextLevel", "oncompletetarget", this.gameObject));
    }

    void LoadNextLevel()
    {
        Application.LoadLevel(1);
    }
    void PlayShowerAnim()
    {
        GameObject.Find("WaterSound").audio.Play();
        GameObject.Find("Shower").GetComponent<tk2dSpriteAnimator>().Play();
    }

    void RateUsBtn()
    {
        Application.OpenURL("market://details?id=com.jalvanex.carwash.salon");
        AdsHandler.Instance.LogEventGoogleAnalytic("Rate Us Btn");
    }
    void MoreFunBtn()
    {
        AdsHandler.Instance.LoadMoreFun();
        AdsHandler.Instance.LogEventGoogleAnalytic("More Fun Btn");
    }
    void Update()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // GetKey is true on every frame the key is held, so the exit dialog tween restarts
            // each frame. On Android, Escape is the back button.
            if (Input.GetKey(KeyCode.Escape))
            {
                iTween.MoveTo(GameObject.Find("ExitDialog"), iTween.Hash("position", new Vector3(0.0f, 0, 0), "easeType", iTween.EaseType.easeInOutElastic, "time", 1.0f));
            }
        }
    }
}
